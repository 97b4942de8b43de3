// The Unity player's part: the build list, what each scene holds, frames and typed commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Starts at build index 1, the main menu, and runs one command per line until Application.Quit
	/// sets the flag or input ends.
	/// </summary>
	public static void Main() {
		Load(1);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>
	/// Registration order fixes the build indices: 0 Splash, 1 MainMenu, 2 LevelSelection, and 3 to
	/// 6 for Level1 to Level4, which all share one builder.
	/// </summary>
	static Program() {
		SceneManager.scenes.Add(("Splash", () => { }));
		SceneManager.scenes.Add(("MainMenu", MainMenu));
		SceneManager.scenes.Add(("LevelSelection", LevelSelection));
		for (int i = 1; i <= 4; i++) SceneManager.scenes.Add(("Level" + i, Level));
	}

	// Plays a scene's first frame before any command.
	public static void Load(int scene) {
		SceneManager.LoadScene(scene);
		Time.Play(0.02f);
	}

	// A message or a key plays the frame it falls in.
	public static void Do(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Objects are looked up only for commands of two or more words, so a single unknown word
		// reports No active object.
		GameObject target = w.Length > 1 ? GameObject.Find(w[0]) : null;
		// Time.Play rounds to whole 0.02 s frames, so wait 1.1 plays 55 frames.
		if (w[0] == "wait") Time.Play(float.Parse(w[1]));
		else if (w[0] == "show") {
			foreach (GameObject g in GameObject.scene.Where(g => g.activeSelf))
				Console.WriteLine(g.name + " " + g.transform.position + " " + g.GetComponent<Text>()?.text + " " + g.GetComponent<Image>()?.sprite + " " + g.GetComponent<Button>()?.enabled);
		} else if (w[0] == "key") {
			// Play clears the key after one frame, so GetKeyDown sees it only in that frame.
			Input.down = Enum.Parse<KeyCode>(w[1]);
			Time.Play(0.02f);
		} else if (target != null) {
			// A third word is parsed as an int and passed to each component method named by the
			// second word, as in LevelSelection OpenLevel 4.
			target.SendMessage(w[1], w.Length > 2 ? int.Parse(w[2]) : null);
			Time.Play(0.02f);
		} else Console.WriteLine("No active object " + w[0]);
	}

	/// <summary>
	/// Deactivating before any component exists fires no OnDisable, and components added later to
	/// an inactive object get no Awake or OnEnable.
	/// </summary>
	static GameObject Make(string name, bool active = true) {
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	static void MainMenu() {
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		// buttons and hideAll share one array.
		menu.buttons = menu.hideAll = new[] { Make("Play"), Make("More"), Make("Exit") };
		menu.exitDia = Make("ExitDialog", false);
		menu.manuText = Make("Title");
		menu.manutextVS = Make("Subtitle");
		Make("Camera").AddComponent<ScreenCap>();
	}

	static void LevelSelection() {
		Exc_LevelSelection selection = Make("LevelSelection").AddComponent<Exc_LevelSelection>();
		selection.totalLevels = 4;
		selection.Levelpage1 = Make("Page1");
		selection.Levelpage2 = Make("Page2", false);
		selection.levels = new Button[4];
		for (int i = 0; i < 4; i++) {
			GameObject button = Make("LevelButton" + (i + 1));
			// Buttons sit at y 200, 220, 240 and 260, and the tests expect the arrow at the
			// highest unlocked button's y plus 30.
			button.transform.position = new Vector3(100 + 200 * i, 200 + 20 * i, 0);
			button.AddComponent<Image>().sprite = new Sprite { name = "locked" };
			(selection.levels[i] = button.AddComponent<Button>()).enabled = false;
		}
		selection.newImage = new Sprite { name = "unlocked" };
		selection.arrow = Make("Arrow");
		selection.loading = Make("Loading", false);
	}

	static void Level() {
		bulletInstantiate gun = Make("Gun").AddComponent<bulletInstantiate>();
		gun.source = gun.gameObject.AddComponent<AudioSource>();
		gun.bulletfire = new AudioClip { name = "bulletfire" };
		gun.bullet = Prefab("Bullet");
		airInstantiate fan = Make("Fan").AddComponent<airInstantiate>();
		fan.transform.forward = new Vector3(1, 0, 0);
		fan.air = Prefab("Air");
		Make("Gorilla").AddComponent<endSceneHandling>().secondGorilla = Make("SecondGorilla", false);
		MenuScriptCS menuScript = Make("MenuGroup").AddComponent<MenuScriptCS>();
		menuScript.gameObject.AddComponent<ControllerScriptCS>();
		endSceneDialogueHandling dialog = Make("EndDialog", false).AddComponent<endSceneDialogueHandling>();
		dialog.loading = Make("Loading", false);
		// The end dialog doubles as the game-over menu that MenuScriptCS activates.
		menuScript.gameOverMenu = dialog.gameObject;
		LifeGiven life = Make("GiveLife").AddComponent<LifeGiven>();
		// The canvas is this component's own object, so hiding it also stops this script's
		// updates.
		life.giveLifeCanvas = life.gameObject;
		life.timeText = life.gameObject.AddComponent<Text>();
		Make("Camera").AddComponent<ScreenCap>();
	}

	static GameObject Prefab(string name) {
		// Templates stay inactive and never update themselves, and Instantiate copies their
		// components onto active clones.
		GameObject prefab = Make(name, false);
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<destroyBulletAuto>();
		return prefab;
	}
}
