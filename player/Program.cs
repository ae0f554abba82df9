// Does the Unity player's part: loads MainScreen, then turns typed commands into frames and touches.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Add();
Engine.UsePrefsFile("PlayerPrefs.txt");
Application.LoadLevel("MainScreen");
Engine.Frame();

string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float x = 0, y = 0;
	bool number = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
	if (words.Length == 0)
		continue;
	if (words[0] == "show" && words.Length == 1)
		Show();
	else if (words[0] == "tap" && words.Length == 2) {
		if (Engine.Tap(words[1]))
			Engine.Frame();
		else
			Console.WriteLine("no active object named " + words[1]);
	}
	else if (words[0] == "drag" && words.Length == 3 && number && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
		Engine.Drag(new Vector2(x, y));
		Engine.Frame();
	}
	else if (words[0] == "wait" && words.Length == 2 && number && x >= 0)
		for (int i = 0; i < Math.Max(1, (int)(x * 60)); i++)
			Engine.Frame();
	else
		Console.WriteLine("unknown command: " + line);
}

// Each active object under its parent (a camera with its field of view, a bar with its scale), then the time scale and the loaded scene.
void Show () {
	foreach (GameObject root in GameObject.FindObjectsOfType<GameObject>())
		if (root.transform.parent == null)
			Print(root.transform, "");
	Console.WriteLine("timeScale " + Time.timeScale + ", scene " + Engine.Scenes[Application.loadedLevel].name);
}

void Print (Transform t, string indent) {
	string text = indent + t.name + " at " + t.position + " rotation " + t.eulerAngles;
	if (t.GetComponent<TextMesh>())
		text += " text " + t.GetComponent<TextMesh>().text;
	if (t.audio)
		text += t.audio.isPlaying ? " playing" : " silent";
	if (t.GetComponent<Camera>())
		text += " fieldOfView " + t.GetComponent<Camera>().fieldOfView;
	if (t.renderer)
		text += " scale " + t.localScale;
	Console.WriteLine(text);
	foreach (Transform child in t)
		if (child.gameObject.activeInHierarchy)
			Print(child, indent + "  ");
}
