/*
 * Tests for the loading scene: SceneSwitcher is expected to load the loading scene first, show a
 * tip for the chosen mode, and load the next scene later. Host replaces Engine.SceneLoader so each
 * requested index is recorded instead of loaded, and it builds the loading scene when that index
 * is asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests {

	private static List<int> Host() {
		Engine.Reset();
		List<int> loaded = new List<int>();
		Engine.SceneLoader = i => {
			loaded.Add(i);
			if (i == Scene.LoadingSceneIndex) {
				GameHost.BuildLoadingScene();
			}
		};
		return loaded;
	}

	[Fact]
	public void LoadingSceneShowsTheModesTipThenLoadsTheArena() {
		List<int> loaded = Host();
		GlobalManager.setModeIndex(2);
		GlobalManager.setUnitySceneIndex(3);
		SceneSwitcher.SwitchToGame();
		Assert.Equal(new[] { 6 }, loaded);
		Engine.Step();
		Assert.Equal(SceneSwitcher.RaceModeTips, GameHost.loading.GetComponent<SceneSwitcher>().desc.text);
		Assert.False(GameHost.loading.GetComponent<SceneSwitcher>().s1.active);
		// The second scene has not loaded after 2.5 s and has loaded by 3.5 s.
		Engine.Run(2.5f);
		Assert.Equal(new[] { 6 }, loaded);
		Engine.Run(1);
		Assert.Equal(new[] { 6, 4 }, loaded);
	}

	[Fact]
	public void CrownModeKeepsItsHintsAndTheGarageShowsNoTip() {
		List<int> loaded = Host();
		GlobalManager.setModeIndex(1);
		SceneSwitcher.SwitchToGame();
		Engine.Step();
		Assert.True(GameHost.loading.GetComponent<SceneSwitcher>().s2.active);

		// Host resets the Engine and returns a new list, so the garage switch is recorded
		// separately.
		loaded = Host();
		// In the garage switch the description is hidden and no tip is shown. The next scene loads
		// after one frame instead of after a delay.
		SceneSwitcher.SwitchToGarage();
		SceneSwitcher switcher = GameHost.loading.GetComponent<SceneSwitcher>();
		Assert.False(switcher.desc.gameObject.active);
		Assert.False(switcher.s1.active);
		Assert.Equal(new[] { 6 }, loaded);
		Engine.Step();
		Assert.Equal(new[] { 6, 0 }, loaded);
	}
}
