// The host's part of the game, in place of the Unity scene: it makes the objects, puts the scripts
// on them and fills their inspector fields with plain values. The art is blank named sprites.
using TapsellPlusSDK;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

/// <summary>
/// Builds the whole game scene in code. Build makes one object per manager script, then the ship,
/// its power-ups, the gameplay layer and the HUD, and fills each script's public fields with fixed
/// values and with sprites and clips from Host. Helpers below build the reusable objects (enemies,
/// shots, pickups, waves and levels), and most of them pass their object through Host.Prefab before
/// Build stores it. Obj, Add, Look, Ui, Mesh and Clip are the small building steps the other
/// helpers compose. Levels and Menus run last, once the managers they fill exist.
/// </summary>
public static class GameScene
{
    //--- Everything is made in the order the scripts rely on: Manager_Sound before the level
    //--- manager (its menu music), the level manager before Lanrefen_CM and the ship (F_Editor),
    //--- the HP and XP bars before the ship.
    public static void Build(bool editor)
    {
        // Each manager gets its own object named after it, and the returned components are kept in
        // locals so later steps can fill their fields.
        var sound = Add<Manager_Sound>(Obj("Manager_Sound"));
        var lvlManager = Add<Lanrefen_LVLManager>(Obj("LVLManager"));
        Add<Lanrefen_CM>(Obj("CM"));
        var menu = Add<Menu_Manager>(Obj("Menu_Manager"));
        Add<SaveLoad>(Obj("SaveLoad"));
        var bullets = Add<Lanrefen_BullManager>(Obj("BullManager"));
        var enemies = Add<Lanrefen_EnemyManager>(Obj("EnemyManager"));
        var powerUps = Add<Lanrefen_PowerUPManager>(Obj("PowerUPManager"));
        var xp = Add<Lanrefen_XPManager>(Obj("XPManager"));
        // MTapsell2 and Manager_Advertise share one Ads object, and the same MTapsell2 is also
        // handed to Menus for the free-coin and continue-by-ad buttons.
        var ads = Obj("Ads");
        var tapsell = Add<MTapsell2>(ads);
        Add<Manager_Advertise>(ads).Tapsel = tapsell;
        // The leaderboard object sits at (3, 3) with its text as a child at its origin; Program's
        // submit command finds this object by the name Leaderboard.
        var board = Obj("Leaderboard", null, 3, 3);
        Add<LeaderboardManager>(board).leaderboardText = Ui("LeaderboardText", board, 0, 0);

        // Each name must match a public field of Manager_Sound, because GetField returns null for
        // any other name and SetValue then throws. Every field gets its own AudioSource on a child
        // of the sound object, named after the field.
        foreach (var name in new[] { "S_Bomb", "S_ExplosionMissiles", "S_Missiles", "S_BrustChest", "S_DistructionBlade", "S_Tunder",
            "S_GivenHeal", "S_Menu", "S_Gameplay", "S_Shoot1", "S_Shoot2", "S_Shoot3", "S_Bang", "S_Button" })
            typeof(Manager_Sound).GetField(name).SetValue(sound, Add<AudioSource>(Obj(name, sound.gameObject)));
        // Only these two of the fourteen sources are set to loop.
        sound.S_Menu.loop = sound.S_Gameplay.loop = true;

        //---Ship, under the object the level manager switches on and off
        var playerRoot = Obj("Player");
        // Both bars are children of Player, so their positions are relative to it and they are
        // switched on and off with it.
        var hp = Bar("HPBar", playerRoot, -1.5f, -4.2f);
        var xpBar = Bar("XPBar", playerRoot, 1.5f, -4.2f);
        // Ship starts at the same local point as StartPos below, (0, -1.5) under Player.
        var ship = Obj("Ship", playerRoot, 0, -1.5f);
        ship.tag = "Player";
        ship.transform.localScale = new Vector3(0.6f, 0.6f, 1);
        Look(ship, "ship");
        // The CharacterController stays in a local because Lanrefen_Move on the touch area is
        // given it as its character.
        var controller = Add<CharacterController>(ship);
        var player = Add<Lanrefen_Player>(ship);
        player.Max_HP = 20;
        player.Time_Shoot = 0.25f;
        player.HP_slider = hp;
        player.XP_slider = xp;
        player.Bullet_Pos = Obj("Muzzle", ship, 0, 0.8f).transform;
        player.Player_Pos_First = Obj("StartPos", playerRoot, 0, -1.5f).transform;
        player.Anim_Player_Shoot = Clip(Add<Animation>(ship), "@Anim_Shooter", 0.2f);
        player.Anim_Shoot = Clip(Add<Animation>(Obj("ShootFx", ship)), "@Anim_Lanrefen_Shoot", 0.2f);
        player.Anim_Armor = Clip(Add<Animation>(Obj("ArmorFx", ship)), "@Anim_RoyinTan", 0.5f);
        // HealFx and Shield start inactive, unlike ShootFx and ArmorFx, and Shield gets an
        // Animation with no clip registered.
        player.Anim_Heal = Clip(Add<Animation>(Obj("HealFx", ship, 0, 0, false)), "@Anim_Heal", 0.5f);
        player.Anim_Protected = Add<Animation>(Look(Obj("Shield", ship, 0, 0, false), "shield"));
        // The ship's explosion is a root object, not under Player, and starts inactive; it has
        // F_ImPlayer set, unlike the enemy explosion made in Effect.
        var explosion = Obj("ShipExplosion", null, 0, 0, false);
        Look(explosion, "explosion");
        var effect = Add<Lanrefen_EffectDestroy>(explosion);
        effect.F_ImPlayer = true;
        effect.Anim = Clip(Add<Animation>(explosion), "@Anim_Explosion", 1);
        player.EffectAnim = explosion;

        //---The six in-run power-ups, switched on when picked
        var blades = Add<Lanrefen_PUDestuctionBlades>(Obj("Blades", ship, 0, 0, false));
        blades.speed = 180;
        blades.LVL_Blades = new GameObject[5];
        // Five blade sets, each a child of Blades: set s holds 2 + s / 2 blades with integer
        // division, so the sets hold 2, 2, 3, 3 and 4 blades.
        for (int set = 0; set < 5; set++)
        {
            var bladeSet = blades.LVL_Blades[set] = Obj("BladeSet" + (set + 1), blades.gameObject);
            int count = 2 + set / 2;
            for (int i = 0; i < count; i++)
            {
                // Blades are spaced evenly on a circle of radius 2.2, with 6.2832 close to two pi.
                // With count 3, the angles 0, about 2.09 and about 4.19 radians give (2.2, 0),
                // (-1.1, 1.91) and (-1.1, -1.91).
                float a = 6.2832f * i / count;
                var blade = Obj("Blade", bladeSet, 2.2f * (float)System.Math.Cos(a), 2.2f * (float)System.Math.Sin(a));
                Look(blade, "blade");
                Add<BoxCollider>(blade).size = new Vector3(0.6f, 0.6f, 1);
                // Each blade has its own collider and script, and the script is given an
                // AudioSource on the same blade.
                Add<Lanrefen_PUDB_Blade>(blade).Sound_Destruction = Add<AudioSource>(blade);
            }
        }
        var laser = Obj("LaserTrap", ship, 0, 0, false);
        Look(laser, "laser");
        Add<BoxCollider>(laser);
        // The laser trap's script is given the transform of its own object.
        Add<Lanrefen_PULaserTrap>(laser).LasetTrap = laser.transform;
        var missiles = Add<Lanrefen_PUMissiles>(Obj("Missiles", ship, 0, 0, false));
        missiles.Missiles = Missile();
        // The missile blast effect is an inactive MissileFxAnim under a separate root MissileFx,
        // not a child of the ship.
        missiles.Efect_Bomb = Clip(Add<Animation>(Look(Obj("MissileFxAnim", Obj("MissileFx"), 0, 0, false), "blast")), "@Anim_Power_Missiles_Explotion", 0.5f);
        var thunder = Add<Lanrefen_PUThunder>(Obj("Thunder", ship, 0, 0, false));
        // Five entries, from 3 down to 1; CooldownTunder on the power-up manager below holds the
        // same numbers as floats.
        thunder.Time_Shoot = new[] { 3, 3, 2, 2, 1 };
        thunder.Tunder = Strike();
        thunder.Efect_Tunder = Clip(Add<Animation>(Look(Obj("ThunderFxAnim", Obj("ThunderFx"), 0, 0, false), "lightning")), "@Anim_Act_Parsimorgh", 0.5f);
        // MaxHP and Armor have no children, and only their GameObjects are kept, for
        // PowerUP_GameObj.
        var maxHP = Add<Lanrefen_PUMaxHP>(Obj("MaxHP", ship, 0, 0, false)).gameObject;
        var armor = Add<Lanrefen_PUArmor>(Obj("Armor", ship, 0, 0, false)).gameObject;

        //---Gameplay layer: background, touch area, pause
        var back = Obj("Back");
        // The backdrop uses the same Lanrefen_OBJMove script as the drops and the chest, here with
        // F_BackGround set.
        var backdrop = Add<Lanrefen_OBJMove>(Look(Obj("Backdrop", back), "space"));
        backdrop.F_BackGround = true;
        backdrop.SpeedMove = 0.2f;
        var touch = Obj("TouchArea", back);
        var move = Add<Lanrefen_Move>(touch);
        move.character = controller;
        // PointLD at (-2, -3.5) and PointRU at (2, 1) are opposite corners of a box that contains
        // the ship's start point (0, -1.5).
        move.Point_LD = Obj("PointLD", touch, -2, -3.5f).transform;
        move.Point_RU = Obj("PointRU", touch, 2, 1).transform;
        move.PUP_Bomb = Look(Obj("BombSign", touch, 1.8f, -3.8f, false), "bomb_hold");
        // SP_Bomb holds two sprites, and index 0 is the same bomb_hold that BombSign starts with.
        move.SP_Bomb = new[] { Host.Sprite("bomb_hold"), Host.Sprite("bomb_ready") };
        Button<Menu_ButtPause>("Pause", back, 2, 4.2f);

        //---Gameplay texts
        var hud = Obj("HUD");
        // The level, wave and kill texts start hidden, and the bullet text starts shown; the first
        // two are TextMeshProUGUI and the last two TextMesh.
        menu.text_LVL = Ui("LevelText", hud, -2, 4.5f, false);
        menu.text_Wave = Ui("WaveText", hud, 0, 4.5f, false);
        menu.text_WaveDEstroy = Mesh("KillText", hud, 2, 4.5f, false);
        menu.text_NumBull = Mesh("BulletText", hud, -2, -4.5f);
        var banner = Obj("NextWaveBanner", hud, 0, 3.5f);
        lvlManager.Anim_NextWave = Clip(Add<Animation>(banner), "@anim_EffectNextWave", 1);
        lvlManager.Text_NextWave = Ui("NextWaveText", banner, 0, 0);

        //---Managers' fields
        lvlManager.F_EditorPlayTest = editor;
        lvlManager.player = playerRoot;
        lvlManager.Back = back;
        lvlManager.Instans_Pos = Obj("LevelPos").transform;

        // Each of the three bullet types gets five prefabs from Shots, one for each shot count
        // from 1 to 5.
        bullets.prefBullet1 = Shots(1);
        bullets.prefBullet2 = Shots(2);
        bullets.prefBullet3 = Shots(3);
        bullets.TypeBull_OBJ = new[] { Drop("Bullet1Drop", "bullet1"), Drop("Bullet2Drop", "bullet2"), Drop("Bullet3Drop", "bullet3") };
        bullets.Bullet_LVLUP = Drop("LevelUpDrop", "PowerUP_Bullet");
        bullets.B_LVLUP_Complete = Drop("CompleteDrop", "PowerUP_Complete");
        bullets.Anim_PUP_Bomb = Clip(Add<Animation>(Look(Obj("BombBlast", null, 0, 0, false), "bomb_blast")), "@Anim_Power_Rocket_Explotion", 1);

        // One explosion prefab serves as both Enemy_Death and Effect_Destroy.
        enemies.Enemy_Death = enemies.Effect_Destroy = Effect();
        enemies.Enemy1_Health = new[] { 30, 40, 50, 60, 70 };
        enemies.Enemy2_Health = new[] { 30, 40, 50, 60, 70 };
        enemies.Enemy3_Health = new[] { 45, 60, 75, 90, 105 };
        // The array is built inside the loop, so each of the five fields gets its own 14-entry
        // array, 30 to 160 in steps of 10, rather than one shared array.
        foreach (var name in new[] { "Enemy4_Health", "Enemy5_Health", "Enemy6_Health", "Enemy10_Health", "Enemy16_Health" })
            typeof(Lanrefen_EnemyManager).GetField(name).SetValue(enemies, new[] { 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160 });
        enemies.FirstDamage_Enemy1 = enemies.FirstDamage_Enemy2 = enemies.FirstDamage_Enemy3 = enemies.FirstDamage_Enemy4 = 1;
        enemies.FirstDamage_Enemy5 = enemies.FirstDamage_Enemy6 = enemies.FirstDamage_Enemy10 = 1;
        enemies.IncDamage_Enemy1 = enemies.IncDamage_Enemy2 = enemies.IncDamage_Enemy3 = enemies.IncDamage_Enemy4 = 1;
        enemies.IncDamage_Enemy5 = enemies.IncDamage_Enemy6 = enemies.IncDamage_Enemy10 = 1;
        // Enemy shot i gets move type shotMoves[i], so shots 0 to 5 get the types 1, 2, 3, 1, 2
        // and 5.
        int[] shotMoves = { 1, 2, 3, 1, 2, 5 };
        enemies.Pref_Fire = new GameObject[6];
        for (int i = 0; i < 6; i++) enemies.Pref_Fire[i] = EnemyShot(i, shotMoves[i]);
        // Twelve enemy prefabs in a fixed order. Each name's lowercase form is also its sprite
        // name, type 1 has two skins, and five skins share type 16.
        enemies.OBJEnemy = new[] { Enemy("Enemy1", 1), Enemy("Enemy1Skin2", 1), Enemy("Enemy2", 2), Enemy("Enemy3", 3), Enemy("Enemy4", 4),
            Enemy("Enemy6", 6), Enemy("Enemy10", 10), Enemy("Enemy16Skin1", 16), Enemy("Enemy16Skin2", 16), Enemy("Enemy16Skin3", 16),
            Enemy("Enemy16Skin4", 16), Enemy("Enemy16Skin5", 16) };

        // The six power-up objects made above, in the order blades, laser trap, missiles, thunder,
        // max HP and armor.
        powerUps.PowerUP_GameObj = new[] { blades.gameObject, laser, missiles.gameObject, thunder.gameObject, maxHP, armor };
        // Every power-up table from here to INC_Armor has five entries.
        powerUps.DamageMissiles = new[] { 50, 60, 70, 80, 100 };
        powerUps.CooldownMissiles = new[] { 3f, 3f, 2.5f, 2.5f, 2f };
        powerUps.RadiusMissiles = new[] { 1f, 1.2f, 1.4f, 1.6f, 2f };
        powerUps.DamageTunder = new[] { 100, 120, 140, 160, 200 };
        powerUps.CooldownTunder = new[] { 3f, 3f, 2f, 2f, 1f };
        powerUps.RadiusTunder = new[] { 1f, 1.2f, 1.4f, 1.6f, 2f };
        powerUps.DamageLaserTrap = new[] { 6, 8, 10, 12, 15 };
        powerUps.CooldownLaserTrap = new[] { 1f, 1f, 1f, 1f, 1f };
        powerUps.RadiusLaserTrap = new[] { 1.5f, 1.8f, 2.1f, 2.4f, 2.8f };
        powerUps.DamageDestructionBlade = new[] { 6, 6, 6, 6, 6 };
        powerUps.CooldownDestructionBlade = new[] { 1f, 1f, 1f, 1f, 1f };
        powerUps.RadiusDestructionBlade = new[] { 1f, 1f, 1f, 1f, 1f };
        powerUps.INC_HP_MAx = new[] { 1.5f, 2f, 2.5f, 3f, 3.5f };
        powerUps.INC_Armor = new[] { 0.95f, 0.9f, 0.85f, 0.8f, 0.75f };
        powerUps.percentOFChangBull = 30;
        powerUps.PercentOFLVLUPBull = 60;
        powerUps.PercentOFCChest = 100;
        // The chest prefab comes from Chest, and its percentages and its health, bomb and coin-box
        // drops follow.
        powerUps.Chest = Chest();
        powerUps.Chest_PercentHealth = 40;
        powerUps.Chest_PercentBomb = 70;
        powerUps.Chest_PercentCoin = 100;
        powerUps.Health = Drop("HealthDrop", "Health");
        powerUps.Bomb = Drop("BombDrop", "Bomb");
        powerUps.CionBox = Drop("CoinBox", "BoxCoin");
        powerUps.HealthINC_Chest = 3;
        powerUps.CoinINC_Chest = 50;

        // The XP manager gets the XP bar made under Player; XP_OBJ holds three orbs with Type_XP
        // 1, 2 and 3, alongside the collectable amounts 1, 3 and 5.
        xp.XP_Slider = xpBar;
        xp.XP_Collectable_amount = new[] { 1, 3, 5 };
        xp.XP_MoveSpeed = new[] { 1f, 1f, 1f };
        xp.First_MaxXPLvl = 10;
        xp.XP_OBJ = new[] { Orb(1), Orb(2), Orb(3) };

        // Levels and Menus come last because they fill the level manager, the menu manager, the XP
        // manager and the Tapsell component made above.
        Levels(lvlManager);
        Menus(menu, xp, tapsell, editor);
    }

