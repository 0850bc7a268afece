// The scenes in build order, each built as its scene file would hold it: the objects with their
// names, tags, layers and components, and the fields and listeners that the inspector fills. Art
// and sounds are blank placeholders with names. The ground's top is at y = 0; from west to east:
// a ledge with a patrolling enemy, a pit over the map's end, the player, a coin, exp balls, potions,
// the shop, the NPC, a respawn temple, spikes, the frog, the golem's area and a wall.
using System.Linq;
using System.Reflection;
using Cinemachine;
using Pathfinding;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder makes a scene's objects and wires their fields and listeners directly. Order
/// matters, because the engine sends Start and Update in creation order. An object passed to
/// Engine.Prefab leaves the scene and serves only as a template.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer indices; a mask is 1 &lt;&lt; layer, so the ground mask is 1 &lt;&lt; 8 = 256.
    /// </summary>
    const int Area = 2, Feet = 3, Ground = 8, Bullets = 9, Enemies = 11, Players = 12;

    public static void BuildMainMenu()
    {
        var canvas = Ui("Canvas", null);
        var menu = Ui<MainMenu>("MainMenu", canvas);
        Button("Play", menu, menu.PlayGame);
        Button("Quit", menu, menu.QuitGame);
        var settings = Ui<SettingMenu>("Settings", canvas);
        settings.resolutionDropdown = Ui<Dropdown>("Resolution", settings);
        settings.resolutionDropdown.onValueChanged.AddListener(settings.SetResolution);
        settings.volumeSlider = Ui<Slider>("Volume", settings);
        settings.volumeSlider.value = 1;
        var fullscreen = Ui<Toggle>("Fullscreen", settings);
        // The toggle starts from the current screen mode, so clicking it flips that mode.
        fullscreen.isOn = Screen.fullScreen;
        fullscreen.onValueChanged.AddListener(settings.SetFullScreen);
        var sample = Ui<DropdownSample>("DropdownSample", canvas);
        // DropdownSample's fields are private, so Set fills them by reflection; each name has to
        // match a declared field.
        Set(sample, "dropdownWithoutPlaceholder", Ui<TMP_Dropdown>("Dropdown", sample));
        var withPlaceholder = Ui<TMP_Dropdown>("DropdownWithPlaceholder", sample);
        // -1 leaves this dropdown with no option chosen at the start.
        withPlaceholder.value = -1;
        Set(sample, "dropdownWithPlaceholder", withPlaceholder);
        Set(sample, "text", Label("Selection", sample));
        Button("Submit", sample, sample.OnButtonClick);
        // Two fields that filter typed characters: one for digits, one for phone numbers.
        Ui<TMP_InputField>("DigitField", canvas).inputValidator = new TMP_DigitValidator();
        Ui<TMP_InputField>("PhoneField", canvas).inputValidator = new TMP_PhoneNumberValidator();
    }

    // Objects are made in the order the scripts' Updates must run: the shop before the pause menu
    // (Escape there closes the shop, then pauses), that before the game screens (Escape there
    // closes them, not pauses), those before the cursor's GameManager, the NPC before the dialogue
    // box (the E that ends a talk doesn't start it again).
    public static void BuildLevel()
    {
        // The project's layer collision matrix: feet meet only the ground; zones and pickups meet
        // neither projectiles nor enemies.
        for (int layer = 0; layer < 32; layer++)
            if (layer != Ground) Physics2D.IgnoreLayerCollision(Feet, layer);
        Physics2D.IgnoreLayerCollision(Area, Bullets);
        Physics2D.IgnoreLayerCollision(Area, Enemies);

        Obj("Main Camera", 0, 0, tag: "MainCamera").AddComponent<AudioSource>();
        // Solid takes the centre and the size: this ground runs from x = -4 to 70, with its top at
        // y = 0.
        Solid("Ground", 33, -0.5f, 74, 1, Ground);
        // The western ground runs from x = -20 to -6, which leaves a two-unit pit between -6 and
        // -4.
        Solid("Ground", -13, -0.5f, 14, 1, Ground);
        Solid("Wall", -20.5f, 2, 1, 4, Ground);
        // The eastern wall spans x = 70 to 71 and y = 0 to 6.
        Solid("Wall", 70.5f, 3, 1, 6, Ground);
        // Spikes sit on layer 0 and are told apart by their tag; their top is at y = 0.3.
        Solid("Spikes", 24, 0.15f, 0.8f, 0.3f, 0).tag = "Spikes";
        // A band from y = -8 to -7 that stretches under the whole map, from x = -25 to 75, and
        // meets anything that falls through the pit.
        Solid("MapEnd", 25, -7.5f, 100, 1, 0).tag = "MapEnd";

        var canvas = Ui("Canvas", null);
        var health = Ui<HealthBar>("HealthBar", canvas);
        health.sliderH = health.gameObject.AddComponent<Slider>();
        var mana = Ui<ManaBar>("ManaBar", canvas);
        mana.sliderM = mana.gameObject.AddComponent<Slider>();
        var expBar = Ui<ExpBar>("ExpBar", canvas);
        expBar.sliderExp = expBar.gameObject.AddComponent<Slider>();
        var bossBar = Ui<BossHealth>("BossHealthBar", canvas);
        bossBar.sliderH = bossBar.gameObject.AddComponent<Slider>();
        var coinsLabel = Label("Coins", canvas);

        // Coin(0, 5) builds a pickup worth 5 at x = 0, and Prefab takes it out of the scene; it is
        // only the template that enemies get as LootDrop.
        var coin = Engine.Prefab(Coin(0, 5));
        var exp = Engine.Prefab(ExpBall(0, 10));
        var heal = NewItem("Heal Potion", "Restores 35 health.");
        var manaPotion = NewItem("Mana Potion", "Restores 35 mana.");
        // A potion's pickup prefab is its ItemPrefab, which the shop items and the slots also
        // refer to.
        heal.ItemPrefab = Engine.Prefab(Pickup(heal, 0));
        manaPotion.ItemPrefab = Engine.Prefab(Pickup(manaPotion, 0));
        var fireball = Engine.Prefab(Projectile<Bullet>("Fireball", 0.6918922f, 0.4829183f));
        // The scene's player and the identical prefab below share the same fireball and experience
        // bar.
        var player = MakePlayer(fireball, expBar.gameObject);
        expBar.LevelUping = player.GetComponent<LevelUping>();
        var respawnPoint = Obj("RespawnPoint", 0, 1);
        // LevelManager gets this copy as playerPrefab; it never joins the scene.
        var prefab = Engine.Prefab(MakePlayer(fireball, expBar.gameObject));
        Coin(3, 25);
        ExpBall(5, 25);
        ExpBall(6, 30);
        Pickup(heal, 8);
        Pickup(manaPotion, 9);

        var shop = Ui<ShopManager>("Shop", canvas);
        var pause = Ui<PauseMenu>("PauseCanvas", canvas);
        // PauseMenu holds its button panel as a child of its own object.
        pause.pauseMenu = Ui("PauseMenu", pause);
        var death = player.GetComponent<PlayerDeath>();
        Button("Resume", pause.pauseMenu, pause.ResumeGame);
        Button("Menu", pause.pauseMenu, pause.GoToMainMenu);
        Button("Quit", pause.pauseMenu, pause.QuitGame);
        Button("Save", pause.pauseMenu, death.SavePlayer);
        // Load has two listeners, run in the order added: PlayerDeath's, then PlayerSave's.
        Button("Load", pause.pauseMenu, death.LoadPlayer, player.GetComponent<PlayerSave>().LoadPlayer);

        var screens = Ui("GameScreens", canvas);
        var inventoryUI = screens.AddComponent<InventoryUI>();
        // One object carries both scripts; its Screens child holds the Skills, Items and Map
        // panels.
        var gameScreens = screens.AddComponent<InventoryScript>();
        pause.InventoryScript = gameScreens;
        gameScreens.inventory = Ui("Screens", screens);
        gameScreens.skills = Ui("Skills", gameScreens.inventory);
        gameScreens.ininventory = Ui("Items", gameScreens.inventory);
        gameScreens.map = Ui("Map", gameScreens.inventory);
        Ui<Image>("MapImage", gameScreens.map).sprite = Art("map");
        // The Items panel, which holds the slots below, is the inventory UI's itemParent.
        inventoryUI.itemParent = gameScreens.ininventory.transform;
        SkillTree(gameScreens.skills, player);
        for (int i = 1; i <= 20; i++) Slot(i, gameScreens.ininventory, heal.ItemPrefab, manaPotion.ItemPrefab);

        var tooltip = Ui<Tooltip>("Tooltip", canvas);
        tooltip.headerField = Label("TooltipHeader", tooltip);
        tooltip.contentField = Label("TooltipContent", tooltip);
        tooltip.layoutElement = tooltip.gameObject.AddComponent<LayoutElement>();
        // characterWrapLimit is 40; Look prints "wraps" while the tooltip's LayoutElement is
        // enabled.
        tooltip.characterWrapLimit = 40;
        Ui<TooltipSystem>("TooltipSystem", canvas).tooltip = tooltip;

        // Inventory and Mouse share the GameManager object, which is made after the shop, pause
        // menu and screens that it refers to.
        var manager = Obj("GameManager", 0, 0);
        var inventory = manager.AddComponent<Inventory>();
        var mouse = manager.AddComponent<Mouse>();
        mouse.PauseMenu = pause;
        mouse.InventoryScript = gameScreens;
        // The texture is named, so Look can show "arrow" once the cursor uses it.
        mouse.cursorArrow = new Texture2D { name = "arrow" };

        mouse.ShopManager = shop;
        shop.inventory = inventory;
        shop.CoinsTXT2 = coinsLabel;
        shop.ShopWindow = Ui("ShopWindow", shop);
        shop.CoinsTXT = Label("ShopCoins", shop.ShopWindow);
        // Four shop items with IDs 1 to 4. Odd IDs sell the heal potion and even ones the mana
        // potion, so 1 and 3 heal and 2 and 4 restore mana.
        for (int i = 1; i <= 4; i++)
        {
            // The item's button calls shop.Buy, and the ButtonInfo on the same object holds the
            // item's ID, labels and prefab.
            var info = Button("ShopItem" + i, shop.ShopWindow, shop.Buy).gameObject.AddComponent<ButtonInfo>();
            info.ItemID = i;
            info.PriceTxt = Label("Price" + i, info);
            info.QuantityTxt = Label("Bought" + i, info);
            info.ShopManager = shop.gameObject;
            info.BuyedItem = i % 2 == 1 ? heal.ItemPrefab : manaPotion.ItemPrefab;
        }
        Button("CloseShop", shop.ShopWindow, shop.DisableShop);
        Obj("EventSystem", 0, 0, tag: "Event").AddComponent<EventSystem>();
        // Zone makes a trigger on the Area layer: here it is 3 wide and 2 tall, centred at x = 12,
        // y = 1.
        var keeper = Zone("ShopKeeper", 12, 3, 2);
        keeper.tag = "ShopKeeper";
        // E calls shop.ActiveShop through the zone's Interactable.
        Interact(keeper, shop.ActiveShop);

        var npc = Zone("NPC", 17, 3, 2);
        var talk = npc.AddComponent<DialogueTrigger>();
        talk.dialogue = new Dialogue { name = "Hermit", npcimage = Art("hermit_face"), sentences = new[] { "Welcome, traveller.", "A golem sleeps in the east." } };
        Interact(npc, talk.TriggerDialouge);
        var dialogue = Ui<DialogueManager>("Dialogue", canvas);
        dialogue.Image = Ui("DialogueBox", dialogue);
        dialogue.nameText = Ui<Text>("NpcName", dialogue.Image);
        dialogue.dialogueText = Ui<Text>("Sentence", dialogue.Image);
        dialogue.characterSite = Ui<SpriteRenderer>("Portrait", dialogue.Image);
        // This animator has no controller, so it only stores the parameters set on it.
        dialogue.animator = dialogue.gameObject.AddComponent<Animator>();

        // A 1 by 2 trigger at x = 21, between the NPC and the spikes.
        var temple = Zone("RespawnTemple", 21, 1, 2);
        var control = temple.AddComponent<RespawnTempleControler>();
        control.RespawnTemple = temple;
        control.anim = temple.AddComponent<Animator>();

        var end = Ui<EndScreen>("EndScreen", canvas);
        end.endScreen = Ui("Victory", end);
        Label("VictoryText", end.endScreen, "You won!");
        end.endScreen.SetActive(false);
        end.deadScreen = Ui("DeadScreen", end);
        Label("DeadText", end.deadScreen, "You died");
        Button("Respawn", end.deadScreen, end.TryRespawn);
        // LevelManager gets the respawn point, the player prefab, the dead screen and the camera
        // that follows the player.
        var levelManager = Obj("LevelManager", 0, 0).AddComponent<LevelManager>();
        levelManager.respawnPoint = respawnPoint.transform;
        levelManager.playerPrefab = prefab;
        levelManager.deadScreen = end.deadScreen;
        levelManager.cam = Obj("VirtualCamera", 0, 0).AddComponent<CinemachineVirtualCameraBase>();
        levelManager.cam.Follow = player.transform;

        // A 1 by 1 enemy with 100 health on the western ground at x = -13, which drops the coin
        // and experience prefabs.
        var (patrol, body, _) = Creature("PatrolEnemy", -13, 1, 1, 100, coin, exp);
        var walk = patrol.gameObject.AddComponent<EnemyPatrol>();
        walk.rb = patrol.rb;
        walk.groundLayers = 1 << Ground;
        // This 1-high enemy is centred at y = 0.5, so the check point lies 0.6 to its right at y =
        // 0, the ground's top.
        walk.groundCheck = Obj("GroundCheck", 0.6f, -0.5f, patrol).transform;
        walk.bodyCollider = body;
        patrol.gameObject.AddComponent<FreezeRotation>().rb = patrol.rb;

        // The frog is built like the patrol enemy, at x = 30 with 60 health; its feet are kept for
        // FrogEnemy.
        var (frog, _, frogFeet) = Creature("dragon_frog", 30, 1, 1, 60, coin, exp);
        // A trigger 8 wide and 3 tall on the Area layer, so bullets and enemies pass through it.
        var circle = Obj("ShootCircle", 0, 0, frog, layer: Area);
        Box(circle, 8, 3, true);
        var jumper = frog.gameObject.AddComponent<FrogEnemy>();
        var shooter = frog.gameObject.AddComponent<EnemyShoting>();
        jumper.GroundLayers = 1 << Ground;
        jumper.spriteRenderer = frog.GetComponent<SpriteRenderer>();
        jumper.feet = frogFeet;
        jumper.ShootCircle = circle;
        jumper.enemyShoting = shooter;
        shooter.shootDamage = 10;
        // The fire point is a child of the circle and lies 1.2 to its left.
        shooter.firePoint = Obj("FirePoint", -1.2f, 0, circle).transform;
        shooter.bulletPrefab = Engine.Prefab(Projectile<EnemyBullet>("FrogBullet", 0.4918922f, 0.2829183f));
        shooter.anim = frog.animator;
        shooter.FrogEnemy = jumper;

        // The golem's scale goes into Creature, which uses it to put the scaled body's bottom on
        // the ground.
        var (golem, _, _) = Creature("Golem", 62, 2.5f, 3.5f, 100, coin, exp, 0.8855438f, 0.8371216f);
        var watch = golem.gameObject.AddComponent<EnemyWatch>();
        // The melee attack's mask is the Players layer: 1 << 12 = 4096.
        golem.gameObject.AddComponent<EnemyMeleAttack>().attackMask = 1 << Players;
        var shot = golem.gameObject.AddComponent<EnemyFlipShot>();
        shot.shootDamage = 10;
        shot.attackRate = 0.5f;
        shot.firePoint = Obj("FirePoint", -1.8f, 0, golem).transform;
        shot.bulletPrefab = Engine.Prefab(Projectile<EnemyFlipShoting>("GolemBullet", 0.4918922f, 0.2829183f));
        shot.anim = golem.animator;
        shot.EnemyWatch = watch;
        // Asleep is state 0 and is entered on the first tick; Awake is entered once the isAwoken
        // bool is true. The isCharging trigger plays a 1-second clip and then sends Tryattack to
        // the golem's scripts; isCharging_Range sends Shoot after 0.5 seconds.
        golem.animator.runtimeAnimatorController = new RuntimeAnimatorController
        {
            states = new[]
            {
                ("Asleep", null, new StateMachineBehaviour[] { new AwokeScript() }),
                ("Awake", "isAwoken", new StateMachineBehaviour[] { new Enemy_Run_to_Player() }),
            },
            events = new[] { ("isCharging", 1f, "Tryattack"), ("isCharging_Range", 0.5f, "Shoot") },
        };
        bossBar.Enemy = golem;
        // The boss area spans x = 44 to 70 and y = 0 to 6, up to the eastern wall.
        var area = Obj("BossArea", 57, 3, layer: Area);
        Box(area, 26, 6, true);
        var awoke = area.AddComponent<AwokeScriptt>();
        awoke.animator = golem.animator;
        awoke.BossHealthBar = bossBar.gameObject;

        // The flying enemy has no collider or rigidbody of its own; AIPath moves it toward the
        // scene's player at up to 1.5.
        var flying = Obj("FlyingEnemy", 27, 4, tag: "Enemy", layer: Enemies);
        flying.AddComponent<Enemy_fly_script>();
        var path = flying.AddComponent<AIPath>();
        path.target = player.transform;
        path.maxSpeed = 1.5f;
        // A child holds the bat sprite, and its EnemyGFX reads the same AIPath.
        var graphic = Obj("FlyingEnemyGFX", 0, 0, flying);
        graphic.AddComponent<SpriteRenderer>().sprite = Art("bat");
        graphic.AddComponent<EnemyGFX>().aiPath = path;
    }

    /// <summary>
    /// Builds the player and its children and wires its scripts to each other. It is called twice:
    /// once for the scene's player, once for the respawn prefab.
    /// </summary>
    static GameObject MakePlayer(GameObject fireball, GameObject expBar)
    {
        // y = 0.93 puts the body's bottom on the ground: the 0.4-high box, scaled by 4.650455, is
        // about 1.86 high, and half of that is 0.93.
        var p = Obj("Player", 0, 0.93f, tag: "Player", layer: Players);
        p.transform.localScale = new Vector3(4.673125f, 4.650455f, 1);
        var rb = p.AddComponent<Rigidbody2D>();
        rb.gravityScale = 3;
        Box(p, 0.2f, 0.4f);
        var sprite = p.AddComponent<SpriteRenderer>();
        sprite.sprite = Art("player");
        p.AddComponent<AudioSource>();
        var anim = p.AddComponent<Animator>();
        // PlaySound's clips are added in this order.
        p.AddComponent<PlaySound>().AudioClips.AddRange(new[] { "hurt", "jump", "blast", "level_up", "boss_wakes", "boss_left", "victory" }.Select(Clip));
        var player = p.AddComponent<Player>();
        var combat = p.AddComponent<PlayerCombat>();
        var shoting = p.AddComponent<Shoting>();
        var level = p.AddComponent<LevelUping>();
        var death = p.AddComponent<PlayerDeath>();
        var immortality = p.AddComponent<PlayerImmortality>();
        immortality.spriteRenderer = sprite;
        p.AddComponent<PlayerSave>();
        player.rb = rb;
        player.anim = anim;
        // The feet box spans -0.2 to -0.18 locally, which the scale turns into about -0.93 to
        // -0.84, so its bottom sits at y = 0. The Feet layer meets only Ground.
        player.feet = Box(Obj("Feet", 0, -0.19f, p, layer: Feet), 0.15f, 0.02f);
        player.groundLayers = 1 << Ground;
        player.jumpTime = 0.2f;
        player.footsteps = Obj("Footsteps", 0, -0.2f, p).AddComponent<ParticleSystem>();
        player.LevelUping = level;
        combat.animator = anim;
        combat.swordAnimator = Obj("Sword", 0.1f, 0, p).AddComponent<Animator>();
        combat.attackPoint = Obj("AttackPoint", 0.2f, 0, p).transform;
        // enemyLayers is the Enemies layer, mask 1 << 11 = 2048.
        combat.enemyLayers = 1 << Enemies;
        combat.player = player;
        shoting.firePoint = Obj("FirePoint", 0.3f, 0, p).transform;
        shoting.bulletPrefab = fireball;
        shoting.Player = player;
        level.expBar = expBar;
        death.PC = player;
        death.animator = anim;
        // PlayerDeath's private immortalityTime gets PlayerImmortality's value as it stands now,
        // so both start with the same duration.
        Set(death, "immortalityTime", immortality.immortalityTime);
        return p;
    }

    // An enemy standing on the ground: its body clear of the ground, on feet that meet only it.
    static (Enemy, BoxCollider2D body, BoxCollider2D feet) Creature(string name, float x, float w, float h, int health,
        GameObject loot, GameObject exp, float sx = 1, float sy = 1)
    {
        // The centre sits at half the scaled height, so the bottom touches y = 0: a 1-high enemy
        // with scale 1 is centred at y = 0.5.
        var g = Obj(name, x, h * sy / 2, tag: "Enemy", layer: Enemies);
        g.transform.localScale = new Vector3(sx, sy, 1);
        // The body is 0.1 shorter and raised by 0.05, so for h = 1 it spans local y = -0.4 to 0.5,
        // 0.1 above the ground.
        var body = Box(g, w, h - 0.1f, oy: 0.05f);
        // The feet fill that 0.1 gap: they are centred at 0.05 - h / 2 (-0.45 for h = 1) and are
        // 60% as wide as the body.
        var feet = Box(Obj("Feet", 0, 0.05f - h / 2, g, layer: Feet), w * 0.6f, 0.1f);
        g.AddComponent<SpriteRenderer>().sprite = Art(name);
        var e = g.AddComponent<Enemy>();
        e.maxHealth = health;
        e.animator = g.AddComponent<Animator>();
        e.rb = g.AddComponent<Rigidbody2D>();
        e.getDamage = Clip("enemy_hit");
        e.GiveExp = Clip("enemy_exp");
        e.LootDrop = loot;
        e.ExpDrop = exp;
        return (e, body, feet);
    }

    static void SkillTree(GameObject parent, GameObject player)
    {
        var tree = Ui<Skilltree_Script>("SkillTree", parent);
        tree.Abilitytext = Label("Points", tree).gameObject;
        // Each skill is a button that calls its unlock method, with a Warning that carries the
        // text for the tooltip.
        tree.Firebal = Skill("Fireball", tree, tree.Unlockfireball, "Throw a fireball for 15 mana");
        tree.manaGain = Skill("ManaGain", tree, tree.UnlockManaGain, "A kill gives 20 mana");
        tree.lifeSteal = Skill("Lifesteal", tree, tree.UnlockLifeSteal, "A kill gives 15 health");
        tree.Range_Up = Skill("RangeUp", tree, tree.UnlockRangeUp, "Sword range +0.5");
        tree.Dmg_1 = Skill("MeleDmgUp_1", tree, tree.UnlockDmgUp_1, "Sword damage +10");
        tree.Dmg_2 = Skill("MeleDmgUp_2", tree, tree.UnlockDmgUp_2, "Sword damage +5, once MeleDmgUp_1 is owned");
        var link = Ui<Image>("Link", tree);
        link.sprite = Art("link");
        // Only MeleDmgUp_2 has an unlock path, with the Link image as its link.
        tree.SkillUnlockPathsArray = new[]
        {
            new Skilltree_Script.SkillUnlockPath { skillType = Player_Skills.SkillType.MeleDmgUp_2, linkImageArray = new[] { link } },
        };
        var testing = tree.gameObject.AddComponent<Testing>();
        testing.player = player.GetComponent<Player>();
        testing.skilltree_Script = tree;
        testing.levelUping = player.GetComponent<LevelUping>();
    }

    static GameObject Skill(string name, Object tree, UnityAction unlock, string content)
    {
        var skill = Button(name, tree, unlock).gameObject;
        skill.AddComponent<Image>().sprite = Art(name);
        var warning = skill.AddComponent<Warning>();
        warning.header = name;
        warning.content = content;
        return skill;
    }

    // A slot is a button that uses its item, with an icon and a remove button.
    static void Slot(int i, GameObject parent, GameObject healPotion, GameObject manaPotion)
    {
        var g = Ui("Slot" + i, parent);
        var slot = g.AddComponent<Inventory_Slot>();
        var window = g.AddComponent<Window>();
        window.header = window.content = "";
        g.AddComponent<Spawn>();
        var use = g.AddComponent<ItemOnUse>();
        use.HealPotion = healPotion;
        use.ManaPotion = manaPotion;
        var button = g.AddComponent<Button>();
        // One click runs slot.UseItem and then use.UseItem, in that order.
        button.onClick.AddListener(slot.UseItem);
        button.onClick.AddListener(use.UseItem);
        slot.icon = Ui<Image>("Icon" + i, g);
        // The slot starts empty: its icon is hidden and its remove button disabled.
        slot.icon.enabled = false;
        slot.removeButton = Button("Remove" + i, g, slot.OnRemoveButton);
        slot.removeButton.interactable = false;
    }

    /// <summary>
    /// The item's name also serves as its tooltip header and as its icon's name.
    /// </summary>
    static Item NewItem(string name, string content) =>
        new Item { name = name, header = name, content = content, icon = Art(name) };

    static GameObject Pickup(Item item, float x)
    {
        // A 0.5 by 0.5 trigger resting on the ground at x, holding the item for ItemPickup.
        var g = Zone(item.name, x, 0.5f, 0.5f);
        g.AddComponent<ItemPickup>().item = item;
        return g;
    }

    static GameObject Coin(float x, int quantity)
    {
        var coin = Zone("Coin", x, 0.5f, 0.5f).AddComponent<CoinPickup>();
        coin.rcoinSound = Clip("coin");
        coin.pickupQuantity = quantity;
        return coin.gameObject;
    }

    static GameObject ExpBall(float x, int fill)
    {
        var ball = Zone("SmallExpBall", x, 0.5f, 0.5f).AddComponent<ExpBallScript>();
        ball.ExpFill = fill;
        ball.coinSound = Clip("exp");
        return ball.gameObject;
    }

    /// <summary>
    /// Built at the origin on the Bullets layer with no gravity; the scale sizes its 1 by 1
    /// trigger, and T is the projectile's script.
    /// </summary>
    static GameObject Projectile<T>(string name, float sx, float sy) where T : Component
    {
        var g = Obj(name, 0, 0, layer: Bullets);
        g.transform.localScale = new Vector3(sx, sy, 1);
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(g, 1, 1, true);
        g.AddComponent<SpriteRenderer>().sprite = Art(name);
        g.AddComponent<T>();
        return g;
    }

    // A trigger standing on the ground that only the player meets.
    static GameObject Zone(string name, float x, float w, float h)
    {
        // Centred at half its height, so its bottom is at y = 0.
        var g = Obj(name, x, h / 2, layer: Area);
        Box(g, w, h, true);
        g.AddComponent<SpriteRenderer>().sprite = Art(name);
        return g;
    }

    static void Interact(GameObject g, UnityAction action)
    {
        var interactable = g.AddComponent<Interactable>();
        interactable.interactKey = KeyCode.E;
        // A fresh event with the given action as its only listener.
        interactable.interactAction = new UnityEvent();
        interactable.interactAction.AddListener(action);
    }

    static GameObject Solid(string name, float x, float y, float w, float h, int layer)
    {
        var g = Obj(name, x, y, layer: layer);
        Box(g, w, h);
        return g;
    }

    /// <summary>
    /// Size and offset are in the object's local units, so the transform's scale applies to them;
    /// oy shifts the box up.
    /// </summary>
    static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = false, float oy = 0)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(0, oy);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject Obj(string name, float x, float y, Object parent = null, string tag = "Untagged", int layer = 0)
    {
        var g = new GameObject(name) { tag = tag, layer = layer };
        // Parent(null) gives null, so an object without a parent sits at the scene root, and x and
        // y are world coordinates.
        g.transform.SetParent(Parent(parent));
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static GameObject Ui(string name, Object parent)
    {
        var g = new GameObject(name, typeof(RectTransform));
        g.transform.SetParent(Parent(parent));
        return g;
    }

    static T Ui<T>(string name, Object parent) where T : Component => Ui(name, parent).AddComponent<T>();

    /// <summary>
    /// Accepts a GameObject or any Component and returns its transform; null gives null.
    /// </summary>
    static Transform Parent(Object o) => o is GameObject g ? g.transform : (o as Component)?.transform;

    static TextMeshProUGUI Label(string name, Object parent, string text = "")
    {
        var label = Ui<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Object parent, params UnityAction[] calls)
    {
        var button = Ui<Button>(name, parent);
        // Listeners are added in the order given, which is the order a click runs them.
        foreach (var call in calls) button.onClick.AddListener(call);
        return button;
    }

    // A private [SerializeField] field, as the inspector fills it.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Sprite Art(string name) => new Sprite { name = name };
}
