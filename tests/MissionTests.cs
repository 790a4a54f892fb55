/*
 * Checks how missions are completed, saved by index and dispatched into a run. States writes one
 * character per mission in getAllMissions order, 1 for completed and 0 otherwise, so "0100000"
 * means only the second of seven is done.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionTests
{
	static string States()
	{
		string states = "";
		foreach (Mission m in MissionDispatcher.getAllMissions())
			states += m.state == Mission.State.Completed ? "1" : "0";
		return states;
	}

	[Fact]
	public void MissionCompletedInARunIsSavedAndNotDispatchedAgain()
	{
		string folder = Game.Start();
		Assert.Contains("Mission 2/Name: Collector - Novice", Game.Do("load GameScene", "run 2", "texts"));
		// Turning the tutorial off and playing 200 frames completes the mission at index 1,
		// Collector - Novice, with its feedback sound playing.
		Game.Do("tap CurrentMissions/TutorialToggle", "key Return", "run 200");
		Assert.Equal("0100000", States());
		Assert.True(AudioControl.Instance.missionFeedbackAudio.isPlaying);
		Assert.True(MissionCompleted.Instance.transform.position.y < 700);

		Game.Start(folder);
		Assert.Equal("0100000", States());
		string texts = Game.Do("load GameScene", "run 2", "texts");
		Assert.DoesNotContain("Collector - Novice", texts);
		Assert.Contains("Mission 3/Name: Runner - Regular", texts);
	}

	// Saved states by quest index: Runner, Collector, Hunter (Novice), the same (Regular), Runner (Advanced).
	[Theory]
	[InlineData("0000000", "Runner - Novice|Collector - Novice|Hunter - Novice")]
	[InlineData("1010000", "Collector - Novice|Runner - Regular|Collector - Regular")]
	[InlineData("1111100", "Hunter - Regular|Runner - Advanced")]
	public void OpenMissionsAreDispatchedByRankThreeAtMost(string states, string names)
	{
		Game.Start();
		List<Mission> all = MissionDispatcher.getAllMissions();
		for (int i = 0; i < all.Count; i++)
			all[i].state = states[i] == '1' ? Mission.State.Completed : Mission.State.Opened;
		string texts = Game.Do("load GameScene", "run 2", "texts");
		string[] expected = names.Split('|');
		for (int i = 0; i < expected.Length; i++)
			Assert.Contains("Mission " + (i + 1) + "/Name: " + expected[i] + "\n", texts);
		// Each shown mission is taken to print two labels with this prefix: three missions give 6
		// matches, 7 pieces, and 7 / 2 = 3.
		Assert.Equal(expected.Length, texts.Split("CurrentMissions/Mission ").Length / 2);
		Assert.Equal(expected.Length, MissionDispatcher.getLastDispatchedMissions().Count);
	}

	[Fact]
	public void ProfileRestoresMissionStatesByIndexAndLeavesUnsavedOnesOpen()
	{
		string folder = Game.Start();
		List<Mission> all = MissionDispatcher.getAllMissions();
		all[0].state = all[4].state = Mission.State.Completed;
		Profile.Save();
		Game.Start(folder);
		Assert.Equal("1000100", States());

		// A save from before the last mission existed: its list is one shorter.
		all = MissionDispatcher.getAllMissions();
		foreach (Mission m in all)
			m.state = Mission.State.Completed;
		// Destroying the last mission shortens the saved list to six, so after the restart the
		// seventh has no saved state and stays open.
		Object.DestroyImmediate(all[6].gameObject);
		Profile.Save();
		Game.Start(folder);
		Assert.Equal("1111110", States());
	}
}