    /// <summary>
    /// Fills Menu_Manager. Every panel made through Panel starts inactive, while Menu_Main is made
    /// directly and starts active only when the editor flag is off.
    /// </summary>
    static void Menus(Menu_Manager menu, Lanrefen_XPManager xp, MTapsell2 tapsell, bool editor)
    {
        menu.menu_Slider = xp;
        menu.Butt_On = Host.Sprite("level_passed");
        menu.Butt_Off = Host.Sprite("level_locked");
        menu.Butt_hint = Host.Sprite("level_current");

        var main = menu.Menu_Main = Obj("Menu_Main", null, 0, 0, !editor);
        Look(main, "main_menu");
        Button<Menu_ButtGoLVLMenu>("PlayButton", main, 0, 0);
        Button<Menu_ButtShop>("ShopButton", main, 0, -1.2f);
        Button<Menu_ButtFreeCoin>("FreeCoinButton", main, 0, -2.4f).Tapsell = tapsell;
        var soundButton = Button<Menu_ButtOFFSound>("SoundButton", main, 1.8f, 4);
        // The sound button starts showing sound_on, and the chained assignment puts that same
        // sprite both in TextureON and on its renderer.
        soundButton.TextureON = soundButton.GetComponent<SpriteRenderer>().sprite = Host.Sprite("sound_on");
        soundButton.TextureOFF = Host.Sprite("sound_off");
        soundButton.MySprite = soundButton.GetComponent<SpriteRenderer>();
        var click = Look(Obj("AdBanner", main, 0, -4), "ad_banner");
        // A click on the banner only prints a line to the console.
        Add<ClickHandler>(click.gameObject).ONClick += () => System.Console.WriteLine("AdBanner: ONClick");
        var notice = Obj("Notice", null, 0, 2.5f);
        Add<Menu_InvisePanel>(notice);
        Ui("NoticeText", notice, 0, 0).text = "Notice";

        var levels = menu.Menu_LVL = Panel("Menu_LVL");
        menu.Scroll_LVL = Add<ScrollRect>(levels);
        // Three level buttons at x = -1, 0 and 1, one per level built in Levels; each has a Star
        // image under a StarHolder.
        for (int n = 1; n <= 3; n++)
        {
            var b = Add<Menu_ButtLvl>(Obj("Level" + n, levels, n - 2, 1));
            b.Num_LVL = n;
            b.Butt_Texture = Add<Image>(b.gameObject);
            b.Star = Add<Image>(Obj("Star", Obj("StarHolder", b.gameObject, 0, -0.4f)));
            b.Star.sprite = Host.Sprite("star");
        }

        var start = menu.Menu_StartLVL = Panel("Menu_StartLVL");
        menu.Text_NumLvl = Ui("StartTitle", start, 0, 3);
        menu.B_StarLVL = new Menu_ButtSelect_PUP[4];
        // Four power-up buttons at x = code * 1.2 - 1.8, so -1.8, -0.6, 0.6 and 1.8. Sprite names
        // come from the code, so code 2 uses pup2 and pup2_selected, and each button costs 500.
        for (int code = 0; code < 4; code++)
        {
            var b = menu.B_StarLVL[code] = Add<Menu_ButtSelect_PUP>(Obj("PUP" + code, start, code * 1.2f - 1.8f, 1));
            b.Code_PUP = code;
            b.Cost = 500;
            b.Render_Item = Add<Image>(b.gameObject);
            b.Text_Count = Mesh("Count", b.gameObject, 0, -0.5f);
            b.SP_Lock = Host.Sprite("pup_locked");
            b.SP_Selected = Host.Sprite("pup" + code + "_selected");
            b.SP_NotSelected = Host.Sprite("pup" + code);
        }
        // The same Menu_ButtNextLVL script appears twice: MyCode is 1 here on the start panel and
        // 0 on the win panel.
        Button<Menu_ButtNextLVL>("StartPlay", start, 0, -1).MyCode = 1;
        Button<Menu_ButtExit>("StartBack", start, 0, -2.5f);

        var sure = menu.Menu_SurePUP = Panel("Menu_SurePUP");
        menu.Render_PUP = Look(Obj("BuyIcon", sure, 0, 1), "pup");
        // SP_PUP repeats the four unselected sprites of the start-panel buttons, in code order.
        menu.SP_PUP = new[] { Host.Sprite("pup0"), Host.Sprite("pup1"), Host.Sprite("pup2"), Host.Sprite("pup3") };
        Button<Menu_ButtBuy_PUP>("BuyButton", sure, 0, -1);
        Button<Menu_Butt_Retry>("BuyBack", sure, 0, -2.5f);

        var win = menu.Menu_NextLVL = Panel("Menu_NextLVL");
        menu.TextWin_LVL = Ui("WinLevel", win, 0, 2);
        menu.TextWin_PlusCoin = Ui("WinCoins", win, 0, 1);
        menu.TextWin_Coin = Ui("WinBalance", win, 0, 0);
        Button<Menu_ButtNextLVL>("NextLevel", win, 0, -1).MyCode = 0;
        // Retry appears on three panels, and Code_Retry is set, to 1, only on the win panel;
        // BuyBack and LoseRetry leave it unset.
        Button<Menu_Butt_Retry>("WinRetry", win, -1.2f, -2).Code_Retry = 1;
        Button<Menu_ButtGoLVLMenu>("WinExit", win, 1.2f, -2);

        var pause = menu.Menu_Pause = Panel("Menu_Pause");
        Button<Menu_ButtUnPause>("Resume", pause, 0, 0);
        Button<Menu_ButtExit>("PauseExit", pause, 0, -1.2f);

        var offer = menu.Menu_PContuie = Panel("Menu_PContuie");
        menu.Timer_Menu_Preff = Ui("ContinueTimer", offer, 0, 2);
        // The coin and ad continue buttons share one script: F_ContinueCoin is set on the coin
        // button and Tapsell on the ad button.
        Button<Menu_ButtContinue>("ContinueCoin", offer, -1, 0).F_ContinueCoin = true;
        Button<Menu_ButtContinue>("ContinueAd", offer, 1, 0).Tapsell = tapsell;
        Button<Menu_ButtExitPrefContinue>("ContinueExit", offer, 0, -1.5f);

        var lose = menu.Menu_Lose = Panel("Menu_Lose");
        menu.TextLose_LVL = Ui("LoseLevel", lose, 0, 2);
        menu.TextLose_Time = Ui("LoseTime", lose, 0, 1);
        menu.TextLose_Coin = Ui("LoseBalance", lose, 0, 0);
        Button<Menu_Butt_Retry>("LoseRetry", lose, -1.2f, -2);
        Button<Menu_ButtExit>("LoseExit", lose, 1.2f, -2);

        var shop = menu.Menu_Shop = Panel("Menu_Shop");
        // ShopClose reuses Menu_ButtShop with Code 1, while the main menu's ShopButton leaves Code
        // unset.
        Button<Menu_ButtShop>("ShopClose", shop, 1.8f, 4).Code = 1;
        var product = Button<B_Shop>("ShopProduct1", shop, 0, 1);
        product.Code_Purchase = 1;
        // Only ShopProduct1 gets a purchase code and an InAppStore2; ShopAd gets neither.
        product.Component_InApp = Add<InAppStore2>(product.gameObject);
        Button<B_Shop>("ShopAd", shop, 0, -1);

        var cards = menu.Menu_PUReffer = Panel("Menu_PUReffer");
        var icons = new Sprite[6];
        // The icons array is one instance handed to all three cards. Card n sits at x = n * 1.6 -
        // 1.6, so the cards are at -1.6, 0 and 1.6.
        for (int i = 0; i < 6; i++) icons[i] = Host.Sprite("power_up" + i);
        for (int n = 0; n < 3; n++)
        {
            var card = Button<Menu_ButtPUOffer>("Card" + n, cards, n * 1.6f - 1.6f, 0);
            card.MyNumber = n;
            card.ButtenPU = icons;
            card.MySprite = card.GetComponent<SpriteRenderer>();
            card.UIPU_Name = Ui("Name", card.gameObject, 0, 1);
            card.UIPU_Text = Ui("Text", card.gameObject, 0, -1);
            card.Stars = new SpriteRenderer[5];
            // Five stars per card, at x = -0.5 to 0.5 in steps of 0.25.
            for (int s = 0; s < 5; s++) card.Stars[s] = Look(Obj("Star" + s, card.gameObject, s * 0.25f - 0.5f, -0.6f), "star");
        }
    }

