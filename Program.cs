// The start does the engine's part: splash, menu scene, then one click or key press and frame a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Creates an empty object with its active flag set as given; each one stands for a menu panel.
	/// </summary>
	static GameObject Shown(bool active)
	{
		var shown = new GameObject();
		shown.SetActive(active);
		return shown;
	}

	/// <summary>
	/// Builds what the menu's fields point at: four panels in main_ with only the first active, the
	/// fourth also used as gunselection, a hidden loading object and five locked level buttons
	/// under lvls. Start runs only on the next Frame.
	/// </summary>
	public static mainmenu MenuScene()
	{
		var holder = new GameObject();
		var menu = holder.AddComponent<mainmenu>();
		menu.audio = holder.AddComponent<AudioSource>();
		menu.clip = new AudioClip();
		menu.main_ = new[] { Shown(true), Shown(false), Shown(false), Shown(false) };
		menu.gunselection = menu.main_[3];
		menu.loading = Shown(false);
		menu.lvls = new GameObject();
		for (int i = 0; i < 5; i++)
		{
			var button = new GameObject();
			button.transform.SetParent(menu.lvls.transform);
			button.AddComponent<Button>().interactable = false;
		}
		return menu;
	}

	static void Main()
	{
		Application.bundleIdentifier = "com.example.menu";
		new GameObject().AddComponent<testsplash>();
		// Steps 0.1 seconds per frame until the splash has loaded level 1.
		while (Application.loadedLevel != 1)
			MonoBehaviour.Frame(0.1f);
		var menu = MenuScene();
		MonoBehaviour.Frame(0);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ');
			var args = words.Skip(1).Select(w => (object)int.Parse(w)).ToArray();
			// A KeyCode name is held for the next frame only. Any other first word is called on
			// the menu by reflection, and "levelselection 3" runs only if the third button (child
			// 2) is interactable.
			if (Enum.TryParse(words[0], out KeyCode key))
				Input.held = key;
			else if (words[0] != "levelselection" || menu.lvls.transform.GetChild((int)args[0] - 1).GetComponent<Button>().interactable)
				typeof(mainmenu).GetMethod(words[0])?.Invoke(menu, args);
			MonoBehaviour.Frame(0.1f);
			// Lists the active panels in main_ order.
			var panels = new[] { "main", "level", "quit", "gun" }.Where((_, i) => menu.main_[i].activeSelf);
			Console.WriteLine($"[{string.Join(" ", panels)}] loading={menu.loading.activeSelf} level={Application.loadedLevel} currentlevel={mainmenu.currentlevel} enemies={mainmenu.totalEnemy_}");
		}
	}
}
