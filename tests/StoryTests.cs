/*
 * Plays the story through the GameTest harness. Tests set a scenario with StartMain or load the
 * title, then tap and run time. They check the level, the saved data, and which windows and
 * objects exist. FillGauge moves the scenario end into the past and runs half a second, which lets
 * the story advance. Times add up across Run calls.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 9: the title, the story, the save, the windows, the endings and the sound.
/// </summary>
public class StoryTests : GameTest
{
	[Fact]
	public void TitleLoadsTheDataAndTheSaveAndATapAfterTheWaitStartsTheStory()
	{
		ScenarioData.LoadMasters();
		User.data.scene = 2;
		User.Save();
		// The masters and the player are cleared, so the title itself has to load the data and the
		// saved scene 2.
		ScenarioData.Masters = null;
		NewPlayer();
		Engine.LoadLevel("title");
		Run(1);
		// A tap at 1 s is ignored; one after 2.1 s in total starts main.
		Tap();
		Assert.Equal("title", Application.loadedLevelName);
		Run(1.1f);
		Tap();
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(2, User.data.scene);
		Assert.NotNull(DiaryData.Masters);
		Assert.NotNull(DeadsceneData.Masters);
	}

	[Fact]
	public void StoryMovesOnByTheSceneTypeAndSavesEachStep()
	{
		StartMain();
		Assert.NotNull(Find("ActorsField/room"));
		Assert.False(Get<UIButton>("ProgressButton").isEnabled);
		FillGauge();
		Assert.Equal(2, User.data.scene);
		Assert.Equal(2, Saved().scene);
		Assert.True(Get<UIButton>("ProgressButton").isEnabled);
		// The button moves scene 2 on to 4 and opens the death scene. The single select target
		// then leads to scene 6 and the diary.
		Tap("ProgressButton");
		Assert.Equal(4, User.data.scene);
		Assert.NotNull(Find("CoverPanel/DeadsceneWindow"));
		Run(0.2f);
		Transform cover = Find("CoverPanel").transform;
		// Exactly one target clone appears; the other-ending target needs a clear first.
		Assert.Single(Enumerable.Range(0, cover.childCount), i => cover.GetChild(i).name == "SelectTarget(Clone)");
		Assert.Null(Find("AnotherEndSelectTarget"));
		Tap("SelectTarget");
		Assert.Equal(6, User.data.scene);
		Assert.NotNull(Find("CoverPanel/DiaryWindow"));
		FillGauge();
		Assert.Equal(7, Saved().scene);
		Assert.Null(Find("DiaryWindow"));
		Assert.NotNull(Find("ActorsField/end"));
		// Scene 7 is still in main after 20 s and has reached ending1 after 40 s.
		Run(20);
		Assert.Equal("main", Application.loadedLevelName);
		Run(20);
		Assert.Equal("ending1", Application.loadedLevelName);
	}

	[Fact]
	public void SaveIsReadBackAndANewPlayerStartsAtTheBeginning()
	{
		ScenarioData.LoadMasters();
		UserData.StoredData fresh = Saved();
		Assert.Equal(1, fresh.scene);
		Assert.Equal(1, fresh.WatchingEnding);
		Assert.True(fresh.BGMOn && fresh.SEOn);
		User.data.scene = 7;
		User.data.clearcnt = 2;
		User.Save();
		// The unique key does not appear in the saved file's text.
		Assert.DoesNotContain(User.data.UniqueKey, File.ReadAllText(Path.Combine(Engine.persistentDataPath, "UserData")));
		UserData.StoredData back = Saved();
		Assert.Equal(7, back.scene);
		Assert.Equal(2, back.clearcnt);
		Assert.Equal(User.data.UniqueKey, back.UniqueKey);
		Assert.Contains("Loaded Scene 7", log.ToString());
		// With the player cleared, the title reads the save again, so main opens on scene 7's
		// "end" actors.
		NewPlayer();
		Engine.LoadLevel("title");
		Run(2.1f);
		Tap();
		Run(0.1f);
		Assert.NotNull(Find("ActorsField/end"));
	}

	[Fact]
	public void DiaryShowsTheCurrentEntryAndPagesThroughTheUnlockedOnes()
	{
		StartMain(2);
		Tap("DiaryButton");
		// At scene 2 only the first diary is open. Both page buttons are off and Next is grey.
		Assert.Equal("1b", Get<UITexture>("DiaryWindow/Page2").mainTexture.name);
		Assert.False(Get<UIButton>("DiaryWindow/Prev").isEnabled);
		Assert.False(Get<UIButton>("DiaryWindow/Next").isEnabled);
		Assert.Equal(Color.grey, Get<UIButton>("DiaryWindow/Next").defaultColor);
		StartMain(6);
		Tap("DiaryButton");
		// Scene 6 shows only image 3a, so the second page is hidden; Prev goes back to 2b.
		Assert.Equal("3a", Get<UITexture>("DiaryWindow/Page1").mainTexture.name);
		Assert.False(Get<UITexture>("DiaryWindow/Page2").enabled);
		Tap("DiaryWindow/Prev");
		Assert.True(Get<UITexture>("DiaryWindow/Page2").enabled);
		Assert.Equal("2b", Get<UITexture>("DiaryWindow/Page2").mainTexture.name);
		Assert.True(Get<UIButton>("DiaryWindow/Next").isEnabled);
		Tap("DiaryWindow/Next");
		Assert.Equal("3a", Get<UITexture>("DiaryWindow/Page1").mainTexture.name);
		Tap("DiaryWindow/Close");
		Assert.Null(Find("DiaryWindow"));
		Assert.False(Main.instance.OpenDiary);
		Assert.True(Main.instance.BaseIF.activeSelf);
	}

	[Fact]
	public void MemoOpensWithLineBreaksAndClosesOnlyInSceneTypesOneTwoAndFour()
	{
		StartMain();
		Tap("Book");
		Assert.Equal("Gone to the hall.\nBack before dark.", Get<UILabel>("MemoWindow/Text").text);
		Assert.Equal("1", Get<UITexture>("MemoWindow/Pic").mainTexture.name);
		Assert.False(Main.instance.BaseIF.activeSelf);
		Tap("MemoWindow/Close");
		Assert.Null(Find("MemoWindow"));
		Assert.False(Main.instance.OpenMemo);
		Assert.True(Main.instance.BaseIF.activeSelf);
		// At scene 7 tapping the book opens nothing, so the cover panel stays empty.
		User.data.scene = 7;
		Tap("Book");
		Assert.Equal(0, Main.instance.CoverPanel.transform.childCount);
	}

	[Fact]
	public void DeathSceneIgnoresTapsForFourSecondsThenFadesAndCloses()
	{
		StartMain(2);
		Tap("ProgressButton");
		Run(0.1f);
		Assert.Equal("The stairs gave way.\nTry once more.", Get<UILabel>("DeadsceneWindow/Body").text);
		Assert.Equal("1", Get<UITexture>("DeadsceneWindow/Pic").mainTexture.name);
		Assert.Equal("5", Get<UILabel>("DeadsceneWindow/Count").text);
		Assert.False(Main.instance.BaseIF.activeSelf);
		// A tap right away and the 3.5 s mark bring no fade. Past 4 s a tap starts the fade, and
		// the window closes between 7.8 and 8.1 s later.
		Tap("DeadsceneWindow");
		Run(3.5f);
		Assert.False(Get<TweenAlpha>("DeadsceneWindow/Pic").enabled);
		Run(0.5f);
		Tap("DeadsceneWindow");
		Assert.True(Get<TweenAlpha>("DeadsceneWindow/Pic").enabled);
		Run(7.8f);
		Assert.True(Main.instance.ViewingDead);
		Run(0.3f);
		Assert.Null(Find("DeadsceneWindow"));
		Assert.False(Main.instance.ViewingDead);
		Assert.True(Main.instance.BaseIF.activeSelf);
	}

	[Fact]
	public void AfterAClearTheAnotherEndTargetTakesTheBranch()
	{
		StartMain(4, 1);
		Assert.NotNull(Find("CoverPanel/SelectTarget"));
		// With one clear both targets appear, the other-ending one at (-120, 50).
		Assert.Equal(new Vector3(-120, 50, 0), Find("AnotherEndSelectTarget").transform.localPosition);
		Tap("AnotherEndSelectTarget");
		Assert.Equal(8, User.data.scene);
		Assert.Equal(2, User.data.WatchingEnding);
		Assert.Null(Find("SelectTarget"));
		// Sixteen seconds move scene 8 on to 9 without a tap.
		Run(16);
		Assert.Equal(9, User.data.scene);
		Tap("ProgressButton");
		Assert.Equal("ending2b", Application.loadedLevelName);
	}

	[Fact]
	public void EndingsFollowTheRouteAndClearTheGame()
	{
		Engine.LoadLevel("title");
		Run(0.1f);
		StartMain(7);
		Assert.NotNull(Find("Jingle"));
		// Forty seconds at scene 7 reach ending1. Returning from it counts a clear and saves scene
		// 1.
		Run(40);
		Assert.Equal("ending1", Application.loadedLevelName);
		Assert.Contains("sound ed1", Said());
		Assert.Null(Find("Jingle"));
		Tap("ReturnButton");
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(1, User.data.clearcnt);
		Assert.Equal(1, Saved().scene);
		StartMain(9, 1, 2);
		Tap("ProgressButton");
		Run(0.1f);
		Assert.Equal("ending2b", Application.loadedLevelName);
		Assert.Contains("sound ed2", Said());
		Tap("ReturnButton");
		// After ending2b the return keeps going: ending1b comes at 49.8 s and ending2 just after.
		// It leaves two clears and ending 1 again, and a tap after 2.1 s goes to the title.
		Run(49.8f);
		Assert.Equal("ending1b", Application.loadedLevelName);
		Run(0.3f);
		Assert.Equal("ending2", Application.loadedLevelName);
		Assert.Equal(2, User.data.clearcnt);
		Assert.Equal(1, User.data.WatchingEnding);
		Run(2.1f);
		Tap();
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void EndCameraSequenceShrinksThenClosesTheCentredView()
	{
		StartMain(7);
		Camera main = Find("MainCamera").camera;
		Rect full = main.rect;
		Run(1.2f);
		Assert.True(Main.instance.EndCamera.activeSelf);
		Run(5);
		Assert.InRange(main.rect.width, 0.2f, 0.99f);
		Assert.Equal(0.5f, main.rect.x + main.rect.width / 2, 3);
		// A press of 0.15 narrows the view to 0.6 of its full width and keeps it centred on 0.5.
		Find("Main").SendMessage("SetCameraPress", 0.15f);
		Assert.Equal(0.6f * full.width, main.rect.width, 3);
		Assert.Equal(0.5f, main.rect.x + main.rect.width / 2, 3);
		// Twelve seconds later the view is closed, the end camera sits at z 22, and both lights
		// are off.
		Run(12);
		Assert.Equal(0, main.rect.width, 3);
		Assert.Equal(22, Main.instance.EndCamera.transform.localPosition.z, 3);
		Assert.False(Main.instance.GoEndLight.activeSelf || Main.instance.GoEndLight2.activeSelf);
	}

	[Fact]
	public void SoundButtonTurnsAllSoundOffAndEachScenarioKeepsItsBgm()
	{
		StartMain();
		Assert.Contains("sound bgm1", Said());
		Tap("SoundButton");
		Assert.Equal("OFF", Get<UILabel>("SoundButton/Label").text);
		// OFF sets the sound volume to 0, saves BGMOn as false, and silences the balloon.
		Assert.Equal(0, NGUITools.soundVolume);
		Assert.False(Saved().BGMOn);
		Tap("Balloon");
		Assert.DoesNotContain("sound", Said());
		Tap("SoundButton");
		Assert.Equal("ON", Get<UILabel>("SoundButton/Label").text);
		FillGauge();
		// Turning sound back on does not restart bgm1; the next scenario brings in bgm2.
		Assert.DoesNotContain("sound bgm", Said());
		Tap("ProgressButton");
		Assert.Contains("sound bgm2", Said());
		Assert.Equal("bgm2", Find("Main").audio.clip.name);
	}
}
