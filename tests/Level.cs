/*
 * Builds scene pieces and wires the scripts' public fields directly. Mob, shot, tower and build
 * pieces come from Engine.Prefab and do not wake on their own: Census.Spawned stays empty after
 * Level.Manager builds four mobs, so only their copies act. Managers, gates, targets and texts are
 * live objects. Child places every sub-object, so nested positions are offsets from the holder,
 * and colliders are triggers unless asked otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Builds the objects a level scene holds, laid out as the scripts imply.</summary>
public static class Level
{
    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // The parent is set while the new object still sits at the world origin, so the
        // localPosition set next is an offset from the parent.
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static CircleCollider2D Collider(GameObject go, float radius, bool trigger = true)
    {
        var collider = go.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }

    public static Text Text() => new GameObject("text").AddComponent<Text>();

    public static Image Image() => new GameObject("image").AddComponent<Image>();

    public static GameScriptManager Manager(float timerPerSpawn = 1000)
    {
        var manager = new GameObject("GameScriptManager").AddComponent<GameScriptManager>();
        manager.DisplayTime = Text();
        manager.DifficultyBoard = Text();
        manager.spawnL = new GameObject("spawnL").transform;
        manager.spawnL.position = new Vector3(-20, 0, 0);
        manager.spawnR = new GameObject("spawnR").transform;
        manager.spawnR.position = new Vector3(20, 0, 0);
        manager.InfantryL = Mob("InfantryL", false);
        manager.InfantryR = Mob("InfantryR", true);
        manager.Tank = Mob("Tank", false, tank: true);
        manager.Plane = Mob("Plane", false, plane: true);
        // The default of 1000 keeps spawn time far off for tests that place mobs themselves;
        // MediumCount 3 and HardCount 2 are the kill counts BattleTests' tier checks rely on.
        manager.TimerPerSpawn = timerPerSpawn;
        manager.PercentageCap = 100;
        manager.PercentageCondition = 80;
        manager.DeDuctedPercentage = 5;
        manager.MediumCount = 3;
        manager.HardCount = 2;
        return manager;
    }

    /// <summary>Boots (the ScoreData that lives across loads), then adds the level's ScoreScript.</summary>
    public static ScoreScript Score(float carried = 0)
    {
        new GameObject("ScoreData").AddComponent<ScoreData>().CurrentScore = carried;
        // Steps once so the ScoreData has had its first frame before the ScoreScript is added.
        Engine.Step(0.02f);
        var score = new GameObject("Score").AddComponent<ScoreScript>();
        (score.ScoreScreen, score.HScoreScreen) = (Text(), Text());
        return score;
    }

    public static GateScript Gate(float x = 0, float health = 100)
    {
        // The SceneTransfer set below is "MidCutscene", the scene BattleTests expect once a gate
        // falls.
        var gate = new GameObject("Gate") { tag = "Gate" }.AddComponent<GateScript>();
        gate.transform.position = new Vector3(x, 0, 0);
        Collider(gate.gameObject, 1);
        (gate.MaxHealth, gate.Healthbar, gate.SceneTransfer) = (health, Image(), "MidCutscene");
        return gate;
    }

    /// <summary>A target of the given tag ("Turret" or "Player") with the health script for it.</summary>
    public static GameObject Target(string tag, float x)
    {
        var holder = new GameObject(tag + "Holder");
        // The holder stays at the origin, so the child's offset x is also its world x.
        var target = Child(holder, tag, x);
        target.tag = tag;
        Collider(target, 0.5f);
        if (tag == "Turret")
        {
            target.AddComponent<TurretHealth>().MaxHealth = 100;
        }
        else
        {
            var health = target.AddComponent<PlayerHealth>();
            (health.MaxHealth, health.Healthbar) = (100, Image());
        }
        return target;
    }

    /// <summary>An enemy shot: a trigger body with EnemyDamage.</summary>
    public static GameObject Shot(float damage)
    {
        var shot = Engine.Prefab("Shot");
        shot.AddComponent<Rigidbody2D>();
        Collider(shot, 0.1f);
        shot.AddComponent<EnemyDamage>().Damage = damage;
        return shot;
    }

    /// <summary>A mob prefab: the root moves, shoots in its range and takes the "Rigth" turn;
    /// its "mobs" body holds MobHealth and the health bar; infantry and tanks hit the gate
    /// through a GateDmgScript child.</summary>
    public static GameObject Mob(string name, bool rigth, bool tank = false, bool plane = false)
    {
        var root = Engine.Prefab(name);
        root.AddComponent<Census>();
        root.AddComponent<Rigidbody2D>();
        root.AddComponent<AudioSource>();
        // This radius-3 trigger is the reach the tests rely on for seeing targets and turns;
        // FireSource sits at the root's origin.
        Collider(root, 3);
        var fire = Child(root, "FireSource");
        // Tanks move at 1 firing shots of 20, planes at 2 with shots of 10, and infantry walk at
        // 1.5 with HitAndRun shots of 5.
        if (tank)
        {
            var script = root.AddComponent<TankScript>();
            (script.speed, script.Projectile, script.Firesource) = (1, Shot(20), fire.transform);
        }
        else if (plane)
        {
            var script = root.AddComponent<PlaneScript>();
            (script.speed, script.Projectile, script.Firesource) = (2, Shot(10), fire.transform);
        }
        else
        {
            var move = root.AddComponent<mobMovement>();
            (move.speed, move.Rigth) = (1.5f, rigth);
            var gun = root.AddComponent<HitAndRun>();
            (gun.Bullet, gun.tr, gun.speed, gun.savecooldown) = (Shot(5), fire.transform, 6, 30);
        }
        // A plane is hit on its root, which gets the "mobs" tag and MobHealth; the others get a
        // Body child with a 0.5 trigger and a GateHit child dealing 10.
        var body = plane ? root : Child(root, "Body");
        body.tag = "mobs";
        if (!plane)
        {
            Collider(body, 0.5f);
            var gateHit = Child(root, "GateHit");
            Collider(gateHit, 0.5f);
            gateHit.AddComponent<GateDmgScript>().Damage = 10;
        }
        var health = body.AddComponent<MobHealth>();
        health.HB = Child(body, "HealthBar", 0, 1);
        // The bar starts at localScale.x 2, which BattleTests expect to shrink with health; tanks
        // get 60 health and 50 score, the others 20 and 10.
        health.HB.transform.localScale = new Vector3(2, 1, 1);
        (health.MaxHealth, health.ScoreValue, health.IsTank, health.IsPlane) = (tank ? 60 : 20, tank ? 50 : 10, tank, plane);
        return root;
    }

    /// <summary>The build menu, with its prices, highlights and cancel button, and a turret build.</summary>
    public static TowerSpawnScript Shop(float currency)
    {
        // CancelUI sits on the shop object itself; the prices set below are turret 40, howitzer
        // 60, air turret 50, wall 10 and farm 20.
        var shop = new GameObject("TowerSpawn").AddComponent<TowerSpawnScript>();
        shop.gameObject.AddComponent<CancelUI>();
        (shop.StartingCurrency, shop.TurretPrice, shop.HowitzerPrice, shop.AirTurretPrice, shop.WallPrice, shop.FarmPrice) = (currency, 40, 60, 50, 10, 20);
        (shop.TowerHighLigth, shop.HowitzerHighLigth, shop.AirTurretHighLigth, shop.WallHighLigth, shop.Addon) = (Image(), Image(), Image(), Image(), Image());
        (shop.CurrencyShow, shop.CancelB) = (Text(), new GameObject("CancelButton"));
        (shop.Howitzer, shop.AirTurret, shop.wall) = (Engine.Prefab("HowitzerBuild"), Engine.Prefab("AirTurretBuild"), Engine.Prefab("WallBuild"));
        // Only the turret build gets a BuildScript: it holds a Tower("Turret") prefab, a "Bar"
        // child at localScale.x 4 and BuildCon 2, and its CancelScript targets the build itself;
        // the other builds are bare prefabs.
        shop.turret = Engine.Prefab("TurretBuild");
        var build = shop.turret.AddComponent<BuildScript>();
        (build.TurretProperty, build.PB, build.Tr, build.BuildCon, build.TurretPropert) = (Tower("Turret"), Child(shop.turret, "Bar"), shop.turret.transform, 2, true);
        build.PB.transform.localScale = new Vector3(4, 1, 1);
        shop.turret.AddComponent<CancelScript>().CancelObject = shop.turret;
        return shop;
    }

    /// <summary>A tower prefab: a holder with the tower (tagged "Turret") under it.</summary>
    public static GameObject Tower(string name, bool farm = false)
    {
        var holder = Engine.Prefab(name + "Holder");
        var tower = Child(holder, name);
        tower.tag = "Turret";
        Collider(tower, 0.5f);
        // MaxHealth is 50; the farm flag sets TurretProperty and FarmFunction to opposite values,
        // and TurretPos is the tower child, whose scale FightTests watch for mirroring.
        var health = tower.AddComponent<TurretHealth>();
        (health.MaxHealth, health.TurretProperty, health.FarmFunction, health.TurretPos) = (50, !farm, farm, tower.transform);
        (health.ShowSignal, health.Addon) = (Child(tower, "Signal"), Child(tower, "Addon"));
        // The Addon child starts inactive.
        health.Addon.SetActive(false);
        return holder;
    }
}
