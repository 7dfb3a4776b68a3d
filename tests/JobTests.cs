/*
 * Each test drives the game as a player would, through the Play and Host helpers: it taps named
 * objects, presses and drags on the touch area, and runs frames. It then checks what is shown, the
 * texts and sprites, the scripts' statics, the save file and the console output. Each test builds
 * a new Play in a using statement, which resets the scripts' statics, builds a new scene over its
 * own save folder, and later restores the console and deletes the folder. Tests that read a save
 * pass its JSON into the constructor, so the menu starts from that progress.
 */
using System.IO;
using System.Linq;
using TapsellPlusSDK;
using UnityEngine;
using UnityHost;
using Xunit;

//--- One test a job of the game: start, level list, start menu, play, ship, enemies, drops, XP offer,
//--- pause, continue, after a level, shop, free coins, sound, save, leaderboard, editor play-test and
//--- ad click, driven as a player drives the game.
public class JobTests
{
    [Fact]
    public void Job01_StartShowsTheMainMenu()
    {
        // With no save string, the game starts with no save file, so the file check below also
        // shows that starting alone writes nothing.
        using var game = new Play();
        Assert.True(game.Shown("PlayButton"));
        Assert.False(game.Shown("Menu_LVL") || game.Shown("Menu_Shop") || game.Shown("Menu_StartLVL") || game.Shown("Ship"));
        Assert.False(File.Exists(game.SavePath));
        Assert.True(game.Playing("S_Menu"));
        Assert.Contains("Initialized Successfully", game.Err.ToString());
        Assert.Contains("Firebase event: LoginGame", game.Out.ToString());
        Assert.Contains("AppMetrica event: hello", game.Out.ToString());
        // These counts set the notice's timing: it is up after 147 more frames and gone two frames
        // later.
        game.Frames(147);
        Assert.True(game.Shown("Notice"));
        game.Frames(2);
        Assert.False(game.Shown("Notice"));
    }

    [Fact]
    public void Job02_LevelListShowsPassedCurrentAndLocked()
    {
        // A save with LastLVL 2 and no coins, so level 1 counts as passed, level 2 as current and
        // level 3 as locked.
        using var game = new Play(Play.Save(2, 0));
        game.Tap("PlayButton");
        Assert.Equal(0, Menu_Manager.F_MenuState);
        Assert.Equal(0, game.Find("Menu_LVL").GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition);
        Assert.Equal("level_passed", game.Sprite("Level1"));
        // Each level button's star sits under a parent object, and the test reads that parent's
        // active flag. Only the passed level shows its star.
        Assert.True(game.Find("Level1").GetComponent<Menu_ButtLvl>().Star.transform.parent.gameObject.activeSelf);
        Assert.False(game.Find("Level2").GetComponent<Menu_ButtLvl>().Star.transform.parent.gameObject.activeSelf);
        Assert.Equal("level_current", game.Sprite("Level2"));
        Assert.Equal("level_locked", game.Sprite("Level3"));
        // Hovering grows a button to 1.3 times its size, even a locked one, and moving away puts
        // it back to 1. The third argument compares to three decimal places.
        Host.Hover(game.Find("Level3"));
        Assert.Equal(1.3f, game.Find("Level3").transform.localScale.x, 3);
        Host.Unhover();
        Assert.Equal(1f, game.Find("Level3").transform.localScale.x, 3);
        // Tapping a locked level still logs its enter event, but the menu stays on the level list
        // (state 0) and no start menu opens.
        game.Tap("Level3");
        Assert.Equal(0, Menu_Manager.F_MenuState);
        Assert.Contains("Firebase event: But_enterlvl3", game.Out.ToString());
        game.Tap("Level2");
        Assert.True(game.Shown("Menu_StartLVL"));
        Assert.Equal(2, Lanrefen_LVLManager.Num_LVL);
    }