    //---Levels: per wave (code, skin, x, y, move type) markers; a boss marker is code -1.
    static void Levels(Lanrefen_LVLManager lvlManager)
    {
        // Level takes the number, the enemy counts, the attack delays and the waves, and the two
        // arrays have one entry per wave. Levels 1 and 3 pass -1 delays, level 2 passes 2 and 1,
        // and level 2's first wave ends with a boss marker.
        var lvl1 = Level(1, new[] { 3, 3 }, new[] { -1, -1 },
            Wave(M(1, 1, 0, 0.5f), M(1, 1, 0.3f, 1.3f), M(1, 1, -0.3f, 2.1f)),
            Wave(M(1, 2, 0, 0.5f), M(2, 1, 0.3f, 1.3f), M(3, 1, -0.3f, 2.1f)));
        Level(2, new[] { 3, 3 }, new[] { 2, 1 },
            Wave(M(4, 1, 0, 0.5f), M(5, 1, 0.3f, 1.3f), M(6, 1, -0.3f, 2.1f), M(-1, 1, 0, 3)),
            Wave(M(1, 1, 0, 0.5f), M(2, 1, 0.3f, 1.3f), M(10, 1, -1.5f, 2)));
        Level(3, new[] { 5 }, new[] { -1 },
            Wave(M(16, 1, 0, 2), M(16, 2, -0.5f, 2.5f, 2), M(16, 3, 0.5f, 2.5f, 3), M(16, 4, -0.2f, 3), M(16, 5, 0.2f, 3.5f)));
        // Pref_LVL gets the object Level returns, and every level, this one included, is also
        // registered as LVL/LVL1, LVL/LVL2 or LVL/LVL3.
        lvlManager.Pref_LVL = lvl1;
    }

