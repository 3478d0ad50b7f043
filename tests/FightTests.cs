using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
    static GameObject Target(string tag, float x)
    {
        var target = new GameObject(tag) { tag = tag };
        target.transform.position = new Vector3(x, 0, 0);
        target.AddComponent<Rigidbody2D>();
        Level.Collider(target, 0.5f);
        return target;
    }

    static Vector2 Velocity(Census shot) => shot.GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void AGunFiresAtMobsInRangeOnItsCooldownAndTurnsOnClick()
    {
        var gun = new GameObject("Gun");
        Level.Collider(gun, 3);
        gun.AddComponent<AudioSource>();
        var shoot = gun.AddComponent<ShootScript>();
        var rotate = gun.AddComponent<rotateScript>();
        (shoot.Projectile, shoot.FireSource, shoot.cooldown, shoot.bulletSP) = (Engine.Prefab("Shell"), gun.transform, 10, 8);
        shoot.Projectile.AddComponent<Rigidbody2D>();
        shoot.Projectile.AddComponent<Census>();
        shoot.Projectile.AddComponent<turretBullet>().bulletSpeed = 8;
        // The mob at 2 with radius 0.5 overlaps the gun's radius-3 reach, so the first shell is
        // expected within three frames, moving right at 8 with unmirrored scale.
        Target("mobs", 2);
        Frames(3);
        Census first = Assert.Single(Census.Spawned);
        Assert.Equal((8f, 1f), (Velocity(first).x, first.transform.localScale.x));
        Assert.True(shoot.AS.isPlaying);
        // One shell after 11 frames and two after 13 place the second shot on frame 12 or 13.
        Frames(8);
        Assert.Single(Census.Spawned);
        Frames(2);
        Assert.Equal(2, Census.Spawned.Count);
        // OnMouseUp flips the gun to face left; the third shell then flies at -8 with scale -1,
        // while the first keeps going right.
        rotate.SendMessage("OnMouseUp");
        Frames(12);
        Census turned = Census.Spawned[2];
        Assert.Equal((-8f, -1f, -1f), (Velocity(turned).x, turned.transform.localScale.x, gun.transform.localScale.x));
        Assert.True(turned.transform.position.x < -0.5f && first.transform.position.x > 1);
    }

    [Fact]
    public void TPTurnsAGunAndRTPMirrorsATowerOnce()
    {
        var gun = new GameObject("Gun");
        Level.Collider(gun, 1);
        var shoot = gun.AddComponent<ShootScript>();
        Object.Instantiate(Level.Tower("Turret"), new Vector3(0, 0, 0), Quaternion.identity);
        // Both markers sit at the origin, overlapping the gun and the tower through all six
        // frames.
        Target("TP", 0);
        Target("RTP", 0);
        Frames(3);
        Assert.False(shoot.rot);
        shoot.rot = true;
        Frames(3);
        Assert.True(shoot.rot);
        // After six overlapping frames the tower is expected at -1, mirrored once rather than
        // every frame, while rot keeps the value it was given.
        Assert.Equal(-1, Object.FindObjectOfType<TurretHealth>().TurretPos.localScale.x);
    }

    [Fact]
    public void AntiAirHitsTheFirstPlaneInRangeOnItsBeatAndStopsWhenClear()
    {
        Level.Score();
        var gun = new GameObject("AntiAir");
        Level.Collider(gun, 1);
        gun.AddComponent<AudioSource>();
        var antiAir = gun.AddComponent<AirTurretShot>();
        (antiAir.ADamage, antiAir.EAnim) = (20, Engine.Prefab("Explosion"));
        antiAir.EAnim.AddComponent<ExplodeAnimScript>().ED = 3;
        GameObject plane = Level.Mob("Plane", false, plane: true);
        // Speed 0 keeps the copies still at 1 and 3, both overlapping the radius-1 reach through
        // their radius-3 colliders.
        plane.GetComponent<PlaneScript>().speed = 0;
        GameObject first = Object.Instantiate(plane, new Vector3(1, 0, 0), Quaternion.identity);
        Object.Instantiate(plane, new Vector3(3, 0, 0), Quaternion.identity);
        Frames(2);
        // ADamage 20 equals a plane's 20 health, so the first plane, at 1, falls within two
        // frames, and the explosion with ED 3 is expected gone five frames later.
        Assert.Equal(1, Object.FindObjectOfType<ExplodeAnimScript>().transform.position.x);
        Assert.NotSame(first.GetComponent<PlaneScript>(), Object.FindObjectOfType<PlaneScript>());
        Frames(5);
        Assert.Null(Object.FindObjectOfType<ExplodeAnimScript>());
        // The second plane still stands after 101 frames and is gone by 105, so hits land on a
        // long beat, not every frame.
        Frames(94);
        Assert.NotNull(Object.FindObjectOfType<PlaneScript>());
        Frames(4);
        Assert.Null(Object.FindObjectOfType<PlaneScript>());
        Assert.False(antiAir.EFire);
        // With ADamage 0 the new plane cannot fall, so only OnEnemyDestroy, sent without stepping
        // a frame, turns EFire off.
        antiAir.ADamage = 0;
        GameObject last = Object.Instantiate(plane, new Vector3(1, 0, 0), Quaternion.identity);
        Frames(2);
        Assert.True(antiAir.EFire);
        gun.SendMessage("OnEnemyDestroy", last);
        Assert.False(antiAir.EFire);
    }
}
