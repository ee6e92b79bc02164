using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a cleared scene and cleared prefs.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest ()
	{
		Engine.Reset ();
	}

	protected static void Frame ()
	{
		Engine.Frame (0.02f);
	}

	protected static void Frames (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f)
			Frame ();
	}

	// The mouse goes down for one frame; its release shows in the next.
	protected static void Press ()
	{
		Input.mouseHeld = true;
		Frame ();
		Input.mouseHeld = false;
	}

	protected static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}
}
