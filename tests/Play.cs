using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh engine with the shell's scene builders, the start's own; the tests
/// then drive frames and taps as a player would.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.Reset();
		Engine.Out = TextWriter.Null;
		Scenes.Register();
		Constans.CHAR_NO = 1;
		MyConstants.GamePlay1 = false;
	}

	protected static int Seen(string line) { return Engine.Log.Count(l => l == line); }

	protected static SoundController Sound { get { return Object.FindObjectOfType<SoundController>(); } }

	/// <summary>Launches the game and lands on the main menu.</summary>
	protected static void Launch()
	{
		Engine.Load("Splash");
		Engine.Run(0.04f);
	}
}