    /// <summary>
    /// Makes one enemy marker as a root object at (x, y), which Wave later reparents. Enemy_LVL is
    /// always 1, and only code -1 sets F_NotInitiate.
    /// </summary>
    static Lanrefen_CreateEnemy M(int code, int skin, float x, float y, int moveType = 1)
    {
        var marker = Add<Lanrefen_CreateEnemy>(Obj("Marker", null, x, y));
        marker.Enemy_code = code;
        marker.Enemy_SkinCode = skin;
        marker.Enemy_LVL = 1;
        marker.Enemy_TypeMove = moveType;
        marker.F_NotInitiate = code == -1;
        return marker;
    }

    /// <summary>
    /// Moves the given markers under a new Wave object that carries its end animation, then passes
    /// the wave through Host.Prefab. The markers already exist because they are this call's
    /// arguments.
    /// </summary>
    static GameObject Wave(params Lanrefen_CreateEnemy[] markers)
    {
        var wave = Obj("Wave");
        var end = Add<Lanrefen_WaveEndAnim>(wave);
        end.NameAnim = "@Anim_Wave";
        end.WaveAnim = Clip(Add<Animation>(wave), end.NameAnim, 1);
        foreach (var m in markers) m.transform.parent = wave.transform;
        return Host.Prefab(wave);
    }

