using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the start builds it, once for all tests, with the game server stand-in on a free port of
/// 127.0.0.1 serving a data folder the tests fill.
/// </summary>
public static class TestGame
{
	public static readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	static TestGame()
	{
		Directory.CreateDirectory(Data);
		int port = ((IPEndPoint)GameServer.Start(Data, 0).LocalEndpoint).Port;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		Scene.Build();
		Engine.Frame();
	}

	/// <summary>
	/// Writes a file of the server's data folder.
	/// </summary>
	public static void Serve(string path, string text)
	{
		string full = Path.Combine(Data, path);
		Directory.CreateDirectory(Path.GetDirectoryName(full));
		File.WriteAllText(full, text);
	}

	/// <summary>
	/// What the console has printed so far in the running Capture.
	/// </summary>
	public static StringWriter Output;

	/// <summary>
	/// Runs the action and gives what the console printed meanwhile.
	/// </summary>
	public static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		Output = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(Output));
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return Output.ToString();
	}

	/// <summary>
	/// Runs host commands, a frame after each, and gives what they printed.
	/// </summary>
	public static string Run(params string[] commands)
	{
		return Capture(() =>
		{
			foreach (string command in commands)
			{
				Program.Run(command);
				Engine.Frame();
			}
		});
	}

	/// <summary>
	/// Runs frames for that much game time, without waiting.
	/// </summary>
	public static void Frames(float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.FrameTime)
		{
			Engine.Frame();
		}
	}

	/// <summary>
	/// Runs frames until the condition holds, waiting on the real clock up to ten seconds.
	/// </summary>
	public static void Until(Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition(); i++)
		{
			Engine.Frame();
			Thread.Sleep(10);
		}
		Assert.True(condition());
	}

	public static T Get<T>(string name) where T : class
	{
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name == name)
			{
				return go.GetComponent<T>();
			}
		}
		return null;
	}

	public static GameObject Obj(string name)
	{
		return Get<Transform>(name).gameObject;
	}

	public static string Text(string name)
	{
		return Get<UILabel>(name).text;
	}
}
