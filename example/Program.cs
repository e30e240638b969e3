// Example host: does the Unity player's part. It puts each level's objects in when the scripts load
// it (the table in Load stands in for the scenes), then plays a frame of 1/60 s for each line typed.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Any argument equal to "desktop" turns the runner's MoblileControls off in Level1.
bool desktop = args.Contains("desktop");
// Carried across loads: each gameMenu load passes the previous music object to the new GameMusic,
// and Level1 passes the current one to MenuMusic.
GameObject menuMusic = null;
// Set only in Level1; the output line tests it with Object's bool conversion, which is false once
// a later load destroys it.
GUITexture countdown = null;
// The collider that the "hit" command sends to the player.
Collider crate = null;
// Name of the level Load last built; Frame compares it with loadedLevelName to spot a load made by
// a script.
string level = null;

// Runs after LoadLevel has destroyed the unkept objects; an unlisted level name gets no objects.
void Load ()
{
	level = Application.loadedLevelName;
	switch (level) {
	case "gameMenu":
		new GameObject("Menu").AddComponent<scenesswitch>();
		// The old object is captured first because the lambda runs inside AddComponent, after
		// menuMusic already holds the new object.
		GameObject kept = menuMusic;
		menuMusic = new GameObject("Menu Music");
		menuMusic.AddComponent<GameMusic>(m => m.gameMusic = kept);
		break;
	case "HowtoPlay":
		new GameObject("Page").AddComponent<NextPage>().gameObject.AddComponent<returntomenu>();
		break;
	case "Obstacle":
		new GameObject("Page").AddComponent<NextPage2>().gameObject.AddComponent<returntomenu2>();
		break;
	case "Credits":
		new GameObject("Page").AddComponent<returntomenu>();
		break;
	case "Level1":
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(-2.5f, 0, 0);
		new GameObject("Main Camera") { tag = "MainCamera" }.transform.position = new Vector3(0, 3, -6);
		player.AddComponent<Runner_Mobile_Swipe>(r => r.MoblileControls = !desktop);
		countdown = new GameObject("Countdown").AddComponent<GUITexture>();
		// Named "3", "2" and "1" so the output line can print which image is showing.
		countdown.gameObject.AddComponent<Countdown>(c => c.images = new[] { "3", "2", "1" }.Select(n => new Texture { name = n }).ToArray());
		new GameObject("Killing Floor") { tag = "KillingFloor" }.transform.position = new Vector3(0, -10, 0);
		crate = new GameObject("Crate") { tag = "Obstacle" }.AddComponent<Collider>();
		crate.transform.position = new Vector3(2.5f, 0, 40);
		crate.gameObject.AddComponent<KillingFloor>();
		new GameObject("Game").AddComponent<MenuMusic>(m => m.menuMusic = menuMusic);
		break;
	}
}

// If a script loads a level during the frame, Load builds it at once and its scripts start on the
// next frame.
void Frame (string[] keys = null, Touch[] touches = null, Vector2? click = null)
{
	Engine.Frame(1 / 60f, keys, touches, click);
	if (Application.loadedLevelName != level)
		Load();
}

float Number (string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

Application.LoadLevel("gameMenu");
Load();
// Ends at the end of input or once Application.Quit clears isPlaying.
for (string line; Application.isPlaying && (line = Console.ReadLine()) != null; ) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.FirstOrDefault()) {
	case "wait":
		// "wait 0.5" plays 30 frames.
		for (int i = 0; i < Math.Round(Number(w[1]) * 60); i++)
			Frame();
		break;
	case "touch":
		// The phase name is case-insensitive, e.g. "touch began 100 100".
		Frame(touches: new[] { new Touch { phase = Enum.Parse<TouchPhase>(w[1], true), position = new Vector2(Number(w[2]), Number(w[3])) } });
		break;
	case "click":
		Frame(click: new Vector2(Number(w[1]), Number(w[2])));
		break;
	case "hit":
		// Nothing is sent when no Player object exists; a frame is still played.
		GameObject.FindGameObjectWithTag("Player")?.SendMessage("OnTriggerEnter", crate);
		Frame();
		break;
	case "move":
		Engine.objects.Find(o => o.name == w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
		Frame();
		break;
	default:
		// Any other line presses its words as key names for one frame, e.g. "left space"; an empty
		// line plays a frame with no keys.
		Frame(w);
		break;
	}
	// Prints the level, the time and every object's position, plus the countdown's current image
	// while it lives.
	Console.WriteLine($"{Application.loadedLevelName} t={Time.time:0.00}"
		+ string.Concat(Engine.objects.Select(o => $" | {o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}, {o.transform.position.z:0.00})"))
		+ (countdown ? $" | countdown {countdown.texture?.name}" : ""));
}
