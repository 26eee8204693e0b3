// The host's part: builds what the editor's two scenes hold, with their objects wired and their
// editor values set, and registers them so that the game's own code can load them.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer of the floor. The groundMask set below is 1 &lt;&lt; 8 = 256. Only the floor's solid
    /// box carries this layer, so a sphere check against that mask can hit nothing else.
    /// </summary>
    public const int groundLayer = 8;

    /// <summary>
    /// Starts as the game does: the menu's first frame, with the game scene ready for Play.
    /// </summary>
    public static void Start()
    {
        // Both builders are registered before any load, because LoadPending finds a scene's
        // builder by name, and the dictionary throws on a name that was never registered.
        SceneManager.Register("Menu", BuildMenu);
        SceneManager.Register("MainGameScene", BuildGame);
        // This call comes outside a frame, so the menu is built at once rather than at a frame's
        // end.
        SceneManager.LoadScene("Menu");
        // MainMenu's Awake and Start, where it declares them, run in this first frame, before the
        // host reads any command.
        Engine.Frame();
    }

    static void BuildMenu()
    {
        // These are the fields the editor would fill. The buttons and texts are children of main
        // or setting, so hiding either panel hides all of them through activeInHierarchy.
        MainMenu menu = Make("menu").AddComponent<MainMenu>();
        menu.main = Make("main", menu.gameObject);
        menu.play = Add<Button>("play", menu.main);
        menu.settings = Add<Button>("settings", menu.main);
        // The object is named quit, which is the name the host's click command takes, while the
        // field is stop.
        menu.stop = Add<Button>("quit", menu.main);
        menu.Setting = Make("setting", menu.gameObject);
        menu.fpsB = Add<Button>("fps", menu.Setting);
        menu.fpsText = Add<Text>("fpsText", menu.fpsB.gameObject);
        menu.reso = Add<Button>("reso", menu.Setting);
        menu.resotext = Add<Text>("resoText", menu.reso.gameObject);
        menu.sensiSlider = Add<Slider>("sensi", menu.Setting);
        menu.save = Add<Button>("save", menu.Setting);
        // Once setting is hidden its children count as inactive, so the host's click and slide
        // commands do not find them until it is shown again; show NAME still finds them.
        menu.Setting.SetActive(false);
    }

    static void BuildGame()
    {
        // The box's centre is half a unit down and it is 1 high, so its top is at y = 0, spanning
        // 200 by 200; CharacterController.Move stops a fall at that top.
        GameObject floor = Make("floor", null, 0, -0.5f, 0);
        floor.layer = groundLayer;
        floor.AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
        // spawn stays at the origin, so the player starts standing on the floor's top.
        GameObject spawn = Make("spawn");

        GameObject player = Make("player");
        player.tag = "Player";
        player.transform.position = spawn.transform.position;
        Inventory inventory = player.AddComponent<Inventory>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.controller = player.AddComponent<CharacterController>();
        movement.animator = player.AddComponent<Animator>();
        movement.groundCheck = Make("groundCheck", player).transform;
        movement.groundMask = 1 << groundLayer;
        // The camera is a child 1.6 above the player's position, so it follows the player's
        // position and rotation through the parent chain.
        MouseLook look = Make("camera", player, 0, 1.6f, 0).AddComponent<MouseLook>();
        look.playerBody = player.transform;

        GameObject game = Make("game");
        FpsControler fps = game.AddComponent<FpsControler>();
        DayCycle dayCycle = game.AddComponent<DayCycle>();
        dayCycle.FpsControler = fps;
        dayCycle.inventory = inventory;
        dayCycle.daytime = 20;
        beerLabo labo = game.AddComponent<beerLabo>();
        labo.maxHoublon = 100;

        UI ui = Make("UI").AddComponent<UI>();
        Text take = Add<Text>("take", ui.gameObject);
        take.text = "Press Take";
        ui.take = take.gameObject;
        ui.hud = Add<Text>("hud", ui.gameObject);
        ui.dayCycle = dayCycle;
        ui.inventory = inventory;
        ui.beerPanel = Make("beerPanel", ui.gameObject);
        ui.beerText = Add<Text>("beerText", ui.beerPanel);
        ui.houblonIn = Add<Button>("houblonIn", ui.beerPanel);
        ui.brew = Add<Button>("brew", ui.beerPanel);
        ui.takeBeer = Add<Button>("takeBeer", ui.beerPanel);
        ui.closeBeer = Add<Button>("closeBeer", ui.beerPanel);
        ui.monitorPanel = Make("monitorPanel", ui.gameObject);
        ui.monitorText = Add<Text>("monitorText", ui.monitorPanel);
        ui.waterIn = Add<Button>("waterIn", ui.monitorPanel);
        ui.temp = Add<Button>("temp", ui.monitorPanel);
        ui.closeMonitor = Add<Button>("closeMonitor", ui.monitorPanel);
        // Both panels start hidden; UI.LateUpdate shows or hides them every frame from its flags.
        ui.beerPanel.SetActive(false);
        ui.monitorPanel.SetActive(false);

        // Place spaces the spots 10 apart along x at z = 20: door at x 0, airlock 10, monitor 20,
        // tank 30, plant 40, the vats 50 to 70, trading 80 and ship 90.
        PlayerDetector at = Place("door", 0);
        door door = at.gameObject.AddComponent<door>();
        door.PlayerDetector = at;
        door.FpsControler = fps;
        door.doors1 = Make("door1", at.gameObject, -1, 1, 0).transform;
        door.doors2 = Make("door2", at.gameObject, 1, 1, 0).transform;

        at = Place("airlock", 1);
        // The airlock object carries three behaviours that share one trigger box, and each of them
        // receives the trigger messages sent to that object.
        sasBaseDoors baseDoors = at.gameObject.AddComponent<sasBaseDoors>();
        baseDoors.FpsControler = fps;
        baseDoors.doors1 = Make("inner1", at.gameObject, -1, 1, -2).transform;
        baseDoors.doors2 = Make("inner2", at.gameObject, 1, 1, -2).transform;
        sasSpaceDoor spaceDoor = at.gameObject.AddComponent<sasSpaceDoor>();
        spaceDoor.FpsControler = fps;
        spaceDoor.door = Make("outer", at.gameObject, 0, 1, 2).transform;
        sasMonitor airlock = at.gameObject.AddComponent<sasMonitor>();
        airlock.PlayerDetector = at;
        airlock.UI = ui;
        airlock.FpsControler = fps;
        airlock.oxygenFX = Make("oxygen", at.gameObject).AddComponent<ParticleSystem>();
        airlock.sasBaseDoors = baseDoors;
        airlock.sasSpaceDoors = spaceDoor;

        at = Place("monitor", 2);
        Monitor monitor = at.gameObject.AddComponent<Monitor>();
        monitor.playerDetector = at;
        monitor.UI = ui;
        monitor.waterAmount = 40;
        // This is the same Monitor that the tank and plant are given, so the monitor panel shows
        // the values they change.
        ui.monitor = monitor;

        at = Place("tank", 3);
        WaterMonitor tank = at.gameObject.AddComponent<WaterMonitor>();
        tank.inventory = inventory;
        tank.PlayerDetector = at;
        tank.UI = ui;
        tank.monitor = monitor;
        tank.water = Make("water", at.gameObject).transform;
        tank.waterAmount = 50;
        tank.fpsControler = fps;

        at = Place("plant", 4);
        HoublonGrowScript plant = at.gameObject.AddComponent<HoublonGrowScript>();
        plant.playerInventory = inventory;
        plant.monitor = monitor;
        plant.plantObject = Make("hops", at.gameObject).transform;
        plant.fpsControler = fps;
        plant.PlayerDetector = at;
        plant.UI = ui;

        string[] vatNames = { "vat-blonde", "vat-red", "vat-ipa" };
        BeerCuve[] vats = new BeerCuve[3];
        // beerType runs 1, 2, 3; UI subtracts 1 to index beerKeys, so vat-blonde maps to
        // beerBlonde and vat-ipa to beerIPA.
        for (int i = 0; i < 3; i++)
        {
            at = Place(vatNames[i], 5 + i);
            vats[i] = at.gameObject.AddComponent<BeerCuve>();
            vats[i].playerDetector = at;
            vats[i].UI = ui;
            vats[i].beerLabo = labo;
            vats[i].beerType = i + 1;
            vats[i].fpsControler = fps;
        }
        // These must match the vats' beerType order, because UI's openCuve picks the vat from its
        // display flags.
        ui.blondeCuve = vats[0];
        ui.redCuve = vats[1];
        ui.IPACuve = vats[2];

        at = Place("trading", 8);
        TradingHall trading = at.gameObject.AddComponent<TradingHall>();
        trading.FpsControler = fps;
        trading.PlayerDetector = at;
        trading.inventory = inventory;
        trading.ui = ui;
        // The three beer objects share one spot one unit up and start hidden.
        trading.blonde = Make("blonde", at.gameObject, 0, 1, 0);
        trading.red = Make("red", at.gameObject, 0, 1, 0);
        trading.IPA = Make("IPA", at.gameObject, 0, 1, 0);
        trading.blonde.SetActive(false);
        trading.red.SetActive(false);
        trading.IPA.SetActive(false);
        trading.moneyForTrade = 500;
        trading.timeMinBeforeNewBeer = 2;
        trading.timeMaxBeforeNewBeer = 5;

        at = Place("ship", 9);
        SpaceShip ship = at.gameObject.AddComponent<SpaceShip>();
        ship.FpsControler = fps;
        ship.PlayerDetector = at;
        ship.inventory = inventory;
        ship.ui = ui;
        // Local z 6 under the ship spot puts the body at world (90, 0, 26).
        ship.spaceShip = Make("body", at.gameObject, 0, 0, 6).transform;
        ship.monitor = Make("console", at.gameObject, 0, 1, 0);
        ship.timeForSell = 10;
        ship.moneyForSell = 50;
        ship.maxBeer = 10;
    }

    /// <summary>A place along the far wall, its trigger box around where the player stands.</summary>
    static PlayerDetector Place(string name, int index)
    {
        // For index 2 the spot is centred at (20, 0, 20). The 4 by 3 by 4 trigger then spans x 18
        // to 22, y −1.5 to 1.5 and z 18 to 22, and the player's feet must fall inside it.
        GameObject place = Make(name, null, 10 * index, 0, 20);
        BoxCollider box = place.AddComponent<BoxCollider>();
        box.size = new Vector3(4, 3, 4);
        box.isTrigger = true;
        return place.AddComponent<PlayerDetector>();
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        // Setting parent keeps the world position, so the local position is set only after it,
        // which makes x, y and z relative to the parent; a null parent keeps the object at the
        // root.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// The component sits on a new child of parent named name, so the host can find it by that
    /// name.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();
}
