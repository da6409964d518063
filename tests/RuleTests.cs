/*
 * Checks the game's rules on master data directly, without playing a level. The last two tests
 * build small masters of their own in place of the loaded ones, and the last one also starts the
 * main level on them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void CurrentDiaryAndDeathSceneAreTheLatestReached()
	{
		ScenarioData.LoadMasters();
		DiaryData.LoadMasters();
		DeadsceneData.LoadMasters();
		int[] scenes = { 1, 2, 3, 5, 6, 8 };
		// Diaries and death scenes step up at the listed scenes. Scene 3 reaches diary 2 and the
		// first death scene, and scene 8 reaches diary 3 and death scene 2. Before scene 3 there
		// is no death scene.
		Assert.Equal(new[] { 1, 1, 2, 2, 3, 3 }, scenes.Select(s => { User.data.scene = s; return User.NowDiary().id; }));
		Assert.Equal(new int?[] { null, null, 1, 1, 1, 2 }, scenes.Select(s => { User.data.scene = s; return User.NowDeadscene()?.id; }));
		User.data.scene = 6;
		Assert.Equal(new[] { "3a" }, User.NowViewDiaryImages());
		User.data.scene = 7;
		Assert.Equal(new[] { "3a", "3b" }, User.NowViewDiaryImages());
	}

	[Fact]
	public void DiaryNeighboursFollowIdsNotArrayOrder()
	{
		// The masters are in the order 9, 1, 4, but neighbours go by id, so 4 has 1 before it and
		// 9 after it.
		DiaryData.Masters = new[] { 9, 1, 4 }.Select(id => new DiaryData { id = id }).ToArray();
		Assert.Equal(1, DiaryData.MasterByID(4).GetPrev().id);
		Assert.Equal(9, DiaryData.MasterByID(4).GetNext().id);
		Assert.Null(DiaryData.MasterByID(1).GetPrev());
		Assert.Null(DiaryData.MasterByID(9).GetNext());
	}

	[Fact]
	public void GaugeRunsFromZeroToOneAndStopsThere()
	{
		ScenarioData.LoadMasters();
		User.data.sceneend = TimeHelper.TickSec() + 15;
		// The gauge grows as the end nears and reads exactly 1 once the end has passed.
		Assert.InRange(User.ProgressGauge(), 0, 0.07f);
		User.data.sceneend = TimeHelper.TickSec() + 5;
		Assert.InRange(User.ProgressGauge(), 0.66f, 0.74f);
		User.data.sceneend = TimeHelper.TickSec() - 100;
		Assert.Equal(1, User.ProgressGauge());
	}

	[Fact]
	public void WithoutANextScenarioTheStoryStaysWhereItIs()
	{
		ScenarioData.Masters = new[] { new ScenarioData { id = 1, index = "room", scenetype = 1, waitsec = 5 } };
		long end = User.data.sceneend;
		User.ProgressScenario();
		Assert.Equal(1, User.data.scene);
		Assert.Equal(end, User.data.sceneend);
	}

	[Fact]
	public void ResumeLoadsTheLatestScenarioThatHasAScene()
	{
		ScenarioData.Masters = new[] {
			new ScenarioData { id = 1, index = "room", scenetype = 1, waitsec = 15 },
			new ScenarioData { id = 2, index = string.Empty, scenetype = 2 },
			new ScenarioData { id = 3, index = "end", scenetype = 2 }
		};
		// Scenario 2 has an empty index, so the room of scenario 1, the latest one with a scene,
		// is loaded.
		StartMain(2);
		Assert.NotNull(Find("ActorsField/room"));
	}
}