    /// <summary>
    /// Builds a level object whose Lanrefen_WaveManager uses the level's own transform as
    /// Instans_Pos. The enemy counts and delays are stored as given, and the fire, move and
    /// level-up tables get one entry per wave set to 1, 1 and 50, so a two-wave level gets [1, 1],
    /// [1, 1] and [50, 50].
    /// </summary>
    static GameObject Level(int num, int[] enemies, int[] attackDelays, params GameObject[] waves)
    {
        var level = Obj("LVL" + num);
        var manager = Add<Lanrefen_WaveManager>(level);
        manager.Num_LVL = num;
        manager.Pref_Wave = waves;
        manager.Instans_Pos = level.transform;
        manager.num_Enemy = enemies;
        manager.Time_delay = attackDelays;
        manager.num_Fire = new int[waves.Length];
        manager.num_Move = new int[waves.Length];
        manager.Precent_LVLUP = new int[waves.Length];
        for (int i = 0; i < waves.Length; i++)
        {
            manager.num_Fire[i] = manager.num_Move[i] = 1;
            manager.Precent_LVLUP[i] = 50;
        }
        // The registered object is the result of Host.Prefab, while the method returns the built
        // level object itself.
        Host.Register("LVL/LVL" + num, Host.Prefab(level));
        return level;
    }

