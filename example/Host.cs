using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's host part: registers the scenes in build order and builds each from code, runs frames,
/// and passes on the taps, keys and collisions typed on standard input.
/// </summary>
public static class Host
{
	/// <summary>
	/// Commands are read until the engine quits or standard input ends.
	/// </summary>
	static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Start ()
	{
		// Scenes are registered in build order, so mainMenu is index 0 and Load (0) opens it.
		// AdScene builds no objects.
		Engine.Register (("mainMenu", MainMenu), ("splash", Splash), ("GamePlay", Track<SimpleGUI>), ("Beach", Track<GUIBeach>),
			("Shop", Shop), ("AdScene", () => { }));
		Engine.Load (0);
	}

	/// <summary>Runs one command: wait S, click NAME, key Escape, hit NAME, enter NAME or show NAME.</summary>
	public static void Run (string command)
	{
		Console.WriteLine ("> " + command);
		// The count of 2 keeps any spaces in the name. A command with no name gets "".
		string[] words = command.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words [1] : "";
		try {
			switch (words [0]) {
			case "wait":
				// The invariant culture makes "0.1" parse the same on every machine locale.
				Engine.Run (double.Parse (name, CultureInfo.InvariantCulture));
				break;
			case "click":
				// Only a public parameterless method declared on the behaviour's own class counts,
				// so inherited MonoBehaviour methods are never clicked.
				MonoBehaviour target = Engine.Behaviours ().Find (b => Button (b, name) != null);
				if (target == null) Console.WriteLine ("no button " + name);
				else {
					Button (target, name).Invoke (target, null);
					// One frame runs after the click so its effects show before the next command.
					Engine.Frame ();
				}
				break;
			case "key":
				if (Enum.TryParse (name, out KeyCode key)) Engine.KeyDown (key);
				else Console.WriteLine ("no key " + name);
				break;
			case "hit":
				Touch (name, "OnCollisionEnter");
				break;
			case "enter":
				Touch (name, "OnTriggerEnter");
				break;
			case "show":
				Show (name);
				break;
			default:
				Console.WriteLine ("unknown command " + words [0]);
				break;
			}
		} catch (Exception e) {
			// Reflection wraps a thrown exception in another one, so the inner message is printed
			// when there is one.
			Console.WriteLine ("error " + (e.InnerException ?? e).Message);
		}
	}

