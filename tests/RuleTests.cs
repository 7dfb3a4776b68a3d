/*
 * Exercises the game's rules through the Play harness, one fresh Play per test disposed by its
 * using block, optionally seeded from a Play.Save string. Each test drives play by starting
 * levels, stepping frames, tapping named objects and writing static manager fields directly. It
 * then asserts on static manager state, scene objects found by name, UI text and the save file.
 * Frames, Until and PlayUntil advance the simulation, and Until can take a frame limit.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityHost;
using Xunit;

//--- The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void EnemyTablesMapCodesAndLevels()
    {
        using var game = new Play();
        // Get_Health reads a two-index table: a pair the table leaves empty gives 0, and a second
        // index past its end throws instead of clamping.
        Assert.Equal(30, Lanrefen_EnemyManager.Get_Health(1, 1));
        Assert.Equal(75, Lanrefen_EnemyManager.Get_Health(3, 3));
        Assert.Equal(160, Lanrefen_EnemyManager.Get_Health(16, 14));
        Assert.Equal(0, Lanrefen_EnemyManager.Get_Health(7, 1));
        Assert.Throws<IndexOutOfRangeException>(() => Lanrefen_EnemyManager.Get_Health(2, 6));
        // Codes 120 and 1650 name skinned prefabs and 10 a plain one, code 16 has no entry and
        // returns null, and codes 5 and 6 resolve to the very same object.
        Assert.Equal("Enemy1Skin2", Lanrefen_EnemyManager.Get_Enemy(120).name);
        Assert.Same(Lanrefen_EnemyManager.Get_Enemy(5), Lanrefen_EnemyManager.Get_Enemy(6));
        Assert.Equal("Enemy10", Lanrefen_EnemyManager.Get_Enemy(10).name);
        Assert.Equal("Enemy16Skin5", Lanrefen_EnemyManager.Get_Enemy(1650).name);
        Assert.Null(Lanrefen_EnemyManager.Get_Enemy(16));
        // Get_Fire indexes the bullet prefabs directly, so index 5 carries move type 5 and index 6
        // is past the end.
        Assert.Equal(5, Lanrefen_EnemyManager.Get_Fire(5).GetComponent<Lanrefen_EnemyBull>().Type_Move);
        Assert.Throws<IndexOutOfRangeException>(() => Lanrefen_EnemyManager.Get_Fire(6));
    }

    [Fact]
    public void FireCounterClosesOnThresholdOrOnLivingEnemies()
    {
        using var game = new Play();
        // With three enemies and a fire threshold of two, the window stays open after one call and
        // closes on the second, which also resets the voluntary fire count to zero.
        Lanrefen_WaveManager.Num_WaveEnemy = 3;
        Lanrefen_WaveManager.Num_waveFire = 2;
        Lanrefen_WaveManager.F_Attackfire = true;
        Lanrefen_EnemyManager.Inc_CounterFire();
        Assert.True(Lanrefen_WaveManager.F_Attackfire);
        Lanrefen_EnemyManager.Inc_CounterFire();
        Assert.False(Lanrefen_WaveManager.F_Attackfire);
        Assert.Equal(0, Lanrefen_EnemyManager.Count_FireVoluntary);
        // The threshold is raised to nine so only the living count can close the window: three
        // spawned minus two destroyed leaves one alive, and the second call shuts it.
        Lanrefen_WaveManager.Num_waveFire = 9;
        Lanrefen_WaveManager.Count_DestroyEnemy = 2;
        Lanrefen_WaveManager.F_Attackfire = true;
        Lanrefen_EnemyManager.Inc_CounterFire();
        Assert.True(Lanrefen_WaveManager.F_Attackfire);
        Lanrefen_EnemyManager.Inc_CounterFire();
        Assert.False(Lanrefen_WaveManager.F_Attackfire);
        // Unlike the fire counter, reaching the move threshold of one leaves Count_MoveVoluntary
        // at 1 instead of resetting it.
        Lanrefen_WaveManager.Num_waveMove = 1;
        Lanrefen_EnemyManager.Inc_CounetMove();
        Assert.Equal(1, Lanrefen_EnemyManager.Count_MoveVoluntary);
    }

    [Fact]
    public void BulletPowerByTypeAndLevelClamp()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Drag(1.8f);
        // Power is looked up by one-based type, so type 3 reads LVL_Bull[2] and setting that entry
        // to 4 gives 30.
        Assert.Equal(15, Lanrefen_BullManager.Get_Power(1));
        Lanrefen_BullManager.LVL_Bull[2] = 4;
        Assert.Equal(30, Lanrefen_BullManager.Get_Power(3));
        Assert.Equal(0, Lanrefen_BullManager.Get_Power(4));
        // Nine upgrades overshoot the cap, so the level stops at 4.
        for (int i = 0; i < 9; i++) Lanrefen_BullManager.UP_Bullet();
        game.Frames(1);
        Assert.Equal(4, Lanrefen_BullManager.Bullet_LVL);
        Assert.Equal("5  10", Menu_Manager.Text_NumBull.text);
        // After UP_Complete one more upgrade reaches level 5, but the following frame puts it back
        // at 4.
        Lanrefen_BullManager.UP_Complete();
        Lanrefen_BullManager.UP_Bullet();
        Assert.True(game.Until(() => Lanrefen_BullManager.Bullet_LVL == 5, 700));
        game.Frames(1);
        Assert.Equal(4, Lanrefen_BullManager.Bullet_LVL);
    }

    [Fact]
    public void OfferDrawsThreeDistinctSlotsBelowTheTop()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(5);
        // Slots at 4 are never offered, while -1, 0 and 3 are eligible, so the offer must be slots
        // 3, 4 and 5 in some order.
        Lanrefen_PowerUPManager.LVL_PowerUP = new[] { 4, 4, 4, -1, 0, 3 };
        Menu_Manager.Go_PUOffer();
        game.Frames(2);
        Assert.Equal(new[] { 3, 4, 5 }, Lanrefen_PowerUPManager.PU_Offer.OrderBy(i => i));
        // The offer order varies, so the card is picked by which position holds slot 3; taking it
        // raises that slot from -1 to 0.
        game.Tap(Lanrefen_PowerUPManager.PU_Offer[0] == 3 ? "Card0" : Lanrefen_PowerUPManager.PU_Offer[1] == 3 ? "Card1" : "Card2");
        Assert.Equal(0, Lanrefen_PowerUPManager.LVL_PowerUP[3]);
        Assert.True(game.Shown("Thunder"));
        // Only two slots remain below the top, so three distinct slots cannot be drawn, yet the
        // menu state must still end at 1.
        Lanrefen_PowerUPManager.LVL_PowerUP = new[] { 4, 4, 4, 4, 0, 3 };
        Menu_Manager.Go_PUOffer();
        // The frames run on a background thread so that a draw which never finishes shows as a
        // failed five-second join instead of stalling the run.
        var draw = new Thread(() => game.Frames(2)) { IsBackground = true };
        draw.Start();
        Assert.True(draw.Join(5000));
        Assert.Equal(1, Menu_Manager.F_MenuState);
        Lanrefen_PowerUPManager.LVL_PowerUP = new[] { 4, 4, 4, 4, 4, 4 };
        Menu_Manager.Go_PUOffer();
        game.Frames(2);
        Assert.Equal(1, Menu_Manager.F_MenuState);
    }

    [Fact]
    public void PowerUpsActByTheirTablesAndResetOnLeaving()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(5);
        for (int slot = 0; slot < 6; slot++) Lanrefen_PowerUPManager.PowerUP_Inc(slot);
        Lanrefen_PowerUPManager.PowerUP_Inc(1);
        game.Frames(2);
        Vector3 blade = game.Find("Blade").transform.position;
        game.Frames(10);
        Assert.NotEqual(blade, game.Find("Blade").transform.position);
        // After ten frames the blade must have moved yet sit 1.32 (2.2 × 0.6) from the ship, to
        // two decimals.
        Assert.Equal(2.2f * 0.6f, Vector3.Distance(game.Find("Blade").transform.position, game.Find("Ship").transform.position), 2);
        Assert.Equal(1.8f, game.Find("LaserTrap").transform.localScale.x, 3);
        Assert.True(game.Until(() => game.Find("Missile(Clone)") != null, 150));
        Assert.True(game.Until(() => game.Shown("ThunderStrike"), 100));
        Assert.Equal(30, Lanrefen_Player.S_Max_HP);
        Assert.Equal(0.95f, Lanrefen_Player.S_Armor);
        game.Tap("Pause");
        game.Frames(10);
        game.Tap("Resume");
        game.Frames(2);
        // The output is counted over the whole test, pause and resume included, so each entry must
        // end exactly two lines.
        foreach (string applied in new[] { "PU_MaxHP0", "PU_Armor0", "PU_Missiles0" })
            Assert.Equal(2, game.Out.ToString().Split('\n').Count(line => line.EndsWith(" " + applied)));
        // Leaving for the level menu returns every slot to -1, the value of an unchosen slot, and
        // deactivates every power-up object.
        Menu_Manager.Go_MenuLVL();
        game.Frames(3);
        Assert.All(Lanrefen_PowerUPManager.LVL_PowerUP, l => Assert.Equal(-1, l));
        Assert.DoesNotContain(Lanrefen_PowerUPManager.S_PowerUP_GameObj, o => o.activeSelf);
    }

    [Fact]
    public void SliderFillsDrainsAndClamps()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(5);
        Menu_Slider hp = game.Find("HPBar").GetComponent<Menu_Slider>();
        // Draining 5 from 20 leaves the HP text reading "20 / 15"; a later drain of 21 empties the
        // bar and the menu state reaches 4.
        hp.Set_Slider(5);
        Assert.Equal("20 / 15", game.HP);
        hp.IncSlider_Decreaser(8);
        Assert.Equal(11, hp.Slider_Loading.localScale.x, 3);
        hp.Set_Slider(21);
        Assert.True(game.Until(() => Menu_Manager.F_MenuState == 4, 100));
        // Two XP steps raise the maximum from 10 to 30.
        Lanrefen_XPManager.Set_NextXP();
        Lanrefen_XPManager.Set_NextXP();
        Assert.Equal(30, Lanrefen_XPManager.XPLVL_Max_amount);
        game.Frames(1);
        Assert.Equal("30/0", game.XP);
        // Exiting the continue prompt and retrying resets the XP maximum to 10 at once, before any
        // frame runs.
        game.Tap("ContinueExit");
        game.Tap("LoseRetry");
        Assert.Equal(10, Lanrefen_XPManager.XPLVL_Max_amount);
        Assert.Equal("10/0", game.XP);
        game.Tap("StartPlay");
        Lanrefen_XPManager.Set_NextXP();
        Lanrefen_XPManager.Set_NextXP();
        game.Frames(2);
        Assert.Equal("30/0", game.XP);
        // Filling the bar completely to its maximum of 30 brings up the power-up cards.
        game.Find("XPBar").GetComponent<Menu_Slider>().Set_Slider(30);
        game.Frames(2);
        Assert.True(game.Shown("Card0"));
    }

    [Fact]
    public void ChestBreaksBelowZeroIntoItsThreshold()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(5);
        // Each case sets the health and bomb percentages to force one drop kind: health at 100,
        // bomb when only bomb is 100, and the coin box when both are 0.
        foreach (var (health, bomb, drop) in new[] { (100, 100, "HealthDrop(Clone)"), (0, 100, "BombDrop(Clone)"), (0, 0, "CoinBox(Clone)") })
        {
            Lanrefen_PowerUPManager.S_Chest_PercentHealth = health;
            Lanrefen_PowerUPManager.S_Chest_PercentBomb = bomb;
            var chest = UnityEngine.Object.Instantiate(Lanrefen_PowerUPManager.S_Chest, new Vector3(-1.5f, 3, 0), Quaternion.identity)
                .GetComponent<Lanrefen_PUPChest>();
            game.Frames(1);
            // Ten damage is not enough; the extra point takes health below zero, which spawns the
            // drop and disables the collider in the same call.
            chest.Dec_Health(10);
            Assert.Null(game.Find(drop));
            chest.Dec_Health(1);
            Assert.NotNull(game.Find(drop));
            Assert.False(chest.MY_Colid.enabled);
            game.Frames(45);
            // Unity's bool conversion is false for a destroyed object, so this checks the chest is
            // gone within 45 frames.
            Assert.False(chest);
        }
    }

    [Fact]
    public void ShipTakesNoDamageUnderShieldOrBombAndArmourScalesIt()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(5);
        // One protector charge absorbs the whole hit and is used up.
        Lanrefen_BullManager.Set_PUP_Protector(1);
        Shot(game, 4);
        Assert.Equal("20/20", game.HP);
        Assert.Equal(0, Lanrefen_BullManager.F_PUP_Protector);
        Lanrefen_BullManager.Set_PUP_Bomb(3);
        Shot(game, 4);
        Assert.Equal("20/20", game.HP);
        Lanrefen_BullManager.Set_PUP_Bomb(0);
        // Armour 0.5 halves the damage, so a 4-point shot takes 2 and leaves 18 of 20.
        Lanrefen_Player.S_Armor = 0.5f;
        Shot(game, 4);
        Assert.Equal("20 / 18", game.HP);
    }

    /// <summary>
    /// Spawns the type 0 enemy bullet at the ship, overrides its damage and runs two frames so the
    /// hit lands before the HP text is read.
    /// </summary>
    static void Shot(Play game, int damage)
    {
        game.AtShip(Lanrefen_EnemyManager.Get_Fire(0)).GetComponent<Lanrefen_EnemyBull>().SetDamage(damage);
        game.Frames(2);
    }

    [Fact]
    public void ContinueByCoinsNeeds800()
    {
        // The save holds 799 coins, one short of 800; the 100-point shot ends the run and opens
        // the prompt.
        using var game = new Play(Play.Save(1, 799));
        game.StartLevel(1);
        game.Frames(5);
        Shot(game, 100);
        Assert.True(game.Until(() => game.Shown("ContinueCoin")));
        game.Tap("ContinueCoin");
        Assert.True(game.Shown("LoseBalance"));
        Assert.Equal("799", game.Text("LoseBalance"));
    }

    [Fact]
    public void TypeFourFiresAPairAfterItsDefaultInterval()
    {
        using var game = new Play(editor: true);
        var slot = new GameObject("Slot");
        slot.transform.position = new Vector3(-2.5f, 4, 0);
        GameObject enemy = UnityEngine.Object.Instantiate(Lanrefen_EnemyManager.sOBJEnemy[4]);
        enemy.transform.parent = slot.transform;
        enemy.transform.position = slot.transform.position;
        enemy.GetComponent<Lanrefen_EnemyProperties>().Time_FireCode34 = 20;
        // Objects existing before the loop go into seen, and HashSet.Add is true only once, so
        // each bullet counts once on its spawn frame.
        var seen = Host.Objects().ToHashSet();
        var shots = new System.Collections.Generic.List<int>();
        for (int frame = 0; frame < 1000; frame++)
        {
            game.Frames(1);
            foreach (var o in Host.Objects().Where(o => seen.Add(o) && o.GetComponent<Lanrefen_EnemyBull>() && Vector3.Distance(o.transform.position, slot.transform.position) < 0.01f))
                shots.Add(frame);
        }
        Assert.Equal(2, shots.Count);
        Assert.Equal(20, shots[1] - shots[0]);
    }

    [Fact]
    public void FallingEnemiesCountOnceTwoBelowTheShip()
    {
        using var game = new Play(Play.Save(3, 0));
        game.StartLevel(3);
        game.Frames(60);
        // Stopping the ship's invoked Set_Shoot keeps it from killing the enemies, so they live
        // long enough to fall.
        game.Find("Ship").GetComponent<Lanrefen_Player>().CancelInvoke("Set_Shoot");
        Assert.True(game.Until(() => game.Find("Enemy16Skin2(Clone)") && game.Find("Enemy16Skin3(Clone)")));
        Transform left = game.Find("Enemy16Skin2(Clone)").transform, right = game.Find("Enemy16Skin3(Clone)").transform;
        Vector3 l = left.position, r = right.position;
        game.Frames(10);
        Assert.True(left.position.x < l.x && left.position.y < l.y && right.position.x > r.x && right.position.y < r.y);
        Assert.True(game.PlayUntil(() => game.Find("Done") != null));
        game.Frames(10);
        // The destroy count must equal the number of Done markers, so no falling enemy counts
        // twice.
        Assert.Equal(Host.Objects().Count(o => o.name == "Done"), Lanrefen_WaveManager.Count_DestroyEnemy);
        Assert.True(game.PlayUntil(() => game.Shown("NextLevel")));
        Assert.Equal(4, Lanrefen_LVLManager.LastLVL);
    }

    [Fact]
    public void LevelWithABossPays1500()
    {
        using var game = new Play(Play.Save(2, 0));
        game.StartLevel(2);
        Assert.True(game.PlayUntil(() => Lanrefen_EnemyManager.F_HasBoss_InLVL == 1));
        Assert.True(game.PlayUntil(() => Lanrefen_LVLManager.F_End_LVL));
        int coins = EconomyLoop.Coin;
        game.Frames(3);
        Assert.Equal(coins + 1500, EconomyLoop.Coin);
    }

    [Fact]
    public void LevelListScrollsByRowsOfFour()
    {
        foreach (var (last, scroll) in new[] { (10, 0.5f), (30, 1f) })
        {
            // A last level of 10 scrolls the list to 0.5 and 30 to 1; both are past level 3, which
            // shows as passed.
            using var game = new Play(Play.Save(last, 0));
            game.Tap("PlayButton");
            Assert.Equal(scroll, game.Find("Menu_LVL").GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition);
            Assert.Equal("level_passed", game.Sprite("Level3"));
        }
    }

    [Fact]
    public void SaveAddsFirstAndVersionBonusesAndSkipsAnUnreadableFile()
    {
        using (var game = new Play())
        {
            // A first save writes level 1 with a 100-coin bonus to the file, yet the in-memory
            // balance stays 0.
            SaveLoad.SetFSave();
            game.Frames(1);
            Assert.Equal(Play.Save(1, 100), File.ReadAllText(game.SavePath));
            Assert.Equal(0, EconomyLoop.Coin);
        }
        // A version 0 save with 400 coins gains 100 on load and is rewritten at the current
        // version with 500.
        using (var game = new Play(Play.Save(3, 400, version: 0)))
        {
            Assert.Equal(500, EconomyLoop.Coin);
            Assert.Equal(Play.Save(3, 500), File.ReadAllText(game.SavePath));
        }
        // An unreadable file falls back to level 1 and no coins, S_Menu plays, and the file is
        // left as it was.
        using (var game = new Play("not a save"))
        {
            Assert.Equal(1, Lanrefen_LVLManager.LastLVL);
            Assert.Equal(0, EconomyLoop.Coin);
            Assert.True(game.Playing("S_Menu"));
            Assert.Equal("not a save", File.ReadAllText(game.SavePath));
        }
    }
}
