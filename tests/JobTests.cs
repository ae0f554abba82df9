using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job run through the scenes as the player builds them.
public class JobTests {

	static JobTests () {
		Scenes.Add();
	}

	static void Load (string scene) {
		Time.timeScale = 1;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	static void Wait (float seconds) {
		for (int i = 0; i < seconds * 60; i++)
			Engine.Frame();
	}

	static bool Shows (string name) {
		return GameObject.Find(name);
	}

	[Fact]
	public void PlayButtonLoadsLevelSelection () {
		Load("MainScreen");
		Assert.True(Engine.Tap("playButton"));
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shows("levelOne") && Shows("backBtn"));
	}
}
