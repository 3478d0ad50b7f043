// Plays Unity's part on the stand-in in stubs/UnityEngine: boots the game, opens the first level
// ("PastScene") with the objects its scene would hold, buys one turret as a player would, then
// lets the waves come. The report goes to standard output, the game's Debug.Log lines to
// standard error.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Each Engine.Step advances one frame of 1/30 s, so 30 steps make one second of game time at a
// time scale of 1.
const float Frame = 1f / 30;
// The real standard output is kept in report before the redirect below, so report lines still
// reach it while everything written through Console afterwards goes to standard error.
var report = Console.Out;
Console.SetOut(Console.Error);

// ScoreData is created before any frame, so AddComponent runs its Awake at once and the first Step
// runs its Start; the loop then steps frames until the active scene's name is Opening.
new GameObject("ScoreData").AddComponent<ScoreData>();
while (SceneManager.GetActiveScene().name != "Opening")
{
    Engine.Step(Frame);
}
report.WriteLine($"Boot: saved high score {Object.FindObjectOfType<ScoreData>().HighScore}, scene Opening");
// StartGame is called directly, as a button press would call it. The following Step lets any scene
// load it asks for take effect now, because a load still pending at a later Step would destroy the
// level's root objects built below.
new GameObject("MainMenu").AddComponent<MainMenu>().StartGame();
Engine.Step(Frame);

// Builds one object. With prefab set it is kept out of the scene, so it gets no Start or Update
// and serves only as a source for Instantiate. A positive radius adds a trigger CircleCollider2D
// and zero adds none. Only the local x is set.
GameObject Make(string name, GameObject parent = null, float x = 0, float radius = 0, string tag = "Untagged", bool prefab = false)
{
    var go = prefab ? Engine.Prefab(name) : new GameObject(name);
    go.tag = tag;
    go.transform.parent = parent?.transform;
    go.transform.localPosition = new Vector3(x, 0, 0);
    if (radius > 0)
    {
        var collider = go.AddComponent<CircleCollider2D>();
        (collider.radius, collider.isTrigger) = (radius, true);
    }
    return go;
}
Text NewText() => Make("Text").AddComponent<Text>();
Image NewImage() => Make("Image").AddComponent<Image>();
// A projectile prefab: the Rigidbody2D lets physics move it, the 0.1 trigger gives it contact
// messages, and EnemyDamage carries the damage value.
GameObject Shot(float damage)
{
    var shot = Make("Shot", radius: 0.1f, prefab: true);
    shot.AddComponent<Rigidbody2D>();
    shot.AddComponent<EnemyDamage>().Damage = damage;
    return shot;
}
// MobHealth with DodgeChance 10 and a HealthBar child on the same object.
MobHealth Health(GameObject body, float health, float score)
{
    var mob = body.AddComponent<MobHealth>();
    (mob.MaxHealth, mob.ScoreValue, mob.HB, mob.DodgeChance) = (health, score, Make("HealthBar", body), 10);
    return mob;
}
// Builds one enemy prefab. A plane carries MobHealth on its own root, which is tagged mobs, and
// returns early, so it has no Body child. Tanks and infantry keep an untagged root and take hits
// on a Body child of radius 0.5 tagged mobs: a tank gets 80 health and 50 score, infantry 30 and
// 10. Only infantry get mobMovement, HitAndRun and a GateHit child dealing 20.
GameObject Unit(string name, bool tank = false, bool plane = false, bool rigth = false)
{
    var root = Make(name, radius: 3, tag: plane ? "mobs" : "Untagged", prefab: true);
    root.AddComponent<Rigidbody2D>();
    root.AddComponent<AudioSource>();
    var fire = Make("FireSource", root);
    if (plane)
    {
        var script = root.AddComponent<PlaneScript>();
        (script.speed, script.Projectile, script.Firesource) = (1.5f, Shot(10), fire.transform);
        Health(root, 40, 30).IsPlane = true;
        return root;
    }
    if (tank)
    {
        var script = root.AddComponent<TankScript>();
        (script.speed, script.Projectile, script.Firesource) = (0.5f, Shot(15), fire.transform);
    }
    else
    {
        var move = root.AddComponent<mobMovement>();
        (move.speed, move.Rigth) = (1f, rigth);
        var gun = root.AddComponent<HitAndRun>();
        (gun.Bullet, gun.tr, gun.speed, gun.savecooldown) = (Shot(5), fire.transform, 6, 60);
        Make("GateHit", root, 0, 0.5f).AddComponent<GateDmgScript>().Damage = 20;
    }
    Health(Make("Body", root, 0, 0.5f, "mobs"), tank ? 80 : 30, tank ? 50 : 10).IsTank = tank;
    return root;
}

