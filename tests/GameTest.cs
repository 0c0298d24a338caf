using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and the scripts keep statics: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example program does, with PlayerPrefs cleared, and drives it with the
/// example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Program.Begin ();
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	/// <summary>The next start of the program, with what is stored kept; returns what it printed.</summary>
	protected string Restart ()
	{
		output.GetStringBuilder ().Clear ();
		Program.Begin ();
		return output.ToString ();
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	protected string Do (string commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string line in commands.Split ('\n')) Program.Execute (line);
		return output.ToString ();
	}

	protected static bool Active (string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Program.Named (name).GetComponent<T> ();
	}

	protected static bool ChildActive (string name, int child)
	{
		return Program.Named (name).transform.GetChild (child).gameObject.activeSelf;
	}

	/// <summary>From the menu through the shop and the level screen into the level; the arrows are set.</summary>
	protected void Play (int level)
	{
		Do ("click DogSelection RedirectToDogSelection\nclick DogSelection SelectDogPlay\nclick DogSelection SetLevelValue " + level
			+ "\nclick DogSelection LoadGamePlay\nwait 2.5");
	}

	protected void Catch ()
	{
		Do ("touch Player Thief\nclick GameManager OnAttackEvent\nwait 5.5");
	}
}