    /// <summary>
    /// Builds an enemy prefab tagged Eneny, with its sprite taken from the lowercase name
    /// (Enemy16Skin2 uses enemy16skin2), a 0.8 collider and a Rigidbody. Speed is 0.3 for type 10,
    /// 0.5 for type 16 and 1 otherwise, and only type 10 gets a Foot child with
    /// Lanrefen_Enemy_FootRot.
    /// </summary>
    static GameObject Enemy(string name, int type)
    {
        var enemy = Obj(name);
        enemy.tag = "Eneny";
        Look(enemy, name.ToLower());
        Add<BoxCollider>(enemy).size = new Vector3(0.8f, 0.8f, 1);
        var e = Add<Lanrefen_EnemyProperties>(enemy);
        e.Enemy_Type = type;
        e.F_Imtest = false;
        e.Time_FireCode34 = 2;
        e.Speed_Move = type == 10 ? 0.3f : type == 16 ? 0.5f : 1;
        e.Rigid_Enemy = Add<Rigidbody>(enemy);
        e.Anim_Enemy = Clip(Add<Animation>(enemy), "@Anim_Enemy_Hit", 0.3f);
        e.AnimaName = new[] { "@Anim_Enemy_Idle", "@Anim_Enemy_Fire", "@Anim_Enemy_Hit" };
        if (type == 10) Add<Lanrefen_Enemy_FootRot>(Look(Obj("Foot", enemy, 0, -0.3f), "foot"));
        return Host.Prefab(enemy);
    }