// The spawn points sit at x = -20 and x = 20, and only InfantryR is built with rigth set.
var manager = Make("GameScriptManager").AddComponent<GameScriptManager>();
(manager.spawnL, manager.spawnR) = (Make("SpawnL", x: -20).transform, Make("SpawnR", x: 20).transform);
(manager.InfantryL, manager.InfantryR, manager.Tank, manager.Plane) = (Unit("InfantryL"), Unit("InfantryR", rigth: true), Unit("Tank", tank: true), Unit("Plane", plane: true));
(manager.DisplayTime, manager.DifficultyBoard, manager.TimerPerSpawn) = (NewText(), NewText(), 4);
(manager.PercentageCap, manager.PercentageCondition, manager.DeDuctedPercentage, manager.MediumCount, manager.HardCount) = (100, 70, 5, 4, 2);
Make("TurnBack", x: 23, radius: 0.5f, tag: "Rigth");

var shop = Make("TowerSpawn").AddComponent<TowerSpawnScript>();
(shop.StartingCurrency, shop.TurretPrice, shop.CurrencyShow, shop.CancelB) = (100, 60, NewText(), Make("CancelButton"));
(shop.TowerHighLigth, shop.HowitzerHighLigth, shop.AirTurretHighLigth, shop.WallHighLigth, shop.Addon) = (NewImage(), NewImage(), NewImage(), NewImage(), NewImage());
// The turret prefab is a TurretHolder root with two children: a Turret (trigger 0.5, tag Turret)
// and a Gun whose trigger of radius 6 is much wider than the turret. Bullets are a separate prefab
// with BulletTDMG damage 10 and speed 12.
var tower = Make("TurretHolder", prefab: true);
var turret = Make("Turret", tower, 0, 0.5f, "Turret");
var health = turret.AddComponent<TurretHealth>();
(health.MaxHealth, health.TurretProperty, health.TurretPos, health.ShowSignal) = (150, true, turret.transform, Make("Signal", turret));
var gunner = Make("Gun", turret, 0, 6);
gunner.AddComponent<AudioSource>();
var shoot = gunner.AddComponent<ShootScript>();
(shoot.Projectile, shoot.FireSource, shoot.cooldown, shoot.bulletSP, shoot.rot) = (Make("Bullet", radius: 0.1f, prefab: true), gunner.transform, 20, 12, false);
shoot.Projectile.AddComponent<Rigidbody2D>();
shoot.Projectile.AddComponent<BulletTDMG>().DMG = 10;
shoot.Projectile.AddComponent<turretBullet>().bulletSpeed = 12;
// TurretBuild is the prefab the shop places. Its BuildScript refers to the TurretHolder prefab
// through TurretProperty, with BuildCon 3.
shop.turret = Make("TurretBuild", prefab: true);
var build = shop.turret.AddComponent<BuildScript>();
(build.TurretProperty, build.PB, build.Tr, build.BuildCon, build.TurretPropert) = (tower, Make("ProgressBar", shop.turret), shop.turret.transform, 3, true);

var generator = Make("CurrencyGenerator").AddComponent<CurrencyGenerator>();
(generator.ProgressImage, generator.ProgressCondition, generator.CurrencyCache) = (NewImage(), 5, 25);
var score = Make("Score").AddComponent<ScoreScript>();
(score.ScoreScreen, score.HScoreScreen) = (NewText(), NewText());
var gate = Make("Gate", radius: 1, tag: "Gate").AddComponent<GateScript>();
(gate.MaxHealth, gate.Healthbar, gate.SceneTransfer) = (200, NewImage(), "MidCutscene");
var slot = Make("TowerSlot", x: -5).AddComponent<TowerPlacement>();

// One frame runs first, so every component built above gets Start before the purchase.
Engine.Step(Frame);
// TurretF and OnMouseDown are called directly, standing in for the shop button press and the click
// on the slot.
shop.TurretF();
slot.OnMouseDown();
report.WriteLine($"PastScene: bought a turret for {shop.TowerCost}, building it at x = -5");
// The loop runs at most 180 * 30 = 5400 frames, which is 180 seconds at 30 frames a second. It
// ends early once the active scene is no longer PastScene.
for (int frame = 1; frame <= 180 * 30 && SceneManager.GetActiveScene().name == "PastScene"; frame++)
{
    Engine.Step(Frame);
    // Every 300 frames, that is every 10 seconds, one status line goes to the report;
    // DisplayTime's text must parse as a float for this.
    if (frame % 300 == 0)
    {
        report.WriteLine($"time {float.Parse(manager.DisplayTime.text):F1} s, {manager.DifficultyBoard.text}, currency {shop.CurrencyShow.text}, score {score.ScoreScreen.text}, gate health {gate.Health}");
    }
}
// HS is read straight from PlayerPrefs, so it shows the stored high score even when no ScoreData
// is live.
report.WriteLine($"Next scene asked for: {SceneManager.GetActiveScene().name}; saved high score {PlayerPrefs.GetFloat("HS")}");
