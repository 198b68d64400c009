// The start. Unity would load these scripts from scenes; this program does the engine's part and
// no more: it makes the objects that the game's scenes hold, wires their fields as the inspector
// would, runs frames and presses what a player's clicks reach, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The objects of the game's scenes, wired as in the inspector.</summary>
public static class Scenes
{
	/// <summary>
	/// Panels start inactive, so Shown lists only the ones a script has turned on since; until then
	/// Shown(Adds) gives an empty string.
	/// </summary>
	public static GameObject Panel(string name)
	{
		var panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The garage: the player's cars and money, with the ads and the install reward on the same object.</summary>
	public static GameObject Garage()
	{
		// The GameObject constructor adds each listed component to this one object, so Main and
		// the tests reach the ads, the install reward and the cars all through GetComponent on the
		// garage.
		var garage = new GameObject("Garage", typeof(vehicles), typeof(Adds), typeof(InstallADD));
		var cars = garage.GetComponent<vehicles>();
		cars.playermoneycount = 500;
		// The rent test reads its saved flag under rentnow3, which goes with this car number.
		cars.currentcar = 3;
		cars.newVehicle = new GameObject("Car 3", typeof(carstatistica));
		WireAds(garage.GetComponent<Adds>());
		var install = garage.GetComponent<InstallADD>();
		install.aeshown = Panel("install: shown");
		install.aenorm = Panel("install: normal");
		install.aempt = Panel("install: empty");
		install.button = new GameObject("install button");
		return garage;
	}

	/// <summary>A game mode, where the money lives on GAMEMODS.</summary>
	public static GameObject GameMode()
	{
		var mode = new GameObject("GameMode", typeof(GAMEMODS), typeof(Adds));
		// A finished ad is expected to add 1200 here, as it does in the garage: 10.5 becomes
		// 1210.5, and the saved plmoney keeps only the whole 1210.
		mode.GetComponent<GAMEMODS>().playermoney = 10.5f;
		WireAds(mode.GetComponent<Adds>());
		return mode;
	}

	/// <summary>
	/// Each reward gets three panels, and the tests expect one per outcome: empty while the service
	/// is not ready, normal when the ad is skipped, and shown when it is finished.
	/// </summary>
	static void WireAds(Adds ads)
	{
		ads.gameId = "1234567";
		ads.aeshown = Panel("money: shown");
		ads.aenorm = Panel("money: normal");
		ads.aempt = Panel("money: empty");
		ads.aeshownr = Panel("rent: shown");
		ads.aenormr = Panel("rent: normal");
		ads.aemptr = Panel("rent: empty");
	}

	public static string Shown(Adds ads) =>
		Shown(ads.aeshown, ads.aenorm, ads.aempt, ads.aeshownr, ads.aenormr, ads.aemptr);

	/// <summary>
	/// Maps a button's name to its Button. MakeButton overwrites an entry of the same name, so
	/// after a second Menu the names reach the newest menu's buttons.
	/// </summary>
	public static Dictionary<string, Button> buttons = new Dictionary<string, Button>();

	/// <summary>
	/// A name that was never made throws KeyNotFoundException; otherwise every listener on that
	/// button runs once, in the order it was added.
	/// </summary>
	public static void Click(string button) => buttons[button].onClick.Invoke();

	static T Make<T>(string name) where T : Component => new GameObject(name, typeof(T)).GetComponent<T>();

	static Button MakeButton(string name) => buttons[name] = Make<Button>(name);

	/// <summary>The main menu, with the buttons that its inspector binds to the menu's methods.</summary>
	public static mobinnputmenu Menu()
	{
		// Of the six buttons kept in fields, only Start gets a listener here; Main and the tests
		// click Garage, More, Exit and Help only after at least one frame has run.
		var menu = Make<mobinnputmenu>("Main menu");
		menu.Garage = MakeButton("Garage");
		menu.Startg = MakeButton("Start");
		menu.Exit = MakeButton("Exit");
		menu.settings = MakeButton("Settings");
		menu.help = MakeButton("Help");
		menu.more = MakeButton("More");
		menu.Startg.onClick.AddListener(menu.launch);
		MakeButton("Next").onClick.AddListener(menu.nextimg);
		MakeButton("Previous").onClick.AddListener(menu.prewimg);
		MakeButton("Back from help").onClick.AddListener(menu.BackHelpvoid);
		MakeButton("Info").onClick.AddListener(menu.info);
		MakeButton("Back from info").onClick.AddListener(menu.back);
		menu.blackscr = Make<Image>("Overlay");
		menu.backinf = Make<Image>("Info background");
		menu.infotext = Make<Text>("Info text");
		menu.ok = Make<Text>("OK");
		menu.helpim = new GameObject("Help page", typeof(Image));
		menu.infob = Panel("Info");
		menu.helpob = Panel("Help");
		menu.menu = new GameObject("Menu");
		// The help tests expect pages named help1 to help3, which are the names Resources.LoadAll
		// gives for files of those names in Resources/scrins beside the program.
		menu.resourceName = "scrins";
		return menu;
	}

	/// <summary>The music player, with two clips of 3 and 5 seconds.</summary>
	public static music Music()
	{
		var player = new GameObject("Music").AddComponent<music>();
		// Length is samples over frequency, so the clips last 3 s and 5 s, which is 150 and 250
		// frames at 0.02 s each.
		player.musicClips = new[] { AudioClip.Create("Track A", 3 * 44100, 2, 44100, false), AudioClip.Create("Track B", 5 * 44100, 2, 44100, false) };
		return player;
	}

	/// <summary>A truck with its two health labels, and a vehicle under it.</summary>
	public static monster Truck()
	{
		var truck = Make<monster>("Truck");
		truck.t1 = Make<TextMesh>("Health label 1");
		truck.t2 = Make<TextMesh>("Health label 2");
		Vehicle(truck, 0.4567f);
		return truck;
	}

	public static Motor Vehicle(monster truck, float health)
	{
		var motor = Make<Motor>("Vehicle");
		motor.health = health;
		// Setting parent adds the vehicle to the truck's children, which is where
		// GetComponentInChildren looks after checking the truck itself.
		motor.transform.parent = truck.transform;
		return motor;
	}

	/// <summary>A camera turned by the mouse's axes.</summary>
	public static GameObject Camera()
	{
		var camera = new GameObject("Camera", typeof(CameraControl), typeof(BasicCameraInput));
		camera.GetComponent<BasicCameraInput>().xInputAxis = "Mouse X";
		camera.GetComponent<BasicCameraInput>().yInputAxis = "Mouse Y";
		return camera;
	}

	/// <summary>
	/// Gives the name of the sprite now on the help page, which for a loaded sprite is its file
	/// name without the extension.
	/// </summary>
	public static string Page(mobinnputmenu menu) => menu.helpim.GetComponent<Image>().overrideSprite.name;

	public static string Shown(InstallADD install) => Shown(install.aeshown, install.aenorm, install.aempt);

	/// <summary>
	/// Returns the names of the active panels in argument order, joined by a comma and a space; if
	/// none is active it returns an empty string.
	/// </summary>
	public static string Shown(params GameObject[] panels) =>
		string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name));
}