    [Fact]
    public void Job03_StartMenuSelectsAndBuysPowerUps()
    {
        // LastLVL 3 with 700 coins and one of power-up 0 held. The pup string fills Status_PUP in
        // order.
        using var game = new Play(Play.Save(3, 700, pup: "1,0,0,0,0,0"));
        game.Tap("PlayButton");
        game.Tap("Level1");
        Assert.EndsWith("1", game.Text("StartTitle"));
        // At level 3 the first three power-ups show their own sprites and the fourth its locked
        // sprite.
        Assert.Equal(new[] { "pup0", "pup1", "pup2", "pup_locked" }, new[] { 0, 1, 2, 3 }.Select(i => game.Sprite("PUP" + i)));
        Assert.Equal("1", game.Text("Count"));
        // Selecting a power-up takes one from its count and raises F_PUP_Plus. Tapping it again
        // gives the one back and clears the flag.
        game.Tap("PUP0");
        Assert.Equal(0, Lanrefen_BullManager.Count_PUP[0]);
        Assert.Equal(1, Lanrefen_BullManager.F_PUP_Plus);
        Assert.Equal("pup0_selected", game.Sprite("PUP0"));
        game.Tap("PUP0");
        Assert.Equal(1, Lanrefen_BullManager.Count_PUP[0]);
        Assert.Equal(0, Lanrefen_BullManager.F_PUP_Plus);
        // The save is written one frame after the change, not during the tap, so the file is read
        // only after Frames(1).
        game.Frames(1);
        Assert.Contains("\"Status_PUP\":[1,", File.ReadAllText(game.SavePath));
        game.Tap("PUP1");
        Assert.Equal("pup1", game.Sprite("BuyIcon"));
        // Buying power-up 1 takes the coins from 700 to 200, so it costs 500. With 200 left, the
        // buy of power-up 2 below changes nothing and leaves the buy panel open.
        game.Tap("BuyButton");
        Assert.Equal(200, EconomyLoop.Coin);
        Assert.Equal(1, Lanrefen_BullManager.Count_PUP[1]);
        game.Tap("PUP2");
        game.Tap("BuyButton");
        Assert.Equal(200, EconomyLoop.Coin);
        Assert.Equal(0, Lanrefen_BullManager.Count_PUP[2]);
        Assert.True(game.Shown("BuyButton"));
        game.Tap("BuyBack");
        Assert.True(game.Shown("StartPlay"));
    }

    [Fact]
    public void Job04_PlayingLevelOnePaysOntoTheBalance()
    {
        // 5000 coins, so the test can show that the win adds to an existing balance rather than
        // setting it.
        using var game = new Play(Play.Save(1, 5000));
        game.StartLevel(1);
        // NextWaveText reads "2/1" and WaveText "2 / 1": the wave counters use two formats, with
        // and without spaces.
        Assert.True(game.Until(() => game.Text("NextWaveText") == "2/1"));
        Assert.Equal("1", game.Text("LevelText"));
        Assert.True(game.Until(() => game.Find("Enemy1(Clone)") != null));
        Assert.Equal("2 / 1", game.Text("WaveText"));
        Assert.True(game.Until(() => game.Text("WaveText") == "2 / 2"));
        Assert.Equal("3/3", game.Text("KillText"));
        Assert.True(game.Until(() => game.Shown("Menu_NextLVL")));
        // The win menu reuses the static text that Menu_Manager keeps for destroyed waves, which
        // shows the same 3/3 as KillText.
        Assert.Equal("3/3", Menu_Manager.Text_WaveDEstroy.text);
        Assert.Equal("1", game.Text("WinLevel"));
        Assert.Equal("1000", game.Text("WinCoins"));
        Assert.True(EconomyLoop.Coin > 5000);
        Assert.Equal(EconomyLoop.Coin.ToString(), game.Text("WinBalance"));
        // Winning level 1 moves LastLVL to 2, and the save shows it after the next frame.
        Assert.Equal(2, Lanrefen_LVLManager.LastLVL);
        game.Frames(1);
        Assert.Contains("\"LastLVL\":2", File.ReadAllText(game.SavePath));
    }