    /// <summary>
    /// Builds an enemy shot prefab tagged Fire, with speed 2 and the given move type; Build makes
    /// six, one for each entry of Pref_Fire.
    /// </summary>
    static GameObject EnemyShot(int code, int moveType)
    {
        var shot = Obj("EnemyShot" + code);
        shot.tag = "Fire";
        Look(shot, "enemy_shot");
        Add<BoxCollider>(shot).size = new Vector3(0.2f, 0.3f, 1);
        var s = Add<Lanrefen_EnemyBull>(shot);
        s.Type_Move = moveType;
        s.SpeedMove = 2;
        return Host.Prefab(shot);
    }

    /// <summary>
    /// Returns five prefabs for one bullet type, where entry lvl holds lvl + 1 shots. A single shot
    /// is a bare prefab, and two or more shots share a ShotGroup carrying Lanrefen_ParentBullet.
    /// </summary>
    static GameObject[] Shots(int type)
    {
        var shots = new GameObject[5];
        for (int lvl = 0; lvl < 5; lvl++)
        {
            int count = lvl + 1;
            if (count == 1) { shots[lvl] = Host.Prefab(Shot(type, null, 0, 0)); continue; }
            var group = Obj("ShotGroup" + type);
            Add<Lanrefen_ParentBullet>(group);
            for (int i = 0; i < count; i++)
            {
                // The offsets are centred on zero. With 3 shots, spread is -1, 0 and 1, giving x =
                // -0.15, 0, 0.15 and turn = -0.1, 0, 0.1; with 4 shots, spread is -1.5, -0.5, 0.5
                // and 1.5.
                float spread = i - (count - 1) / 2f;
                Shot(type, group, spread * 0.15f, spread * 0.1f);
            }
            shots[lvl] = Host.Prefab(group);
        }
        return shots;
    }

    /// <summary>
    /// Builds one shot, which is a root object when group is null. The rotation keeps forward on +z
    /// and points up along (turn, 1, 0), so turn 0 faces straight up and a positive turn leans
    /// toward +x.
    /// </summary>
    static GameObject Shot(int type, GameObject group, float x, float turn)
    {
        var shot = Obj("Shot" + type, group, x, 0);
        shot.transform.localRotation = Quaternion.LookRotation(Vector3.forward, new Vector3(turn, 1, 0));
        Look(shot, "shot" + type);
        Add<BoxCollider>(shot).size = new Vector3(0.2f, 0.4f, 1);
        var bullet = Add<Lanrefen_Bullet>(shot);
        bullet.Bull_Code = type;
        bullet.Bullet = Add<Rigidbody>(shot);
        return shot;
    }

    /// <summary>
    /// Unlike the ship's explosion, this one is active when made and leaves F_ImPlayer unset.
    /// </summary>
    static GameObject Effect()
    {
        var effect = Obj("EnemyExplosion");
        Look(effect, "explosion");
        Add<Lanrefen_EffectDestroy>(effect).Anim = Clip(Add<Animation>(effect), "@Anim_Enemy_Death", 0.5f);
        return Host.Prefab(effect);
    }

    /// <summary>
    /// Builds an XP orb tagged Callectable plus its type, so type 2 gives Callectable2, with
    /// Type_XP set to the same number.
    /// </summary>
    static GameObject Orb(int type)
    {
        var orb = Pickup("Orb" + type, "Callectable" + type);
        Add<Lanrefen_Collectable>(orb).Type_XP = type;
        return Host.Prefab(orb);
    }

    /// <summary>
    /// Drop and Orb share Pickup; a drop gets Lanrefen_OBJMove where an orb gets
    /// Lanrefen_Collectable.
    /// </summary>
    static GameObject Drop(string name, string tag)
    {
        var drop = Pickup(name, tag);
        Add<Lanrefen_OBJMove>(drop);
        return Host.Prefab(drop);
    }

    /// <summary>
    /// Makes a tagged object with its sprite taken from the lowercase name (HealthDrop uses
    /// healthdrop) and a 0.5 collider. It is not yet a prefab, so the caller can add its script
    /// first.
    /// </summary>
    static GameObject Pickup(string name, string tag)
    {
        var pickup = Obj(name);
        pickup.tag = tag;
        Look(pickup, name.ToLower());
        Add<BoxCollider>(pickup).size = new Vector3(0.5f, 0.5f, 1);
        return pickup;
    }

