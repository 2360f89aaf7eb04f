// The host: does the engine's part for the game's scripts. It builds the scenes (Scenes.cs), runs
// the frames, and turns each typed command into what a player's hand or the physics would do.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Player
{
	public static void Main()
	{
		// Builds the splash scene and runs one frame, so the splash scripts have run Start before
		// the first command is read.
		Start();
		string line;
		// Reading stops at the end of input or once Application.Quit has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Starts the game afresh at the splash.</summary>
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Resources.Add("Collide", new GameObject("Collide"));
		Application.LoadLevel("splash");
		Engine.Frame();
	}

	/// <summary>Does one command; each that the player or the physics does is followed by a frame.</summary>
	public static void Do(string line)
	{
		// Runs of spaces count as one separator, so a blank line gives no words and is not echoed.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		Console.WriteLine("> " + line);
		switch (w[0])
		{
			case "wait":
				// Seconds become whole frames of fixedDeltaTime: "wait 0.5" gives 0.5 / 0.02 = 25
				// frames. The loop stops early once the game quits, and the return skips the extra
				// frame at the end of Do.
				for (int i = (int)Math.Round(Number(w[1]) / Time.fixedDeltaTime); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				return;
			case "prefs":
				if (File.Exists(PlayerPrefs.path))
					Console.WriteLine(File.ReadAllText(PlayerPrefs.path));
				return;
			case "key":
				// Any word other than "down" releases the key.
				if (w[2] == "down")
					Input.keys.Add(w[1]);
				else
					Input.keys.Remove(w[1]);
				break;
			case "tilt":
				// Only the x axis of the tilt is set.
				Input.acceleration = new Vector3(Number(w[1]), 0, 0);
				break;
			// Show only prints, so no frame follows it.
			case "show":
				Show(Find(w[1]));
				return;
			default:
				// Every other command names its object in w[1]. An unknown object, or a touch that
				// fails, ends the command without a frame.
				GameObject go = Find(w[1]);
				if (go == null || !Touch(w, go))
					return;
				break;
		}
		Engine.Frame();
	}

	static bool Touch(string[] w, GameObject go)
	{
		GameObject other = null;
		// These commands need a second, active object named in w[2]; for the rest, other stays
		// null.
		if (w[0] == "ground" || w[0] == "enter" || w[0] == "hit")
		{
			other = Find(w[2]);
			if (other == null)
				return false;
			if (!other.activeInHierarchy)
			{
				Console.WriteLine(w[2] + " is not active");
				return false;
			}
		}
		switch (w[0])
		{
			case "click":
				go.SendMessage(w[2]);
				return true;
			case "press":
				return Pointer(go, EventTriggerType.PointerDown, new PointerEventData());
			case "release":
				return Pointer(go, EventTriggerType.PointerUp, new PointerEventData());
			case "drag":
				return Pointer(go, EventTriggerType.Drag, new PointerEventData { delta = new Vector2(Number(w[2]), Number(w[3])) });
			case "speed":
				float kmh = Number(w[2]);
				// Dividing by 3.6 turns km/h into m/s.
				go.GetComponent<Rigidbody>().velocity = go.transform.forward * (kmh / 3.6f);
				foreach (WheelCollider wheel in go.GetComponentsInChildren<WheelCollider>())
					wheel.rpm = kmh / 3.6f / (2 * (float)Math.PI * wheel.radius) * 60;
				return true;
			case "ground":
				foreach (WheelCollider wheel in go.GetComponentsInChildren<WheelCollider>())
					wheel.ground = other.GetComponent<Collider>();
				return true;
			case "enter":
				go.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
				return true;
			case "hit":
				// The single contact point lies at the struck object's own position.
				go.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = go.transform.position } } });
				return true;
		}
		Console.WriteLine("Unknown command " + w[0]);
		return false;
	}

	static bool Pointer(GameObject go, EventTriggerType type, PointerEventData eventData)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		if (trigger == null)
			Console.WriteLine(go.name + " takes no pointer events");
		else
			trigger.Execute(type, eventData);
		// A missing EventTrigger returns false, so Do runs no frame.
		return trigger != null;
	}

	/// <summary>The object at the end of a path such as Parent/Child, an active one first; null, with a message, when there is none.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// Objects matching the whole path come first when active: OrderBy puts false before true
		// and keeps the order of Engine.objects among equals.
		GameObject found = Engine.objects.Where(go => Named(go.transform, names, names.Length - 1)).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();
		if (found == null)
			Console.WriteLine("No object " + path);
		return found;
	}

	static bool Named(Transform t, string[] names, int i)
	{
		// The check walks up one parent per name and stops at the first name. The path therefore
		// need not start at a root: "Level3/CheckPoint" matches at any depth.
		return t != null && t.name == names[i] && (i == 0 || Named(t.parent, names, i - 1));
	}

	static void Show(GameObject go)
	{
		if (go == null)
			return;
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position);
		// Each component's public fields are listed, except those whose value is an ICollection,
		// such as arrays and lists.
		foreach (Component c in go.GetComponents<Component>())
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields()
				.Where(f => !(f.GetValue(c) is ICollection)).Select(f => f.Name + "=" + Text(f.GetValue(c)))));
	}

	static string Text(object value)
	{
		// A Unity object prints as its name, or "none" when it compares equal to null. Other
		// values are printed in the invariant culture, and null prints as "none".
		return value is UnityEngine.Object o ? (o == null ? "none" : o.name) : Convert.ToString(value ?? "none", CultureInfo.InvariantCulture);
	}

	static float Number(string text)
	{
		// The invariant culture makes "0.5" parse the same on any locale; text that is not a
		// number throws.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
