// Stand-in for Unity, not the engine: plain 2D physics with circle colliders only. Bodies have
// mass 1 and no gravity; triggers get Enter, Stay and Exit; solid contacts push bodies apart.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        internal Vector2 force;
        internal Vector2? moveTarget;

        public Vector2 velocity { get; set; }
        public bool freezeRotation { get; set; }

        public void AddForce(Vector2 force)
        {
            this.force = this.force + force;
        }

        /// <summary>Moves the body at the next physics step.</summary>
        public void MovePosition(Vector2 position)
        {
            moveTarget = position;
        }
    }

    public class PhysicsMaterial2D : Object { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

        internal virtual float Radius => 0f;
        internal Vector2 Center => (Vector2)transform.position + offset;

        /// <summary>The nearest Rigidbody2D at or above this collider.</summary>
        internal Rigidbody2D Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float Radius => radius;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders => Engine.components.OfType<Collider2D>().Where(Engine.IsLive).ToList();

        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Colliders.FirstOrDefault(c => (point - c.Center).magnitude <= c.Radius);
        }

        /// <summary>The first collider on the ray; a ray with no 2D direction meets what lies under its origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            if (direction.magnitude <= 1e-5f)
            {
                return new RaycastHit2D { collider = OverlapPoint(origin) };
            }
            direction.Normalize();
            Collider2D nearest = null;
            float nearestDistance = float.MaxValue;
            foreach (var collider in Colliders)
            {
                Vector2 toCenter = collider.Center - origin;
                float along = toCenter.x * direction.x + toCenter.y * direction.y;
                float across = toCenter.magnitude * toCenter.magnitude - along * along;
                float r2 = collider.Radius * collider.Radius;
                if (across > r2)
                {
                    continue;
                }
                double reach = Math.Sqrt(r2 - across);
                float distance = Math.Max(0f, along - (float)reach);
                if (along + reach >= 0 && distance < nearestDistance)
                {
                    nearest = collider;
                    nearestDistance = distance;
                }
            }
            return new RaycastHit2D { collider = nearest };
        }

        internal static void Simulate(float deltaTime)
        {
            foreach (var body in Engine.components.OfType<Rigidbody2D>().Where(Engine.IsLive).ToList())
            {
                body.velocity = (Vector2)body.velocity + body.force * deltaTime;
                body.force = new Vector2(0f, 0f);
                Vector3 position = body.transform.position;
                Vector2 moved = body.moveTarget ?? (Vector2)position + (Vector2)body.velocity * deltaTime;
                body.transform.position = new Vector3(moved.x, moved.y, position.z);
                body.moveTarget = null;
            }
            List<Collider2D> colliders = Colliders;
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.Body, bodyB = b.Body;
                    Vector2 apart = b.Center - a.Center;
                    float overlap = a.Radius + b.Radius - apart.magnitude;
                    if (bodyA == bodyB || overlap <= 0)
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        touching.Add((a, b));
                        continue;
                    }
                    // Contacts only shift positions, leaving velocity unchanged, and no
                    // OnCollisionEnter2D, OnCollisionStay2D or OnCollisionExit2D is sent. Unity
                    // resolves contacts with impulses and calls those messages.
                    apart.Normalize();
                    if (apart.magnitude == 0)
                    {
                        apart = new Vector2(1f, 0f);
                    }
                    float share = bodyA != null && bodyB != null ? overlap / 2 : overlap;
                    if (bodyA != null)
                    {
                        bodyA.transform.position = bodyA.transform.position - (Vector3)(apart * share);
                    }
                    if (bodyB != null)
                    {
                        bodyB.transform.position = bodyB.transform.position + (Vector3)(apart * share);
                    }
                }
            }
            foreach (var pair in touching)
            {
                Notify(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach (var pair in contacts.Except(touching).ToList())
            {
                Notify(pair, "OnTriggerExit2D");
            }
            contacts = touching;
        }

        static void Notify((Collider2D a, Collider2D b) pair, string message)
        {
            if (pair.a.gameObject.Live)
            {
                // Trigger messages go only to the collider's own object. Unity also sends them to
                // the object holding the collider's Rigidbody2D when that object is a parent.
                Engine.Send(pair.a.gameObject, message, pair.b, false);
            }
            if (pair.b.gameObject.Live)
            {
                Engine.Send(pair.b.gameObject, message, pair.a, false);
            }
        }
    }
}