public static class Program
{
	public static void Main()
	{
		// The tests expect 81 and -5: three to the fourth power, and the argument of larger size
		// with its sign kept.
		Console.WriteLine("MathUtil: PowNatural(3, 4) = " + MathUtil.PowNatural(3, 4) + ", MaxAbs(-5, 3) = " + MathUtil.MaxAbs(-5, 3));
		// Main never resets the engine, so the behaviours, routines and saved prefs from each
		// section stay and keep running through the frames of the later sections.
		Garage();
		GameMode();
		Menu();
		Music();
		Truck();
	}

	static void Truck()
	{
		Console.WriteLine("== Truck and camera");
		var truck = Scenes.Truck();
		Engine.Run(1);
		Console.WriteLine("Health: " + truck.t1.text + ", " + truck.t2.text);
		// Detaching the first vehicle takes it out of the truck's children, so the next lookup
		// finds only the new vehicle, whose health is 1.
		truck.GetComponentInChildren<Motor>().transform.parent = null;
		Scenes.Vehicle(truck, 1);
		Engine.Run(1);
		Console.WriteLine("A new vehicle: " + truck.t1.text + ", " + truck.t2.text);
		var camera = Scenes.Camera();
		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", -1);
		Engine.Run(10);
		Console.WriteLine("Camera after 10 frames of Mouse X 2, Mouse Y -1: " + camera.transform.eulerAngles);
	}

	static void Music()
	{
		Console.WriteLine("== Music");
		var player = Scenes.Music();
		Engine.Run(450);
		player.isPlaying = false;
		Engine.Run(300);
		Console.WriteLine("Stopped: clip " + (player.GetComponent<AudioSource>().clip?.name ?? "none"));
	}