    [Fact]
    public void Job05_DraggedShipFiresItsShots()
    {
        using var game = new Play();
        game.StartLevel(1);
        Transform ship = game.Find("Ship").transform;
        // The press starts at the ship's row at x 0, and the move drags the touch to x 1.5.
        Host.Press(game.Find("TouchArea"), 0, -1.9f);
        Host.Move(1.5f, -1.9f);
        game.Frames(100);
        Assert.Equal(1.5f, ship.position.x, 1);
        // The ship follows the touch's x, but with the touch at y -1.9 it settles at y -1.5. Both
        // checks allow one decimal place of difference.
        Assert.Equal(-1.5f, ship.position.y, 1);
        // A touch far off screen leaves the ship at x 2 and y 1, the edges of the area it can move
        // in.
        Host.Move(9, 9);
        game.Frames(200);
        Assert.Equal(2f, ship.position.x, 1);
        Assert.Equal(1f, ship.position.y, 1);
        Host.Release();
        Assert.Contains("S_Shoot1", game.Sounds);
        GameObject shot = game.Find("Shot1(Clone)");
        float y = shot.transform.position.y;
        game.Frames(5);
        Assert.True(shot.transform.position.y > y);
        // Raising the bullet level makes the next volley a ShotGroup1. One frame later the group
        // object is destroyed, and its Shot1 child stays in the scene with no parent.
        Lanrefen_BullManager.UP_Bullet();
        Assert.True(game.Until(() => game.Find("ShotGroup1(Clone)") != null));
        GameObject group = game.Find("ShotGroup1(Clone)");
        game.Frames(1);
        // Assert.False on the GameObject uses Unity's bool conversion, which is false once the
        // object is destroyed.
        Assert.False(group);
        Assert.True(game.Find("Shot1").transform.parent == null);
        game.Frames(200);
        // After 200 more frames no object is above Pos_Bull_Distroy, apart from a 0.2 margin.
        // Shots are removed once they pass that height.
        Assert.DoesNotContain(Host.Objects(), o => o.transform.position.y > Lanrefen_CM.Pos_Bull_Distroy + 0.2f);
    }

    [Fact]
    public void Job06_EnemiesFireDiveAndChase()
    {
        // LastLVL 2, so after level 1 the NextLevel button can open level 2. PlayUntil picks the
        // first card of any power-up offer, so the offers do not stop the run.
        using var game = new Play(Play.Save(2, 0));
        game.StartLevel(1);
        Assert.True(game.PlayUntil(() => Shots(3) > 0));
        // HP "20 / 18" means an enemy shot took 2 of the 20 HP.
        Assert.True(game.PlayUntil(() => game.HP == "20 / 18"));
        Assert.True(game.PlayUntil(() => game.Shown("NextLevel")));
        game.Tap("NextLevel");
        game.Tap("StartPlay");
        // The ship is moved off centre before the level 2 checks, so that shots moving by types 5
        // and 1 appear.
        game.Drag(1.8f);
        Assert.True(game.PlayUntil(() => Shots(5) > 0));
        Assert.True(game.PlayUntil(() => Shots(1) == 2));
        // Back at x 0 until the first turn ends. The touch is then held at x 1.8 without a
        // release, so the chaser has a moving target to close in on.
        game.Drag(0);
        Assert.True(game.PlayUntil(() => Lanrefen_WaveManager.Counetr_Turn == 1));
        Host.Press(game.Find("TouchArea"), 0, -1.9f);
        Host.Move(1.8f, -1.9f);
        Assert.True(game.PlayUntil(() => game.Find("Enemy10(Clone)") != null));
        Transform chaser = game.Find("Enemy10(Clone)").transform, ship = game.Find("Ship").transform;
        float distance = Vector3.Distance(chaser.position, ship.position);
        game.Frames(20);
        // Twenty frames later the Enemy10 clone is nearer to the ship than before.
        Assert.True(Vector3.Distance(chaser.position, ship.position) < distance);
        // A dive shows as an Enemy1 or Enemy2 clone more than 0.3 from its parent's position.
        Assert.True(game.PlayUntil(() => Host.Objects().Any(o => (o.name.StartsWith("Enemy1(") || o.name.StartsWith("Enemy2("))
            && Vector3.Distance(o.transform.position, o.transform.parent.position) > 0.3f)));
        Assert.True(game.PlayUntil(() => Shots(2) > 0));
        // The number after the slash is the current HP, so a value below 20 means the ship was hit
        // again.
        Assert.True(game.PlayUntil(() => float.Parse(game.HP.Split('/')[1]) < 20));
    }

