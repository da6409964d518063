// The start: a console player that does the engine's part for the game's scripts. It loads the
// levels, runs frames in real time and delivers taps; commands come one a line on standard input.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

string level = "title";
string save = Path.Combine(Environment.CurrentDirectory, "save");
for (int i = 0; i + 1 < args.Length; i += 2) {
	switch (args[i]) {
	case "--platform":
		Engine.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
		break;
	case "--manufacturer":
		Engine.java["android.os.Build.MANUFACTURER"] = args[i + 1];
		break;
	case "--level":
		level = args[i + 1];
		break;
	case "--save":
		save = args[i + 1];
		break;
	}
}
Directory.CreateDirectory(save);
Engine.persistentDataPath = save;
Engine.LoadLevel(level);

const float Frame = 1f / 30;
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Trim().Split(' ', 2);
	string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
	switch (words[0]) {
	case "wait":
		Run(float.Parse(rest));
		break;
	case "tap":
		GameObject target = rest == string.Empty ? null : Engine.Find(rest);
		if (rest != string.Empty && target == null) {
			Console.WriteLine("nothing active is named " + rest);
			break;
		}
		Engine.Tap(target);
		Engine.Step(Frame);
		break;
	case "pause":
	case "resume":
		Engine.Pause(words[0] == "pause");
		Engine.Step(Frame);
		break;
	case "type":
		string[] field = rest.Split(' ', 2);
		Engine.typed[int.Parse(field[0])] = field.Length > 1 ? field[1] : string.Empty;
		Engine.Step(Frame);
		break;
	case "press":
		Engine.pressed.Add(rest);
		Engine.Step(Frame);
		break;
	case "look":
		Console.Write(Engine.Look());
		break;
	case "quit":
		return;
	case "":
		break;
	default:
		Console.WriteLine("commands: wait S, tap [NAME], pause, resume, type N TEXT, press TEXT, look, quit");
		break;
	}
}

// Runs frames for the given seconds of real time, so the game's clock and the frames agree.
static void Run(float seconds)
{
	Stopwatch clock = Stopwatch.StartNew();
	double last = 0;
	while (last < seconds) {
		Thread.Sleep(1000 / 30);
		double now = Math.Min(clock.Elapsed.TotalSeconds, seconds);
		Engine.Step((float)(now - last));
		last = now;
	}
}
