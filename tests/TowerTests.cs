/*
 * Plays the tower shop through its selection methods and clicks on placement slots, mills and
 * farms, then checks funds, counters, highlights and the objects built or removed. Level.Shop
 * gives each test a shop with the stated starting currency, and Slot puts a component on the x
 * axis so built objects can be found by position. A choice is made on the shop first and a later
 * click on a slot or mill spends it; cancelling, missing funds or a reached limit are expected to
 * leave the currency untouched. Currency cycles and build timers run on frames, so the checks
 * follow Frames calls long enough to cover them.
 */
using UnityEngine;
using Xunit;

public class TowerTests : GameTest
{
    static T Slot<T>(float x) where T : Component, new()
    {
        var slot = new GameObject("Slot").AddComponent<T>();
        slot.transform.position = new Vector3(x, 0, 0);
        return slot;
    }

    [Fact]
    public void ATurretIsChosenPlacedBuiltAndStands()
    {
        TowerSpawnScript shop = Level.Shop(100);
        var slot = Slot<TowerPlacement>(5);
        Frames(1);
        // TurretF only selects: it shows the highlight and cancel button and sets the cost, but
        // spends nothing yet.
        shop.TurretF();
        Frames(1);
        Assert.True(shop.TowerHighLigth.gameObject.activeSelf && shop.CancelB.activeSelf);
        Assert.Equal(40, shop.TowerCost);
        slot.OnMouseDown();
        Frames(1);
        // The click spends the cost, 100 - 40 = 60, and the shown text follows.
        Assert.Equal("60", shop.CurrencyShow.text);
        Assert.False(shop.TowerHighLigth.gameObject.activeSelf || shop.CancelB.activeSelf);
        BuildScript build = Object.FindObjectOfType<BuildScript>();
        Assert.Equal(5, build.transform.position.x);
        // The counter goes up as soon as building starts.
        Assert.Equal(1, shop.TurretCounter);
        Frames(30);
        // Thirty frames in, the progress bar is expected at scale 2.
        Assert.Equal(2f, build.PB.transform.localScale.x, 1);
        Frames(32);
        Assert.Null(Object.FindObjectOfType<BuildScript>());
        TurretHealth tower = Object.FindObjectOfType<TurretHealth>();
        Assert.Equal(5, tower.transform.position.x);
        // The finished tower replaces the BuildScript at the same spot without being counted
        // again.
        Assert.Equal(1, shop.TurretCounter);
    }

    [Fact]
    public void ChoosingIsRefusedWithoutFundsOrPastTheMaximum()
    {
        TowerSpawnScript shop = Level.Shop(55);
        Frames(1);
        shop.HowitzerF();
        // HowitzerF with 55 funds and TurretF with the counter at 5 are both expected not to take,
        // leaving ChosenLocation true.
        shop.TurretCounter = 5;
        shop.TurretF();
        Assert.True(shop.ChosenLocation);
        shop.ATurret();
        // ATurret is accepted, and while that choice is held WallF does not replace it.
        Assert.Equal(shop.AirTurret, shop.selectTower);
        shop.WallF();
        Assert.Equal(shop.AirTurret, shop.selectTower);
        // Only after CancelBuy does WallF go through, at cost 10, moving the highlight from the
        // air turret to the wall.
        shop.CancelBuy();
        shop.WallF();
        Assert.Equal((shop.wall, 10f), (shop.selectTower, shop.TowerCost));
        Assert.True(shop.WallHighLigth.gameObject.activeSelf && !shop.AirTurretHighLigth.gameObject.activeSelf);
    }

    [Fact]
    public void CancellingUndoesTheChoiceAndTheBuild()
    {
        TowerSpawnScript shop = Level.Shop(100);
        var slot = Slot<TowerPlacement>(5);
        Frames(1);
        shop.TurretF();
        // Cancelling from the UI hides the button and highlight, so the next slot click builds
        // nothing and costs nothing.
        shop.GetComponent<CancelUI>().CancelSelect();
        Frames(1);
        Assert.False(shop.CancelB.activeSelf || shop.TowerHighLigth.gameObject.activeSelf);
        slot.OnMouseDown();
        Assert.Equal(100, shop.Currency);
        shop.TurretF();
        shop.CancelBuy();
        // CancelBuy clears the cost back to 0.
        Assert.Equal((0f, true), (shop.TowerCost, shop.ChosenLocation));
        shop.TurretF();
        slot.OnMouseDown();
        Frames(2);
        // Clicking the cancel object on a build in progress removes it and gives back its count.
        Object.FindObjectOfType<CancelScript>().OnMouseDown();
        Frames(1);
        Assert.Null(Object.FindObjectOfType<BuildScript>());
        Assert.Equal(0, shop.TurretCounter);
    }

    static CurrencyGenerator Generator()
    {
        // ProgressCondition 1 and CurrencyCache 10 set the cycle checked below: the bar half full
        // after 16 frames and 10 paid after 32.
        var generator = new GameObject("Currency").AddComponent<CurrencyGenerator>();
        (generator.ProgressImage, generator.ProgressCondition, generator.CurrencyCache) = (Level.Image(), 1, 10);
        return generator;
    }

