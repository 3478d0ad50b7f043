/*
 * Simulates touches by writing Input.touches and stepping one engine frame, then checks dragging,
 * aiming, shooting, swipe reading and end-of-touch checks against world positions. The constructor
 * places a main camera at the origin, ten units back, and Touch converts world points to screen
 * pixels around the screen centre. Because each Touch call steps a frame, a run of calls plays out
 * as a gesture, and the assertions read the result after the last one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TouchTests : GameTest
{
    public TouchTests()
    {
        var camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>Touches the screen where the world point (x, y) shows, for the next frame.</summary>
    static void Touch(float x, float y, TouchPhase phase)
    {
        // One world unit is taken as a tenth of the screen height, measured from the centre: on a
        // 1000-pixel-high screen, x = 3 sits 300 pixels right of centre.
        float pixels = Screen.height / 10f;
        Input.touches = new[] { new Touch { position = new Vector2(Screen.width / 2f + x * pixels, Screen.height / 2f + y * pixels), phase = phase } };
        Engine.Step(1f / 30);
    }

    static GameObject Body(float x)
    {
        // Bodies sit at height 1 so touches at y = 1 land on them.
        var body = new GameObject("Body");
        body.transform.position = new Vector3(x, 1, 0);
        body.AddComponent<Rigidbody2D>();
        Level.Collider(body, 0.5f, trigger: false);
        return body;
    }

    static void DragFromOne(GameObject body)
    {
        Frames(1);
        Touch(1.2f, 1, TouchPhase.Began);
        // Steps of 0.2 from 1.4; the bound 2.9 rather than 2.8 keeps the last step even when the
        // float sum rounds a little high.
        for (float x = 1.4f; x < 2.9f; x += 0.2f)
        {
            Touch(x, 1, TouchPhase.Moved);
        }
        Touch(2.8f, 1, TouchPhase.Ended);
        // A move after the touch ended must not drag any further.
        Touch(3, 1, TouchPhase.Moved);
        Frames(1);
        // The touch began 0.2 right of the body's centre and ended at 2.8, so keeping that offset
        // leaves the body at 2.6.
        Assert.Equal(2.6f, body.transform.position.x, 3);
        Assert.Equal(1, body.transform.position.y, 3);
        Assert.True(body.GetComponent<Rigidbody2D>().freezeRotation);
    }

    [Fact]
    public void ATouchDragsTheBodyItBeganOn()
    {
        GameObject body = Body(1);
        body.AddComponent<DragScript>();
        Body(8).AddComponent<TargetSystem>();
        DragFromOne(body);
        // The body at 8 was never touched, so it must not move.
        Assert.Equal(8, Object.FindObjectOfType<TargetSystem>().transform.position.x);
        // Reset clears the scene, so the camera is made again before the second round.
        Engine.Reset();
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        body = Body(1);
        body.AddComponent<TargetSystem>();
        DragFromOne(body);
    }

    [Fact]
    public void TouchesAimShootAndReadSwipes()
    {
        var aim = new GameObject("Aim").AddComponent<aimScript>();
        var shooter = new GameObject("Shooter").AddComponent<shootScript>();
        (shooter.projectile, shooter.bulletSpeed) = (Engine.Prefab("Shot"), 5);
        shooter.projectile.AddComponent<Rigidbody2D>();
        shooter.projectile.AddComponent<Census>();
        var swipe = new GameObject("Swipe").AddComponent<touchInput>();
        swipe.testshow = Level.Text();
        Touch(3, 4, TouchPhase.Began);
        // (3, 4) lies at 53.13 degrees from the origin; the aim is expected to point the opposite
        // way, 180 degrees further.
        Assert.Equal(233.13f, aim.transform.eulerAngles.z, 1);
        Assert.Equal("began", swipe.testshow.text);
        Census shot = Assert.Single(Census.Spawned);
        // bulletSpeed 5 along the unit direction (0.6, 0.8) gives the velocity (3, 4).
        Assert.Equal(3, shot.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(4, shot.GetComponent<Rigidbody2D>().velocity.y, 3);
        Touch(4, 2, TouchPhase.Moved);
        Touch(4, 2, TouchPhase.Ended);
        Frames(1);
        // Moving and ending must not fire a second shot.
        Assert.Single(Census.Spawned);
        Assert.Equal(206.57f, aim.transform.eulerAngles.z, 1);
        // The swipe direction is the pixel offset from the start, one unit right and two down,
        // scaled by the pixels per unit.
        Assert.Equal((108f, -216f, true, "end"), (swipe.direction.x, swipe.direction.y, swipe.directionChosen, swipe.testshow.text));
    }

    [Fact]
    public void ATouchEndingOnAColliderIsChecked()
    {
        var check = new GameObject("Check").AddComponent<secTouchInput>();
        check.tcheck = Level.Text();
        Body(1);
        Touch(1, 1, TouchPhase.Began);
        Touch(3, 1, TouchPhase.Ended);
        // Ending off the body leaves the text unset.
        Assert.Null(check.tcheck.text);
        // Ending on the body writes the check text, even without a new Began.
        Touch(1.2f, 1, TouchPhase.Ended);
        Assert.Equal("Ended check", check.tcheck.text);
    }
}
