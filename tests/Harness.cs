using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the player's levels on a fresh engine, with its own save folder, the game's
/// statics reset, and what it prints and logs captured. Time is simulated, 20 frames a second.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	/// <summary>
	/// Bodies that the test web server answers with instead of the files of stubs/web.
	/// </summary>
	protected static readonly Dictionary<string, string> replies = new Dictionary<string, string>();

	protected GameTest()
	{
		Engine.Reset();
		Engine.platform = RuntimePlatform.LinuxPlayer;
		Engine.java.Clear();
		Engine.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Screen.SetResolution(960, 640, true);
		AudioListener.pause = false;
		AudioListener.volume = 1;
		ScenarioData.Masters = null;
		DiaryData.Masters = null;
		DeadsceneData.Masters = null;
		Main.instance = null;
		NewPlayer();
		AppStringHelper._init = false;
		DeviceHelper._init = false;
		replies.Clear();
		Console.SetOut(output);
		Console.SetError(log);
	}
	public void Dispose()
	{
		Console.SetOut(stdout);
		Console.SetError(stderr);
	}

	protected static UserData User { get { return UserData.instance; } }
	protected static void NewPlayer() { typeof(UserData).GetField("singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); }
	/// <summary>
	/// What a new run reads back from the save.
	/// </summary>
	protected static UserData.StoredData Saved()
	{
		UserData saved = new UserData();
		saved.Load();
		return saved.data;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 20); i++) {
			Engine.Step(0.05f);
		}
	}
	protected static GameObject Find(string path) { return Engine.Find(path); }
	protected static T Get<T>(string path) where T : Component { return Engine.Find(path).GetComponent<T>(); }
	protected static void Tap(string path = null)
	{
		Engine.Tap(path == null ? null : Engine.Find(path) ?? throw new ArgumentException("nothing active is named " + path));
		Engine.Step(0.05f);
	}
	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	protected string Said()
	{
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	/// <summary>
	/// The main level at a scenario, as after the title loaded a save there.
	/// </summary>
	protected static void StartMain(int scene = 1, int clears = 0, int ending = 1)
	{
		ScenarioData.LoadMasters();
		User.data.scene = scene;
		User.data.clearcnt = clears;
		User.data.WatchingEnding = ending;
		User.data.sceneend = TimeHelper.TickSec() + User.NowScenario().waitsec;
		Engine.LoadLevel("main");
		Run(0.2f);
	}
	protected static void FillGauge()
	{
		User.data.sceneend = TimeHelper.TickSec() - 1;
		Run(0.5f);
	}

	/// <summary>
	/// The web server that the data's URLs name, on this machine (localhost:8080).
	/// </summary>
	protected static HttpListener Serve()
	{
		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://localhost:8080/");
		server.Start();
		new Thread(() => {
			while (server.IsListening) {
				try {
					HttpListenerContext c = server.GetContext();
					string path = c.Request.Url.AbsolutePath, file = Path.Combine(AppContext.BaseDirectory, "web", path.TrimStart('/'));
					byte[] body = replies.ContainsKey(path) ? System.Text.Encoding.UTF8.GetBytes(replies[path]) : File.Exists(file) ? File.ReadAllBytes(file) : null;
					c.Response.StatusCode = body == null ? 404 : 200;
					c.Response.OutputStream.Write(body ?? new byte[0]);
					c.Response.Close();
				} catch (Exception) {
				}
			}
		}) { IsBackground = true }.Start();
		return server;
	}
}
