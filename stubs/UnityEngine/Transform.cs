// Stand-in for Unity, not the engine: Transform. A child's world position is its parent's plus
// its localPosition; rotation and scale are not passed down.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            // Nothing here stops a transform being parented to itself or to one of its
            // descendants, whereas Unity refuses such a parent and logs an error.
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void DetachChildren()
        {
            foreach (var child in children.ToList())
            {
                child.parent = null;
            }
        }

        internal override Component Clone()
        {
            var clone = (Transform)base.Clone();
            clone.children = new List<Transform>();
            return clone;
        }
    }
}