    //--- Enemy shots in flight that move by the given type.
    static int Shots(int moveType) => Host.Objects().Count(o => o.GetComponent<Lanrefen_EnemyBull>()?.Type_Move == moveType);

    [Fact]
    public void Job07_KillsDropAndPickupsApply()
    {
        using var game = new Play();
        game.StartLevel(1);
        // The first kill shows an explosion, drops an Orb1 and plays S_Bang.
        Assert.True(game.PlayUntil(() => game.Find("EnemyExplosion(Clone)") != null));
        Assert.NotNull(game.Find("Orb1(Clone)"));
        Assert.Contains("S_Bang", game.Sounds);
        Assert.True(game.PlayUntil(() => Lanrefen_WaveManager.Counetr_Turn == 1));
        Assert.InRange(Lanrefen_WaveManager.Count_LVLUP, 0, Lanrefen_PowerUPManager.S_NumOFDroped);
        game.Drag(1.8f);
        // The test takes a bullet type other than the current one: 3 if the ship fires type 2,
        // otherwise 2. sTypeBull_OBJ is indexed from 0, so it reads type minus 1.
        int type = Lanrefen_BullManager.State_Bull == 2 ? 3 : 2;
        // AtShip places the pickup on the ship, so it is collected within the next frames.
        game.AtShip(Lanrefen_BullManager.sTypeBull_OBJ[type - 1]);
        game.Frames(2);
        Assert.Equal(type, Lanrefen_BullManager.State_Bull);
        int lvl = Lanrefen_BullManager.Bullet_LVL;
        // Picking up the same type again and then a level-up raises Bullet_LVL by 2 in all.
        game.AtShip(Lanrefen_BullManager.sTypeBull_OBJ[type - 1]);
        game.AtShip(Lanrefen_BullManager.sBullet_LVLUP);
        game.Frames(2);
        Assert.Equal(lvl + 2, Lanrefen_BullManager.Bullet_LVL);
        // The complete pickup sets the bullet level to 4 for a limited time. After 600 frames the
        // level is back to what it was before.
        game.AtShip(Lanrefen_BullManager.sB_LVLUP_Complete);
        game.Frames(2);
        Assert.Equal(4, Lanrefen_BullManager.Bullet_LVL);
        game.Frames(600);
        Assert.Equal(lvl + 2, Lanrefen_BullManager.Bullet_LVL);
        // SetDamage(5) takes HP from 20 to 15. The health pickup then restores 3, to 18, and the
        // coin box takes the balance from 0 to 50.
        game.AtShip(Lanrefen_EnemyManager.Get_Fire(0)).GetComponent<Lanrefen_EnemyBull>().SetDamage(5);
        game.Frames(2);
        Assert.Equal("20 / 15", game.HP);
        game.AtShip(Lanrefen_PowerUPManager.S_Health);
        game.AtShip(Lanrefen_PowerUPManager.S_CionBox);
        game.Frames(2);
        Assert.Equal("20 / 18", game.HP);
        Assert.Equal(50, EconomyLoop.Coin);
        Assert.True(game.PlayUntil(() => game.Find("Enemy2(Clone)") != null));
        // A bomb dropped once Enemy2 is on screen clears the wave, so turn 2 comes within 60
        // frames.
        game.AtShip(Lanrefen_PowerUPManager.S_Bomb);
        Assert.True(game.PlayUntil(() => Lanrefen_WaveManager.Counetr_Turn == 2, 60));
    }

