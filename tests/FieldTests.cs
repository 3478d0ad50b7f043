/*
 * Checks the trigger-driven field scripts: slot signs, mob alerts and clearing zones follow what
 * overlaps them, Detachment frees a part of a spawned prefab, and ProtoGenerator spawns once. The
 * helpers give tagged bodies of radius 0.5 and zones of radius 1 at a chosen x.
 */
using UnityEngine;
using Xunit;

public class FieldTests : GameTest
{
    static GameObject Body(string tag, float x, float y = 0)
    {
        var go = new GameObject(tag) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Rigidbody2D>();
        Level.Collider(go, 0.5f);
        return go;
    }

    static T Zone<T>(float x) where T : Component, new()
    {
        var zone = new GameObject(typeof(T).Name);
        zone.transform.position = new Vector3(x, 0, 0);
        Level.Collider(zone, 1);
        return zone.AddComponent<T>();
    }

    [Fact]
    public void SlotSignsAlertsAndClearingFollowWhatOverlaps()
    {
        var slot = Zone<OccupiedScript>(0);
        slot.Sign = new GameObject("Sign");
        var alert = Zone<UIDetector>(10);
        alert.Detect = Level.Image();
        alert.Detect.gameObject.SetActive(false);
        Zone<DestroyLapObjects>(20);
        GameObject tower = Body("Turret", 0);
        GameObject mob = Body("mobs", 10);
        GameObject lapped = Body("mobs", 20);
        // Each zone overlaps only the body at its own x; the mob at 20 is destroyed and compares
        // equal to null, as destroyed Unity objects do.
        Frames(3);
        Assert.False(slot.Sign.activeSelf);
        Assert.True(alert.Detect.gameObject.activeSelf);
        Assert.True(lapped == null && mob != null);
        // Both ways of leaving are covered: a destroyed tower brings the sign back, a deactivated
        // mob hides the alert.
        Object.Destroy(tower);
        mob.SetActive(false);
        Frames(2);
        Assert.True(slot.Sign.activeSelf);
        Assert.False(alert.Detect.gameObject.activeSelf);
    }

    [Fact]
    public void DetachmentTrDesAndProtoGeneratorDoTheirPartOnce()
    {
        var prefab = Engine.Prefab("Spawner");
        var holder = Level.Child(prefab, "Holder");
        Level.Child(holder, "Part", 2).AddComponent<Census>();
        prefab.AddComponent<Detachment>().child = holder.transform;
        // Part sits at local x 2 under Holder at the prefab origin, so the copy at 5 puts it at
        // world 7; only Part carries Census, giving one entry.
        Object.Instantiate(prefab, new Vector3(5, 0, 0), Quaternion.identity);
        Census part = Assert.Single(Census.Spawned);
        Assert.True(part.transform.parent == null);
        Assert.Equal(7, part.transform.position.x);
        Census.Spawned.Clear();
        var generator = new GameObject("Generator").AddComponent<ProtoGenerator>();
        generator.transform.position = new Vector3(3, 0, 0);
        generator.SpawnObject = Engine.Prefab("Plane");
        generator.SpawnObject.AddComponent<Census>();
        generator.SpawnObject.AddComponent<PlaneTrDes>();
        Frames(3);
        Assert.Equal(3, Assert.Single(Census.Spawned).Origin.x);
        Assert.Null(Object.FindObjectOfType<PlaneTrDes>());
    }
}