	static MethodInfo Button (MonoBehaviour b, string name) =>
		b.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);

	/// <summary>The runner collides with, or enters, a new object whose name and tag are NAME.</summary>
	static void Touch (string name, string message)
	{
		GameObject runner = Engine.Find ("player");
		if (runner == null) {
			Console.WriteLine ("no runner in " + Engine.sceneName);
			return;
		}
		// The object is both named and tagged NAME, so a handler that checks either one matches
		// it.
		GameObject other = new GameObject (name) { tag = name };
		other.AddComponent<Rigidbody> ();
		// OnCollisionEnter gets a Collision wrapping the object. OnTriggerEnter gets the object's
		// new Collider.
		runner.SendMessage (message, message == "OnCollisionEnter" ? new Collision (other) : other.AddComponent<Collider> ());
		Engine.Frame ();
	}

	static void Show (string name)
	{
		GameObject o = Engine.Find (name);
		if (o == null) {
			Console.WriteLine ("no " + name + " in " + Engine.sceneName);
			return;
		}
		// The angle is reduced mod 360 and printed as at most one decimal, so 370.25 prints
		// "10.2".
		string line = FormattableString.Invariant ($"{name} {(o.activeSelf ? "shown" : "hidden")} at {o.transform.localPosition} turned {o.transform.localEulerAngles.y % 360:0.#}");
		if (o.GetComponent<UnityEngine.UI.Text> () != null) line += " text \"" + o.GetComponent<UnityEngine.UI.Text> ().text + "\"";
		if (o.GetComponent<UnityEngine.UI.Image> () != null) line += FormattableString.Invariant ($" fill {o.GetComponent<UnityEngine.UI.Image> ().fillAmount:0.##}");
		if (o.GetComponent<AudioSource> () != null) line += " audio " + (o.GetComponent<AudioSource> ().enabled ? "enabled" : "disabled");
		Console.WriteLine (line);
	}

	/// <summary>
	/// This reuses an existing object of that name, so repeated calls share one object instead of
	/// making duplicates.
	/// </summary>
	static GameObject Obj (string name) => Engine.Find (name) ?? new GameObject (name);

	/// <summary>
	/// Adds the behaviour to the object NAME and fills its public object fields with the scene's objects
	/// of the same names, made where missing.
	/// </summary>
	static T Add<T> (string name) where T : MonoBehaviour
	{
		T b = Obj (name).AddComponent<T> ();
		// Fields are matched by name. A component field reuses that object's component or adds
		// one. Fields of other types are left alone.
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof (GameObject)) f.SetValue (b, Obj (f.Name));
			else if (f.FieldType == typeof (AudioClip)) f.SetValue (b, new AudioClip { name = f.Name });
			else if (typeof (Component).IsAssignableFrom (f.FieldType))
				f.SetValue (b, Obj (f.Name).GetComponent (f.FieldType) ?? Obj (f.Name).AddComponent (f.FieldType));
		return b;
	}

	static void Hide (params string[] names)
	{
		foreach (string name in names) Obj (name).SetActive (false);
	}

	static void MainMenu ()
	{
		Add<MainMenuScript> ("menu").gameObject.AddComponent<AudioSource> ();
		Obj ("game_audio").AddComponent<AudioSource> ();
		Obj ("loading_Panel").AddComponent<Animation> ();
		new GameObject ("ads").AddComponent<adInitialize> ();
		// Hide goes through Obj, so panels missing from the scene are made and then hidden.
		Hide ("MenuPanel", "levelScreenpanel", "settingPanel", "quitPanel", "loading_Panel", "soundOffObj", "MusicOffObj");
		// Stages 2 to 15 start locked.
		Hide (Enumerable.Range (2, 14).Select (i => (i < 11 ? "Level" : "Level_") + i).ToArray ());
	}

	static void Splash ()
	{
		Add<splash> ("splash");
		Hide ("Bg");
	}

	/// <summary>GamePlay (track speed 45, SimpleGUI) or Beach (track speed 15, GUIBeach).</summary>
	static void Track<T> () where T : MonoBehaviour
	{
		hoMove track = new GameObject ("track").AddComponent<hoMove> ();
		track.speed = typeof (T) == typeof (SimpleGUI) ? 45 : 15;
		// The track starts still, and its z stays 0 until it is enabled.
		track.enabled = false;
		// A fresh runner is made under the track so it moves with it. Later Obj ("player") calls
		// find this one.
		new GameObject ("player").transform.parent = track.transform;
		Obj ("player").AddComponent<AudioSource> ();
		Obj ("duck").tag = "duck";
		Obj ("mainCam").AddComponent<cameraShake> ();
		Obj ("music").AddComponent<AudioSource> ();
		Obj ("music").AddComponent<chkSound> ();
		Obj ("pickup").AddComponent<rotateItself> ();
		Obj ("MagnetBlueRed").AddComponent<rotateItself> ();
		Add<playerControl> ("player");
		// The GUI script and the tilt control share the "gui" object.
		Add<T> ("gui");
		Add<TiltControl> ("gui");
		Hide ("splashEffect", "boostEffect", "coinEffect", "ballEffect", "magEffectObj", "BallEffectObj", "BoostEffectObj",
			"set_1", "set_2", "set_3", "drops", "shieldEffect", "gameOverPanel", "levelClearPanel");
	}

	static void Shop ()
	{
		Obj ("item_1").AddComponent<rotateItself> ();
		Obj ("item_2").AddComponent<rotateItself> ();
	}
}