	static void Menu()
	{
		Console.WriteLine("== Main menu");
		var menu = Scenes.Menu();
		var overlay = menu.blackscr;
		Engine.Run(1);
		Console.WriteLine("Opening: orientation " + Screen.orientation + ", overlay alpha " + overlay.color.a);
		// The tests find the overlay at alpha 0 after 100 frames and hidden after 101; this is
		// frame 101, so the line prints 0 and False.
		Engine.Run(100);
		Console.WriteLine("After 2 s: overlay alpha " + overlay.color.a + ", shown " + overlay.gameObject.activeSelf);
		Scenes.Click("Garage");
		Scenes.Click("More");
		// The help tests expect the pages to go help1, help2, help3, then wrap to help1, and
		// Previous to wrap back to help3.
		foreach (var button in new[] { "Help", "Next", "Next", "Next", "Previous" })
		{
			Scenes.Click(button);
			Console.WriteLine(button + ": help page " + Scenes.Page(menu));
		}
		Scenes.Click("Back from help");
		Scenes.Click("Info");
		Engine.Run(100);
		Console.WriteLine("Info: overlay alpha " + overlay.color.a + ", info text alpha " + menu.infotext.color.a);
		Scenes.Click("Back from info");
		Engine.Run(100);
		Console.WriteLine("Back: overlay alpha " + overlay.color.a + ", info text alpha " + menu.infotext.color.a + ", info shown " + menu.infob.activeSelf);
		Scenes.Click("Start");
		Engine.Run(101);
		Console.WriteLine("Start: overlay alpha " + overlay.color.a + ", scene asked for " + SceneManager.requested);
		Scenes.Click("Exit");
	}

	static void Garage()
	{
		Console.WriteLine("== Garage");
		var garage = Scenes.Garage();
		var ads = garage.GetComponent<Adds>();
		var cars = garage.GetComponent<vehicles>();
		// No frame has run yet, so the service is not ready and the tests expect only the money:
		// empty panel.
		ads.ShowRewardedAd();
		Console.WriteLine("Watch for money before the ads service starts: " + Scenes.Shown(ads));
		Engine.Run(1);
		ads.ShowAd();
		ads.ShowRewardedAd();
		// Advertisement.Show gives its result a frame later, so the money is read after this
		// frame: 500 plus 1200 is 1700.
		Engine.Run(1);
		Console.WriteLine("Watched: money " + cars.playermoneycount + ", saved " + PlayerPrefs.GetInt("plmoney") + "; " + Scenes.Shown(ads));
		// A skipped ad is expected to pay nothing and to show money: normal.
		Advertisement.viewer = ShowResult.Skipped;
		ads.ShowRewardedAd();
		Engine.Run(1);
		Console.WriteLine("Skipped: money " + cars.playermoneycount + "; " + Scenes.Shown(ads));
		Advertisement.viewer = ShowResult.Finished;
		ads.ShowRewardedAdrent();
		Engine.Run(1);
		Console.WriteLine("Rent watched: car 3 rented " + cars.newVehicle.GetComponent<carstatistica>().rentnow
			+ ", saved " + PlayerPrefsX.GetBool("rentnow3") + " at " + PlayerPrefs.GetString("hhr") + "; " + Scenes.Shown(ads));
		var install = garage.GetComponent<InstallADD>();
		// The tests find the connection up after 110 frames but not after 50, so this waits the
		// longer count.
		Engine.Run(110);
		Console.WriteLine("Install button shown " + install.button.activeSelf + ", internetcon " + install.internetcon);
		// Offline, this is expected to show only install: empty and pay nothing; when connected,
		// it adds 3000 and saves the total.
		install.installAPP();
		Console.WriteLine("Install the promoted app: money " + cars.playermoneycount + "; " + Scenes.Shown(install));
	}

	static void GameMode()
	{
		Console.WriteLine("== Game mode");
		var mode = Scenes.GameMode();
		var game = mode.GetComponent<GAMEMODS>();
		Engine.Run(1);
		mode.GetComponent<Adds>().ShowRewardedAd();
		Engine.Run(1);
		Console.WriteLine("Watched: money " + game.playermoney + ", saved " + PlayerPrefs.GetInt("plmoney") + ", adshown " + game.adshown);
	}
}
