/*
 * Exercises the player's movement, facing, aim, shooting, dodge and health scripts by calling
 * their pointer handlers and public methods directly and stepping frames. The constructor, run
 * again for each test, builds a DirectionTrigger object and one player with a rigid body,
 * animator, walk speed 3 and a DirAnim. Aim buttons and the shoot button are separate objects
 * pointing at a Gun child of the player, and bullets get their rigid body and BulletMove only
 * after the prefab is made. Positions and angles are checked as ranges or to a few decimals
 * because they build up frame by frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlayerTests : GameTest
{
    readonly GameObject player;
    readonly DirAnim facing;

    public PlayerTests()
    {
        new GameObject("DirectionTrigger").AddComponent<DirectionTrigger>();
        player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<walk>().movespeed = 3;
        facing = player.AddComponent<DirAnim>();
    }

    /// <summary>
    /// Each control lives on its own object named after the control.
    /// </summary>
    static T Button<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static AimButtonScript Aim(bool up, Transform gun)
    {
        // One button per direction: UP and DOWN are always opposite, and tr is the gun the button
        // turns.
        var aim = Button<AimButtonScript>(up ? "Up" : "Down");
        (aim.UP, aim.DOWN, aim.tr) = (up, !up, gun);
        return aim;
    }

    [Fact]
    public void ThePlayerWalksFacesAimsAndShoots()
    {
        var right = Button<ButtonMove>("Right");
        right.rigth = true;
        Transform gun = Level.Child(player, "Gun").transform;
        AimButtonScript up = Aim(true, gun);
        var shoot = Button<ShootButtonScript>("Shoot");
        shoot.gameObject.AddComponent<AudioSource>();
        (shoot.FireSource, shoot.Bullet) = (gun, Engine.Prefab("Bullet"));
        shoot.Bullet.AddComponent<Rigidbody2D>();
        shoot.Bullet.AddComponent<BulletMove>().xPos = 1;
        Frames(1);
        // Right is held from here until the pointer comes up eleven frames later.
        right.OnPointerDown(new PointerEventData());
        facing.TurnBased(false);
        facing.AnimTrigger(true);
        facing.AnimCrouch(true);
        Frames(6);
        up.OnPointerDown(new PointerEventData());
        Frames(5);
        right.OnPointerUp(new PointerEventData());
        up.OnPointerUp(new PointerEventData());
        // Walk speed 3 over the eleven frames Right is held gives at most 1.1 units at thirty
        // frames a second.
        Assert.InRange(player.transform.position.x, 1, 1.1f);
        Assert.Equal(1, player.transform.localScale.x);
        Assert.True(player.GetComponent<Animator>().GetBool("walk") && player.GetComponent<Animator>().GetBool("crouch"));
        // Five frames of holding Up must turn the gun to between 16.6 and 16.7 degrees, and
        // limitUp must equal the rotation quaternion's z times 100.
        Assert.InRange(gun.eulerAngles.z, 16.6f, 16.7f);
        Assert.Equal(gun.localRotation.z * 100, up.limitUp, 4);
        // Velocity is zeroed so any change after the shot comes from shooting alone.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        shoot.Shoot();
        Frames(2);
        Assert.InRange(player.GetComponent<Rigidbody2D>().velocity.x, 0, 0.11f);
        Assert.True(shoot.AS.isPlaying);
        BulletMove bullet = Object.FindObjectOfType<BulletMove>();
        // Facing right, the bullet is expected to fly at x speed 10 and y speed limitUp, tilted by
        // limitUp degrees.
        Assert.Equal((10f, up.limitUp), (bullet.mrb.velocity.x, bullet.mrb.velocity.y));
        Assert.Equal(up.limitUp, bullet.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void AimStopsAtItsLimitsAndFacingLeftShootsBackAndHigher()
    {
        Transform gun = Level.Child(player, "Gun").transform;
        AimButtonScript up = Aim(true, gun), down = Aim(false, gun);
        Frames(1);
        up.OnPointerDown(new PointerEventData());
        // Sixty frames of holding is expected to reach the stop, so the angle must settle between
        // 23 and 27 rather than keep growing.
        Frames(60);
        Assert.InRange(gun.eulerAngles.z, 23, 27);
        up.OnPointerUp(new PointerEventData());
        down.OnPointerDown(new PointerEventData());
        Frames(60);
        // A negative Euler angle wraps round, so a small downward stop reads between 355 and 360.
        Assert.InRange(gun.eulerAngles.z, 355, 360);
        var bullet = Object.Instantiate(Engine.Prefab("Bullet"), new Vector3(0, 0, 0), Quaternion.identity);
        bullet.AddComponent<Rigidbody2D>();
        var move = bullet.AddComponent<BulletMove>();
        (move.xPos, up.limitUp) = (1, 8);
        // With xPos 1 as before and limitUp forced to 8, two frames let the bullet take its speed.
        Frames(2);
        // Facing left, the expected velocity is (-20, 16): x reversed and doubled against the
        // right-facing 10, y twice limitUp.
        Assert.Equal((-20f, 16f), (move.mrb.velocity.x, move.mrb.velocity.y));
        Assert.Equal(-1, player.transform.localScale.x);
    }

    [Fact]
    public void ADodgeHidesTheHitboxForItsFrames()
    {
        var dodge = player.AddComponent<DodgeScript>();
        (dodge.bx, dodge.dodgeSt) = (Level.Child(player, "Hitbox"), 5);
        Frames(1);
        // With dodgeSt 5, the hitbox must be hidden and "Do" set four frames later, and both
        // undone two frames after that.
        dodge.BCFDisable();
        Frames(4);
        Assert.False(dodge.bx.activeSelf);
        Assert.True(dodge.refe.GetBool("Do"));
        Frames(2);
        Assert.True(dodge.bx.activeSelf);
        Assert.False(dodge.refe.GetBool("Do"));
    }

    [Fact]
    public void HealthRegeneratesToAHundredAndDeathSavesTheHighScore()
    {
        PlayerPrefs.SetFloat("HS", 5);
        ScoreScript score = Level.Score(carried: 12);
        var health = new GameObject("Player") { tag = "Player" }.AddComponent<PlayerHealth>();
        (health.MaxHealth, health.Healthbar) = (200, Level.Image());
        // With MaxHealth 200 the bar fill is Health divided by 200.
        Frames(1);
        health.PlayerDamage(150);
        health.RegenHealth();
        Frames(1);
        // 150 damage leaves 50 and one regen step is expected to add 25, so 75 / 200 gives the
        // 0.375 fill.
        Assert.Equal((75f, 0.375f), (health.Health, health.Healthbar.fillAmount));
        health.Health = 90;
        health.RegenHealth();
        // Regen from 90 stops at 100, not at MaxHealth.
        Assert.Equal(100, health.Health);
        // The damage arrives as a float through SendMessage; 100.5 exceeds the 100 left, so the
        // player dies.
        health.SendMessage("PlayerDamage", 100.5f);
        Frames(1);
        // On death the carried score 12 beats the saved 5 and replaces it, and the Defeated scene
        // loads.
        Assert.Equal(("Defeated", 12f), (ActiveScene, PlayerPrefs.GetFloat("HS")));
    }
}