    [Fact]
    public void MillsSpeedUpCurrencyAndTakeFarmAddOns()
    {
        TowerSpawnScript shop = Level.Shop(200);
        CurrencyGenerator generator = Generator();
        var mill = Slot<MillScript>(3);
        (mill.millProperty, mill.CurrencyCost) = (Level.Tower("Mill", farm: true), 50);
        var field = Slot<FarmScript>(6);
        (field.farmProperty, field.ShowPlacement) = (Engine.Prefab("Farm"), new GameObject("FarmSign"));
        field.farmProperty.AddComponent<Census>();
        var slot = Slot<TowerPlacement>(9);
        Frames(16);
        Assert.Equal(0.5f, generator.ProgressImage.fillAmount, 1);
        Frames(16);
        // 200 plus 10 from one completed cycle.
        Assert.Equal(210, shop.Currency);
        mill.OnMouseDown();
        Frames(2);
        // The mill costs its 50, doubles the generator's time multiplier and adds one to the
        // shop's farmCounter.
        Assert.Equal((160f, 2f, 1f), (shop.Currency, generator.TimeMultiplier, shop.farmCounter));
        shop.FarmF();
        Frames(1);
        // With a farm chosen, the slot click shows the add-on prompt and the field's sign instead
        // of building.
        slot.OnMouseDown();
        Assert.True(shop.Addon.gameObject.activeSelf && field.ShowPlacement.activeSelf);
        TurretHealth built = Object.FindObjectOfType<TurretHealth>();
        built.SendMessage("OnMouseDown");
        slot.OnMouseDown();
        Frames(1);
        // Clicking the built mill and then the slot spends 100 more, raises the multiplier to 3
        // and shows the mill's add-on.
        Assert.Equal((60f, 3f, true), (shop.Currency, generator.TimeMultiplier, built.Addon.activeSelf));
        shop.FarmF();
        built.SendMessage("OnMouseDown");
        field.SendMessage("OnMouseDown");
        Frames(1);
        Assert.False(shop.ChoseFarm || shop.Addon.gameObject.activeSelf || field.ShowPlacement.activeSelf);
        // Clicking the field then spawns one farm at the field's x, 6, and clears the choice and
        // prompts.
        Assert.Equal(6, Assert.Single(Census.Spawned).Origin.x);
        slot.OnMouseDown();
        // With no choice held, the slot click spends nothing.
        Assert.Equal(60f, shop.Currency);
        built.TurretDamage(50);
        Frames(1);
        // Destroying the mill with 50 damage clears the farm counts on both generator and shop.
        Assert.Equal((0f, 0f), (generator.farmCounter, shop.farmCounter));
    }

    [Fact]
    public void MillsAndFarmsAreRefusedWithoutFundsOrAMill()
    {
        TowerSpawnScript shop = Level.Shop(10);
        var mill = Slot<MillScript>(3);
        (mill.millProperty, mill.CurrencyCost) = (Level.Tower("Mill", farm: true), 50);
        Frames(1);
        mill.OnMouseDown();
        shop.FarmF();
        // A mill costing 50 is refused at 10 funds, and no farm can be chosen without a mill.
        Assert.Equal((10f, false), (shop.Currency, shop.ChoseFarm));
        shop.Currency = 100;
        shop.FarmF();
        // Even with funds, FarmF needs a mill first.
        Assert.False(shop.ChoseFarm);
        shop.TurretF();
        mill.OnMouseDown();
        Frames(1);
        // With a turret chosen, clicking the mill builds no mill.
        Assert.Equal(0, shop.farmCounter);
    }

    [Fact]
    public void DamagedTowersFallAndFreeTheirCount()
    {
        TowerSpawnScript shop = Level.Shop(100);
        Object.Instantiate(Level.Tower("Turret"), new Vector3(0, 0, 0), Quaternion.identity);
        Frames(1);
        // A tower placed straight into the scene is counted without going through the shop.
        Assert.Equal(1, shop.TurretCounter);
        TurretHealth tower = Object.FindObjectOfType<TurretHealth>();
        tower.SendMessage("TurretDamage", 30.9f);
        Frames(1);
        // 19.1 left after 30.9 damage means a start of 50, so the next 20 takes it below zero and
        // removes it.
        Assert.Equal(19.1f, tower.Health, 3);
        tower.SendMessage("TurretDamage", 20);
        Frames(1);
        Assert.Null(Object.FindObjectOfType<TurretHealth>());
        // Losing the tower gives its count back.
        Assert.Equal(0, shop.TurretCounter);
    }

    [Fact]
    public void ABaseTowerSignalsAndUpgradesWhenAffordable()
    {
        TowerSpawnScript shop = Level.Shop(100);
        GameObject holder = Object.Instantiate(Level.Tower("Turret"), new Vector3(4, 0, 0), Quaternion.identity);
        Frames(1);
        TurretHealth tower = Object.FindObjectOfType<TurretHealth>();
        (tower.isBase, tower.UC) = (true, 80);
        var upgrade = Level.Child(tower.gameObject, "Upgrade").AddComponent<UpgradeScript>();
        (upgrade.BaseTower, upgrade.UpgradeTower, upgrade.SpawnPoint, upgrade.UpgradeCost, upgrade.Turret) = (holder, Level.Tower("BigTurret"), tower.transform, 80, true);
        Frames(1);
        // With 100 funds against an upgrade cost of 80, the base tower shows its signal.
        Assert.True(tower.ShowSignal.activeSelf);
        shop.Currency = 50;
        upgrade.SendMessage("OnMouseDown");
        Frames(1);
        // At 50 funds the signal hides and the click leaves the same tower in place.
        Assert.False(tower.ShowSignal.activeSelf);
        Assert.Same(tower, Object.FindObjectOfType<TurretHealth>());
        shop.Currency = 100;
        upgrade.SendMessage("OnMouseDown");
        Frames(2);
        TurretHealth upgraded = Object.FindObjectOfType<TurretHealth>();
        // With 100 funds the upgrade swaps in BigTurret at the base tower's position and charges
        // 80, leaving 20, while the counter stays at 1.
        Assert.Equal(("BigTurret", 4f), (upgraded.name, upgraded.transform.position.x));
        Assert.Equal((20f, 1f), (shop.Currency, shop.TurretCounter));
    }
}
