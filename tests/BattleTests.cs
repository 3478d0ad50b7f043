using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    static GameObject Spawn(GameObject prefab, float x, float y = 0) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>
    /// Distinct and sorted, so a check compares which kinds appeared, not how many or in what
    /// order; copies carry the "(Clone)" suffix the expectations include.
    /// </summary>
    static string[] SpawnedNames => Census.Spawned.Select(c => c.name).Distinct().OrderBy(n => n).ToArray();

    [Fact]
    public void WavesSpawnAtBothPointsAndKillsRaiseTheTier()
    {
        // With TimerPerSpawn 1, the first 25 frames come to about 0.83 s, short of a spawn time;
        // 10 more make about 1.17 s, past it. Condition 0 replaces Level's 80.
        GameScriptManager manager = Level.Manager(timerPerSpawn: 1);
        manager.PercentageCondition = 0;
        Frames(25);
        Assert.Empty(Census.Spawned);
        Frames(10);
        Assert.Equal(new[] { "InfantryL(Clone)", "InfantryR(Clone)" }, SpawnedNames);
        Assert.Equal(new[] { -20f, 20f }, Census.Spawned.Select(c => c.Origin.x).OrderBy(x => x));
        Assert.Equal(manager.TimeCounter.ToString(), manager.DisplayTime.text);
        Assert.Equal("Easy", manager.DifficultyBoard.text);
        // Two tank kills already meet HardCount 2, yet the board is expected to stay Easy; the
        // same two kills give Hard only once Medium is reached.
        manager.DeathTank = 2;
        Frames(1);
        Assert.Equal("Easy", manager.DifficultyBoard.text);
        (manager.DeathTank, manager.DeathCount) = (0, 3);
        // Three kills meet MediumCount 3, and besides the move to Medium the kill count is
        // expected back at 0.
        Frames(1);
        Assert.Equal("Medium", manager.DifficultyBoard.text);
        Assert.Equal(0, manager.DeathCount);
        manager.DeathTank = 2;
        Frames(1);
        Assert.Equal("Hard", manager.DifficultyBoard.text);
    }

    [Fact]
    public void AMissSpawnsNothingAndMakesTheNextSpawnLikelier()
    {
        // TimerPerSpawn 0 brings a spawn time on the first frame; a condition of 101 is above
        // PercentageCap 100, and the test expects that roll to miss.
        GameScriptManager manager = Level.Manager(timerPerSpawn: 0);
        manager.PercentageCondition = 101;
        Frames(1);
        Assert.Empty(Census.Spawned);
        Assert.Equal(91, manager.PercentageCon);
    }

    [Theory]
    [InlineData(false, new[] { "InfantryL(Clone)", "InfantryR(Clone)", "Tank(Clone)" })]
    [InlineData(true, new[] { "InfantryL(Clone)", "InfantryR(Clone)", "Plane(Clone)", "Tank(Clone)" })]
    public void HarderTiersBringTanksThenPlanes(bool hard, string[] kinds)
    {
        GameScriptManager manager = Level.Manager(timerPerSpawn: 0.1f);
        (manager.PercentageCondition, manager.Easy, manager.Medium, manager.Hard) = (0, false, !hard, hard);
        // 120 frames of 1/30 s make 4 s, about 40 spawn times at 0.1 s, so with seed 7 every kind
        // the tier allows is expected to show; Easy is off in both rows.
        Frames(120);
        Assert.Equal(kinds, SpawnedNames);
    }

    [Fact]
    public void InfantryWalksAndShootsATowerInRange()
    {
        GameObject tower = Level.Target("Turret", 2.5f);
        GameObject mob = Spawn(Level.Mob("Infantry", false), 0);
        Frames(15);
        Assert.True(mob.GetComponent<AudioSource>().isPlaying);
        // 15 frames are 0.5 s: one infantry shot of 5 takes 100 to 95, and a full half second at
        // speed 1.5 would reach 0.75, so the mob walks nearly all of it.
        Assert.Equal(95, tower.GetComponent<TurretHealth>().Health);
        Assert.InRange(mob.transform.position.x, 0.7f, 0.75f);
    }

    [Fact]
    public void TanksAndPlanesTurnAtRigthAndRigthInfantryWalksLeft()
    {
        // The turn at x 2 with radius 0.5 already touches the radius-3 root colliders of tank and
        // plane, so three frames suffice; the expected speeds are their 1 and 2 doubled and
        // negated.
        GameObject turn = new GameObject("Turn") { tag = "Rigth" };
        turn.transform.position = new Vector3(2, 0, 0);
        Level.Collider(turn, 0.5f);
        GameObject tank = Spawn(Level.Mob("Tank", false, tank: true), 0);
        GameObject plane = Spawn(Level.Mob("Plane", false, plane: true), 0, 2);
        // At height 50 it is far from the turn, so it heads left only because Rigth is true.
        GameObject infantry = Spawn(Level.Mob("InfantryR", true), 0, 50);
        Frames(3);
        Assert.Equal(-2, tank.GetComponent<TankScript>().speed);
        Assert.Equal(-3, tank.transform.localScale.x);
        Assert.Equal(-4, plane.GetComponent<PlaneScript>().speed);
        Assert.Equal(-1, plane.transform.localScale.x);
        Frames(30);
        Assert.True(tank.transform.position.x < 0 && plane.transform.position.x < 0 && infantry.transform.position.x < -1);
    }

    [Fact]
    public void TankStopsAtThePlayerAndShellsIt()
    {
        GameObject player = Level.Target("Player", 3);
        GameObject tank = Spawn(Level.Mob("Tank", false, tank: true), 0);
        Frames(3);
        float stoppedAt = tank.transform.position.x;
        Frames(12);
        Assert.Equal(stoppedAt, tank.transform.position.x);
        // 100 minus the tank shot of 20 from Level.Mob gives 80.
        Assert.Equal(80, player.GetComponent<PlayerHealth>().Health);
    }

    [Fact]
    public void PlaneBombsATowerBelowAndCrashesIntoTheGate()
    {
        GateScript gate = Level.Gate(x: 5);
        GameObject tower = Level.Target("Turret", 0);
        // The plane at height 1.5 passes over the tower and drops a shot of 10, leaving 90;
        // reaching the gate at x 5 is expected to cost the gate 50 and remove the plane.
        Spawn(Level.Mob("Plane", false, plane: true), 0, 1.5f);
        Frames(40);
        Assert.Equal(90, tower.GetComponent<TurretHealth>().Health);
        Assert.Equal(50, gate.Health);
        Assert.Null(Object.FindObjectOfType<PlaneScript>());
    }

    [Fact]
    public void EnemyShotsHurtWhatTheyHitAndVanish()
    {
        GateScript gate = Level.Gate(x: 0);
        GameObject player = Level.Target("Player", 10);
        GameObject floor = new GameObject("Floor") { tag = "Floor" };
        floor.transform.position = new Vector3(20, 0, 0);
        Level.Collider(floor, 1);
        // One 7.9 shot prefab is copied onto the gate, the player and the floor; each target ends
        // at 100 - 7.9 = 92.1, checked to 3 decimals, and the floor copy vanishes too.
        GameObject shot = Level.Shot(7.9f);
        foreach (float x in new[] { 0f, 10f, 20f })
        {
            Spawn(shot, x);
        }
        Frames(2);
        Assert.Equal(92.1f, gate.Health, 3);
        Assert.Equal(92.1f, player.GetComponent<PlayerHealth>().Health, 3);
        Assert.Null(Object.FindObjectOfType<EnemyDamage>());
    }

    [Fact]
    public void InfantryReachingTheGateHurtsItAndIsGone()
    {
        // The gate's radius-1 trigger meets the GateHit child's 0.5 one, and GateDmgScript's 10
        // leaves 90.
        GateScript gate = Level.Gate(x: 3);
        Spawn(Level.Mob("Infantry", false), 0);
        Frames(40);
        Assert.Equal(90, gate.Health);
        Assert.Null(Object.FindObjectOfType<mobMovement>());
    }

    /// <summary>
    /// A bullet with a body and a 0.1 trigger at a point; tower picks BulletTDMG instead of
    /// BulletScript to hold the damage.
    /// </summary>
    static GameObject Bullet(Vector3 at, float damage, bool tower = false)
    {
        var bullet = new GameObject("Bullet");
        bullet.transform.position = at;
        bullet.AddComponent<Rigidbody2D>();
        Level.Collider(bullet, 0.1f);
        if (tower)
        {
            bullet.AddComponent<BulletTDMG>().DMG = damage;
        }
        else
        {
            bullet.AddComponent<BulletScript>().DMG = damage;
        }
        return bullet;
    }

    [Fact]
    public void BulletsWoundAndKillMobsForScore()
    {
        ScoreScript score = Level.Score();
        GameScriptManager manager = Level.Manager();
        Spawn(manager.InfantryL, 0);
        Frames(1);
        MobHealth mob = Object.FindObjectOfType<MobHealth>();
        Bullet(mob.transform.position, 7.9f);
        Frames(1);
        // Infantry starts at MaxHealth 20, so 7.9 leaves 12.1, and the bar built at localScale.x 2
        // shrinks to 2 × 12.1 / 20 = 1.21.
        Assert.Equal(12.1f, mob.Health, 3);
        Assert.Equal(1.21f, mob.HB.transform.localScale.x, 4);
        Assert.Null(Object.FindObjectOfType<BulletScript>());
        // Two tower bullets of 7 make 14, more than the 12.1 left; the second sits 0.2 off centre,
        // still inside the 0.5 body.
        Bullet(mob.transform.position, 7, tower: true);
        Bullet(mob.transform.position + new Vector3(0.2f, 0, 0), 7, tower: true);
        Frames(2);
        Assert.Null(Object.FindObjectOfType<MobHealth>());
        Assert.Null(Object.FindObjectOfType<mobMovement>());
        Assert.Equal("10", score.ScoreScreen.text);
        Assert.Equal(1, manager.DeathCount);
    }

    [Fact]
    public void DodgersTakeNoHitAndTanksAndPlanesCountApart()
    {
        ScoreScript score = Level.Score();
        GameScriptManager manager = Level.Manager();
        GameObject infantry = Spawn(manager.InfantryL, 0);
        Frames(1);
        MobHealth dodger = Object.FindObjectOfType<MobHealth>();
        dodger.DodgeChance = 100;
        dodger.MobDamage(50);
        Assert.Equal(20, dodger.Health);
        // Destroyed, not killed, so it adds no score or count; tank and plane sit at heights 20
        // and 40, apart from each other.
        Object.Destroy(infantry);
        GameObject tank = Spawn(manager.Tank, 0, 20);
        GameObject plane = Spawn(manager.Plane, 0, 40);
        Frames(1);
        Object.FindObjectOfType<MobHealth>().MobDamage(60);
        plane.SendMessage("MobDamage", 20);
        Frames(2);
        Assert.Null(Object.FindObjectOfType<MobHealth>());
        // The score 60 is the tank's ScoreValue 50 plus the plane's 10; SendMessage on the plane
        // root reaches MobHealth because a plane's body is its root.
        Assert.Equal((1f, 1f, 60f), (manager.DeathCount, manager.DeathTank, score.Score));
    }

    [Fact]
    public void GateFallsCarryingTheScoreAndSavingANewHighScore()
    {
        // With 30 saved and 20 carried: 40 damage leaves the bar at 0.6, 25 points make 45,
        // beating 30, and 60.7 more takes the gate below zero, loading MidCutscene.
        PlayerPrefs.SetFloat("HS", 30);
        ScoreScript score = Level.Score(carried: 20);
        GateScript gate = Level.Gate();
        Frames(1);
        gate.GateDamage(40);
        Frames(1);
        Assert.Equal(0.6f, gate.Healthbar.fillAmount, 4);
        score.GetScore(25);
        gate.SendMessage("GateDamage", 60.7f);
        Frames(1);
        Assert.Equal("MidCutscene", ActiveScene);
        ScoreScript next = Level.Score();
        Frames(1);
        Assert.Equal(("45", 45f), (next.HScoreScreen.text, next.Score));
    }

    /// <summary>
    /// Carried score is 40: a saved 50 stays, a saved 30 becomes 40, and the carried score is
    /// expected cleared only when the gate is the last scene and the record was beaten.
    /// </summary>
    [Theory]
    [InlineData(50, false, 50, 40)]
    [InlineData(50, true, 50, 40)]
    [InlineData(30, false, 40, 40)]
    [InlineData(30, true, 40, 0)]
    public void AFallenGateSavesOnlyABeatenHighScore(float saved, bool lastScene, float savedAfter, float carried)
    {
        PlayerPrefs.SetFloat("HS", saved);
        Level.Score(carried: 40);
        GateScript gate = Level.Gate(health: 1);
        gate.LastScene = lastScene;
        Frames(1);
        gate.GateDamage(1);
        Frames(1);
        Assert.Equal(savedAfter, PlayerPrefs.GetFloat("HS"));
        Assert.Equal(carried, Object.FindObjectOfType<ScoreData>().CurrentScore);
    }
}