    [Fact]
    public void Job08_FullXPBarOffersPowerUps()
    {
        // Seed 2 fixes Host's random draws, so the same power-ups are offered on every run.
        using var game = new Play(seed: 2);
        game.StartLevel(1);
        game.Frames(5);
        string[] filled = { "10 / 1", "10 / 4", "10 / 9" };
        // The three orbs add 1, 3 and 5 XP to a bar of 10, giving the totals 1, 4 and 9.
        for (int orb = 0; orb < 3; orb++)
        {
            game.AtShip(Lanrefen_XPManager.S_XP_OBJ[orb]);
            game.Frames(2);
            Assert.Equal(filled[orb], game.XP);
        }
        // One more XP fills the bar at 10. XPLVL becomes 1, the bar's maximum rises to 20, and
        // time stops while the offer shows.
        game.AtShip(Lanrefen_XPManager.S_XP_OBJ[0]);
        game.Frames(5);
        Assert.Equal(1, Lanrefen_XPManager.XPLVL);
        Assert.Equal(20, Lanrefen_XPManager.XPLVL_Max_amount);
        Assert.Equal(0, Time.timeScale);
        // The second object named "Name" is the second card's title, so the test compares the
        // first two cards' names.
        string[] names = { game.Text("Name"), Host.Objects().Where(o => o.name == "Name").Skip(1).First().GetComponent<TMPro.TextMeshProUGUI>().text };
        Assert.Equal(3, Lanrefen_PowerUPManager.PU_Offer.Distinct().Count());
        Assert.NotEqual(names[0], names[1]);
        GameObject star = game.Find("Card0").GetComponent<Menu_ButtPUOffer>().Stars[0].gameObject;
        // The first card's star blinks: it turns on and off within 30 frames each way.
        Assert.True(game.Until(() => star.activeSelf, 30));
        Assert.True(game.Until(() => !star.activeSelf, 30));
        // The test taps the card that offers power-up 4. Taking it starts time again and sets its
        // level to 0. Two frames later HP reads 30 / 30.
        game.Tap("Card" + System.Array.IndexOf(Lanrefen_PowerUPManager.PU_Offer, 4));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Lanrefen_PowerUPManager.LVL_PowerUP[4]);
        game.Frames(2);
        Assert.Equal("30 / 30", game.HP);
    }

    [Fact]
    public void Job09_PauseStopsTimeAndResumeGoesOn()
    {
        using var game = new Play();
        game.StartLevel(1);
        game.Frames(100);
        // Three frames after the tap the pause menu is up. With timeScale 0 a shot in flight does
        // not move over ten frames.
        game.Tap("Pause");
        game.Frames(3);
        Assert.True(game.Shown("Resume"));
        Assert.Equal(0, Time.timeScale);
        Transform shot = game.Find("Shot1(Clone)").transform;
        float y = shot.position.y;
        game.Frames(10);
        Assert.Equal(y, shot.position.y);
        // Resuming sets timeScale back to 1 and closes the menu. Two frames later the same shot
        // has moved up.
        game.Tap("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.Shown("Resume"));
        game.Frames(2);
        Assert.True(shot.position.y > y);
    }

    [Fact]
    public void Job10_LoseOffersAContinueByCoinsOrAd()
    {
        // 1000 coins, enough to pay once for a continue by coins.
        using var game = new Play(Play.Save(1, 1000));
        game.StartLevel(1);
        game.Drag(1.8f);
        Assert.True(game.Until(() => game.Find("Enemy1(Clone)") != null));
        Hit(game);
        Assert.True(game.Until(() => game.Shown("ContinueCoin")));
        Assert.False(game.Shown("Ship"));
        game.Frames(10);
        // After ten frames the continue countdown reads 5.
        Assert.Equal("5", game.Text("ContinueTimer"));
        // Continuing by coins costs 800, taking the balance from 1000 to 200. The ship comes back
        // with a shield, and a hit while shielded leaves HP at 20/20.
        game.Tap("ContinueCoin");
        Assert.Equal(200, EconomyLoop.Coin);
        Assert.True(game.Until(() => game.Shown("Shield")));
        Assert.True(game.Shown("Ship"));
        Hit(game);
        Assert.Equal("20/20", game.HP);
        game.Drag(1.8f);
        game.Frames(60);
        // The ship has died once already, so the second death offers only an ad. That offer comes
        // after the explosion, not at once.
        Hit(game);
        Assert.True(game.Shown("ShipExplosion"));
        Assert.False(game.Shown("ContinueAd"));
        Assert.True(game.Until(() => game.Shown("ContinueAd")));
        // The ad continue adds 200, from 200 to 400.
        game.Tap("ContinueAd");
        Assert.Equal(400, EconomyLoop.Coin);
        Assert.True(game.Until(() => game.Shown("Ship")));
        game.Drag(1.8f);
        game.Frames(60);
        // After a third death there is no further continue, and the lose menu shows level 1 and
        // the 400 coins. Two frames later no enemy or player bullet is left.
        Hit(game);
        Assert.True(game.Until(() => game.Shown("LoseBalance"), 400));
        Assert.Equal("1", game.Text("LoseLevel"));
        Assert.Equal("400", game.Text("LoseBalance"));
        game.Frames(2);
        Assert.DoesNotContain(Host.Objects(), o => o.GetComponent<Lanrefen_EnemyProperties>() || o.GetComponent<Lanrefen_Bullet>());
    }

    //--- An enemy shot that takes all the ship's HP.
    static void Hit(Play game)
    {
        // SetDamage(100) is more than the 20 HP the bars show in these tests, and three frames let
        // the shot reach the ship.
        game.AtShip(Lanrefen_EnemyManager.Get_Fire(0)).GetComponent<Lanrefen_EnemyBull>().SetDamage(100);
        game.Frames(3);
    }

    [Fact]
    public void Job11_AfterALevelRetryNextOrExit()
    {
        using var game = new Play();
        game.StartLevel(1);
        Assert.True(game.Until(() => game.Shown("WinRetry")));
        // Retry opens the start menu of the same level, whose title ends in the level number.
        game.Tap("WinRetry");
        Assert.EndsWith(" 1", game.Text("StartTitle"));
        game.Tap("StartPlay");
        Assert.True(game.PlayUntil(() => game.Shown("NextLevel")));
        // Winning level 1 a second time leaves LastLVL at 2.
        Assert.Equal(2, Lanrefen_LVLManager.LastLVL);
        game.Tap("NextLevel");
        Assert.EndsWith(" 2", game.Text("StartTitle"));
        // Back from the start menu goes to the level list, menu state 0.
        game.Tap("StartBack");
        Assert.True(game.Shown("Level2"));
        Assert.Equal(0, Menu_Manager.F_MenuState);
    }

    [Fact]
    public void Job12_ShopBuysNothingAndItsAdPays()
    {
        using var game = new Play(Play.Save(1, 100));
        game.Tap("ShopButton");
        Assert.True(game.Shown("ShopProduct1"));
        Assert.False(game.Shown("PlayButton"));
        game.Tap("ShopProduct1");
        Assert.Contains("InAppStore2: product 1 was not bought", game.Out.ToString());
        Assert.Contains("Firebase event: Shop_trybuy1", game.Out.ToString());
        Assert.Equal(100, EconomyLoop.Coin);
        // The shop's ad adds 200 coins and writes the save at once, so the file is read without
        // running a frame.
        game.Tap("ShopAd");
        Assert.Equal(300, EconomyLoop.Coin);
        Assert.Contains("\"Coin\":300", File.ReadAllText(game.SavePath));
        game.Tap("ShopClose");
        Assert.True(game.Shown("PlayButton"));
    }

    [Fact]
    public void Job13_FreeCoinsPayAfterAnAd()
    {
        using var game = new Play(Play.Save(1, 100));
        // The free coins button pays 200 after its ad and saves at once, as the shop's ad does.
        game.Tap("FreeCoinButton");
        Assert.Equal(300, EconomyLoop.Coin);
        Assert.Contains("\"Coin\":300", File.ReadAllText(game.SavePath));
    }

    [Fact]
    public void Job14_SoundOffIsSavedAndReadBack()
    {
        string save;
        using (var game = new Play(Play.Save(1, 0)))
        {
            // The sound button's own click is still in the sounds line, and the music stops.
            game.Tap("SoundButton");
            Assert.False(game.Playing("S_Menu"));
            Assert.Equal("sound_off", game.Sprite("SoundButton"));
            Assert.Contains("S_Button", game.Sounds);
            game.Tap("PlayButton");
            // With sound off, the tap on PlayButton starts no sound, so the sounds line is empty.
            Assert.Equal(14, Manager_Sound.Code);
            Assert.Equal("sounds: ", game.Sounds);
            save = File.ReadAllText(game.SavePath);
            Assert.Contains("\"F_Sounds\":false", save);
        }
        // A new start with the saved F_Sounds false keeps the music off. Turning sound on again
        // starts the music and shows the on sprite.
        using (var game = new Play(save))
        {
            game.Frames(1);
            Assert.False(game.Playing("S_Menu"));
            Assert.Equal("sounds: ", game.Sounds);
            game.Tap("SoundButton");
            Assert.True(game.Playing("S_Menu"));
            Assert.Equal("sound_on", game.Sprite("SoundButton"));
        }
    }

    [Fact]
    public void Job15_SaveHoldsProgressAndIsReadAtTheMenu()
    {
        // Loading happens while the Play is built, so LastLVL, Coin and Count_PUP already hold the
        // save's values.
        using var game = new Play(Play.Save(4, 900, pup: "2,1,0,0,0,0"));
        Assert.Equal(4, Lanrefen_LVLManager.LastLVL);
        Assert.Equal(900, EconomyLoop.Coin);
        Assert.Equal(new[] { 2, 1, 0, 0, 0, 0 }, Lanrefen_BullManager.Count_PUP);
        // SetFSave asks for a save, which is written on the next frame. The file then matches
        // Save's output exactly, so keys, order and format all agree.
        EconomyLoop.SetCoin(950);
        SaveLoad.SetFSave();
        game.Frames(1);
        Assert.Equal(Play.Save(4, 950, pup: "2,1,0,0,0,0"), File.ReadAllText(game.SavePath));
    }

    [Fact]
    public void Job16_LeaderboardShowsSubmittedScoresInOrder()
    {
        using var game = new Play();
        using (LeaderboardServer.Start("http://localhost:3000/"))
        {
            var board = game.Find("Leaderboard").GetComponent<LeaderboardManager>();
            board.SubmitScore("ana", 120);
            board.SubmitScore("bob", 300);
            game.Frames(3);
            Host.Key(KeyCode.A);
            game.Frames(3);
            string lines = "Username: bob - Score: 300\nUsername: ana - Score: 120\n";
            // Entries come back highest score first, one per line. A second fetch gives the same
            // text, so the list is replaced, not added to.
            Assert.Equal(lines, game.Text("LeaderboardText"));
            Host.Key(KeyCode.A);
            game.Frames(3);
            Assert.Equal(lines, game.Text("LeaderboardText"));
        }
    }

    [Fact]
    public void Job16_LeaderboardWithTheServerDownLogsTheError()
    {
        using var game = new Play();
        // With no server running, the fetch logs the connection error and the leaderboard text
        // stays empty.
        Host.Key(KeyCode.A);
        game.Frames(3);
        Assert.Contains("Error: Cannot connect to destination host", game.Err.ToString());
        Assert.Equal("", game.Text("LeaderboardText"));
    }

    [Fact]
    public void Job17_EditorPlayTestStartsLevelOneWithoutDamage()
    {
        // In the editor play-test, level 1 is put in the scene directly, with no main menu. A full
        // hit does not lower HP or remove the ship.
        using var game = new Play(editor: true);
        Assert.NotNull(game.Find("LVL1(Clone)"));
        Assert.False(game.Shown("PlayButton"));
        game.Frames(5);
        Assert.True(game.Shown("LevelText"));
        Assert.True(game.Until(() => game.Find("Enemy1(Clone)") != null));
        Hit(game);
        Assert.Equal("20/20", game.HP);
        Assert.True(game.Shown("Ship"));
    }

    [Fact]
    public void Job18_AdClickRaisesONClick()
    {
        using var game = new Play();
        int clicks = 0;
        // The test adds a handler to ONClick, and one tap raises the event once.
        game.Find("AdBanner").GetComponent<ClickHandler>().ONClick += () => clicks++;
        game.Tap("AdBanner");
        Assert.Equal(1, clicks);
    }
}
