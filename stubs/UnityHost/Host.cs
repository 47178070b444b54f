// Stand-in for the Unity player's loop and input: runs frames at 60 a second and turns typed
// commands into taps, drags, hits, the back key and waits; `show` prints what the screen holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the Unity player, driven by text commands: each command runs whole frames of a
/// fixed 1/60 second rather than frames timed by the device, and a tap finds a button by name and
/// calls its click event directly rather than raycasting a touch through the event system.
/// </summary>
public class Host
{
	const float frame = 1f / 60f;
	readonly TextWriter output;

	public bool quit { get { return Engine.quitRequested; } }

	public Host(string prefsFile, TextWriter output)
	{
		this.output = output;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.log = output.WriteLine;
		Engine.sceneBuilder = name => {
			output.WriteLine("scene " + name);
			Scenes.Build(name);
		};
		PlayerPrefs.Load(prefsFile);
		Engine.LoadNow("Main");
		Engine.RunFrame(frame);
	}

	public void Execute(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try {
			Run(w);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			output.WriteLine("can't read: " + line);
		}
	}

	void Run(string[] w)
	{
		switch (w[0]) {
		case "tap":
			Button button = FindButton(w[1]);
			if (button == null) output.WriteLine("can't tap " + w[1]);
			else Engine.RunFrame(frame, button.onClick.Invoke);
			break;
		case "drag":
			Vector2 from = new Vector2(Number(w[1]), Number(w[2]));
			Vector2 to = new Vector2(Number(w[3]), Number(w[4]));
			Input.SetTouch(TouchPhase.Began, from);
			Engine.RunFrame(frame);
			Input.SetTouch(TouchPhase.Moved, to);
			Engine.RunFrame(frame);
			Input.SetTouch(TouchPhase.Ended, to);
			Engine.RunFrame(frame);
			break;
		case "hit":
			GameObject target = Find(w[1]);
			if (target == null || target.GetComponent<Collider2D>() == null) {
				output.WriteLine("no " + w[1]);
				break;
			}
			Vector2 point = w.Length > 3 ? new Vector2(Number(w[2]), Number(w[3])) : (Vector2)target.transform.position;
			if (Engine.Hit(target, point) == 0) output.WriteLine("nothing in flight");
			Engine.RunFrame(frame);
			break;
		case "key":
			if (w[1] != "escape") throw new FormatException();
			Input.PressKey(KeyCode.Escape);
			Engine.RunFrame(frame);
			break;
		case "wait":
			for (int i = (int)Math.Round(Number(w[1]) / frame); i > 0 && !quit; i--)
				Engine.RunFrame(frame);
			break;
		case "seed":
			UnityEngine.Random.InitState(int.Parse(w[1]));
			break;
		case "show":
			Show();
			break;
		case "quit":
			Application.Quit();
			break;
		default:
			output.WriteLine("unknown command: " + w[0]);
			break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The first active object of that name in the scene.</summary>
	public GameObject Find(string name)
	{
		Transform found = Engine.Active<Transform>().Find(t => t.name == name);
		return found != null ? found.gameObject : null;
	}

	/// <summary>A button can be tapped when it is on screen, interactable and not covered.</summary>
	Button FindButton(string name)
	{
		foreach (Button b in AllVisible<Button>())
			if (b.name == name && b.interactable && !Covered(b.transform)) return b;
		return null;
	}

	/// <summary>Covered when a cover drawn over it, a child of it or a later sibling of it or of a
	/// parent, is active.</summary>
	static bool Covered(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf && Scenes.covers.Contains(t.GetChild(i).gameObject)) return true;
		for (; t.parent != null; t = t.parent) {
			for (int i = t.parent.childCount - 1; t.parent.GetChild(i) != t; i--) {
				GameObject later = t.parent.GetChild(i).gameObject;
				if (later.activeSelf && Scenes.covers.Contains(later)) return true;
			}
		}
		return false;
	}

	/// <summary>Active components that aren't on a hidden panel.</summary>
	static List<T> AllVisible<T>()
	{
		List<T> found = new List<T>();
		foreach (GameObject root in Engine.Roots())
			if (root.activeSelf) Visit(root, found);
		return found;
	}

	static void Visit<T>(GameObject go, List<T> found)
	{
		HidablePanel panel = go.GetComponent<HidablePanel>();
		if (panel != null && !panel.IsShowing()) return;
		T c = go.GetComponent<T>();
		if (c != null) found.Add(c);
		for (int i = 0; i < go.transform.childCount; i++) {
			GameObject child = go.transform.GetChild(i).gameObject;
			if (child.activeSelf) Visit(child, found);
		}
	}

	void Show()
	{
		output.WriteLine("== " + Engine.activeScene);
		foreach (Text t in AllVisible<Text>())
			if (t.text != "") output.WriteLine(t.name + ": " + t.text);
		foreach (HidablePanel p in AllVisible<HidablePanel>())
			output.WriteLine("panel " + p.name);
		foreach (Button b in AllVisible<Button>())
			output.WriteLine("button " + b.name + (b.interactable && !Covered(b.transform) ? "" : " (can't tap)") + " " + b.GetComponent<Image>().color);
		foreach (CharacterObject c in AllVisible<CharacterObject>())
			output.WriteLine("hp " + c.name + " " + c.hpBar.fillAmount.ToString("0.00") + " " + c.hpBar.color);
		foreach (Animator a in AllVisible<Animator>())
			if (a.runtimeAnimatorController != null)
				output.WriteLine("character " + a.name + " " + a.runtimeAnimatorController.name + " " + (a.state ?? "-"));
		foreach (Collider2D c in AllVisible<Collider2D>()) {
			Rigidbody2D body = c.GetComponent<Rigidbody2D>();
			output.WriteLine("object " + c.name + " " + (Vector2)c.transform.position + (body != null && body.gravityScale > 0f ? " force " + body.force : ""));
		}
		foreach (SpriteRenderer r in AllVisible<SpriteRenderer>())
			output.WriteLine("sprite " + r.name + " " + (r.sprite ? r.sprite.name : "none") + " " + r.color);
		if (SoundManager.instance != null && SoundManager.instance.bgmPlayer.isPlaying)
			output.WriteLine("music " + SoundManager.instance.bgmPlayer.clip);
	}
}