    /// <summary>
    /// Builds the chest prefab: its collider is kept in MY_Colid, the pot sprite is a child kept in
    /// Chest, and the shards child starts inactive with its clip.
    /// </summary>
    static GameObject Chest()
    {
        var chest = Obj("Chest");
        chest.tag = "Chest";
        var c = Add<Lanrefen_PUPChest>(chest);
        c.MY_Colid = Add<BoxCollider>(chest);
        c.Chest = Look(Obj("Pot", chest), "pot").gameObject;
        c.Anim_Destroy = Clip(Add<Animation>(Look(Obj("Shards", chest, 0, 0, false), "shards")), "@Anim_shekasteh_Koozeh", 1);
        Add<Lanrefen_OBJMove>(chest);
        return Host.Prefab(chest);
    }

    /// <summary>
    /// Builds a missile prefab whose own collider is disabled and whose MissileBlast child starts
    /// inactive, since Blast is called with missile true.
    /// </summary>
    static GameObject Missile()
    {
        var missile = Obj("Missile");
        Look(missile, "missile");
        Add<BoxCollider>(missile).enabled = false;
        var m = Add<Lanrefen_PUMissilesBulet>(missile);
        m.SpeedMove = 4;
        m.Bomb = Blast("MissileBlast", missile, true).transform;
        return Host.Prefab(missile);
    }

    /// <summary>
    /// The thunder strike is made inactive and is not passed through Host.Prefab, and its
    /// ThunderBlast child starts active.
    /// </summary>
    static GameObject Strike()
    {
        var strike = Obj("ThunderStrike", null, 0, 0, false);
        Look(strike, "lightning_strike");
        Add<BoxCollider>(strike).size = new Vector3(0.6f, 0.6f, 1);
        Add<Lanrefen_PUTunder_Bulet>(strike).Bomb = Blast("ThunderBlast", strike, false).transform;
        return strike;
    }

    /// <summary>
    /// Makes the blast child of a missile or a strike. It is active only when missile is false, and
    /// F_Missiles records which of the two it belongs to.
    /// </summary>
    static GameObject Blast(string name, GameObject parent, bool missile)
    {
        var blast = Obj(name, parent, 0, 0, !missile);
        var b = Add<Lanrefen_PUMissilesBuletBOmB>(blast);
        b.F_Missiles = missile;
        b.MyColider = Add<BoxCollider>(blast);
        return blast;
    }

    /// <summary>
    /// Makes a slider with Fill and End children at fixed x offsets and a value text 0.3 above the
    /// bar.
    /// </summary>
    static Menu_Slider Bar(string name, GameObject parent, float x, float y)
    {
        var bar = Obj(name, parent, x, y);
        var slider = Add<Menu_Slider>(bar);
        slider.Slider_Loading = Look(Obj("Fill", bar, -0.8336f, 0), "bar_fill").transform;
        slider.Slider_End = Look(Obj("End", bar, -0.8064f, 0), "bar_end").transform;
        slider.Text_Slider = Ui("Value", bar, 0, 0.3f);
        return slider;
    }

    /// <summary>
    /// Panels start inactive and use the sprite named by the lowercase panel name, so Menu_LVL uses
    /// menu_lvl.
    /// </summary>
    static GameObject Panel(string name) => Look(Obj(name, null, 0, 0, false), name.ToLower()).gameObject;

    /// <summary>
    /// The sprite name is the lowercase button name, so PlayButton uses playbutton; the added
    /// script is returned so callers can set its fields.
    /// </summary>
    static T Button<T>(string name, GameObject parent, float x, float y) where T : MonoBehaviour, new()
    {
        var button = Obj(name, parent, x, y);
        Look(button, name.ToLower());
        return Add<T>(button);
    }

    /// <summary>
    /// Every object in this class is made here. The parent is tested with Unity's object-to-bool
    /// conversion, so null leaves a root object. The local position is set after parenting, so x
    /// and y are relative to the parent, and z is always 0.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    /// <summary>
    /// Overload for a caller holding a component: it adds the new component to that component's
    /// object.
    /// </summary>
    static T Add<T>(Component c) where T : Component, new() => c.gameObject.AddComponent<T>();

    /// <summary>
    /// Adds a SpriteRenderer showing the named sprite and returns the renderer rather than the
    /// object, which is why callers use .gameObject or pass it to the component overload of Add.
    /// </summary>
    static SpriteRenderer Look(GameObject go, string sprite)
    {
        var r = Add<SpriteRenderer>(go);
        r.sprite = Host.Sprite(sprite);
        return r;
    }

    /// <summary>
    /// Ui and Mesh each make a new text object: Ui adds a TextMeshProUGUI and Mesh adds a TextMesh.
    /// </summary>
    static TextMeshProUGUI Ui(string name, GameObject parent, float x, float y, bool active = true) =>
        Add<TextMeshProUGUI>(Obj(name, parent, x, y, active));

    static TextMesh Mesh(string name, GameObject parent, float x, float y, bool active = true) =>
        Add<TextMesh>(Obj(name, parent, x, y, active));

    /// <summary>
    /// Registers a clip of the given name and length with Host and returns the same Animation, so
    /// one expression can create, register and assign it.
    /// </summary>
    static Animation Clip(Animation animation, string name, float length)
    {
        Host.Clip(animation, name, length);
        return animation;
    }
}
