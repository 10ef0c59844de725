/*
 * Base for every test class: the constructor routes console output into a buffer and starts the
 * program with a fresh temporary prefs path, Run feeds command lines to the program in order, and
 * Dispose deletes the file. Tests run one at a time because the console and the game singletons
 * are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game through the program's start, with its own PlayerPrefs file.</summary>
public abstract class Play : IDisposable {
	protected readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Program.Start(prefs);
	}

	public void Dispose() {
		File.Delete(prefs);
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	protected string Printed => output.ToString();

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name) => Find(name).GetComponent<EasyFontTextMesh>().Text;
}
