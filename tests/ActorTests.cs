/*
 * Checks the game's side features through the GameTest harness. Each test loads a level, acts with
 * Tap and Run, then compares what the game printed or logged, or what it left in the scene. Said
 * empties the captured output, so a bare Said() call drops lines that a later check should not
 * see. Times add up across Run calls.
 */
using System.Collections;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 10 to 19: share, the actors, screen fitting, links, the banner, notifications, ads, debug
/// and the helpers.
/// </summary>
public class ActorTests : GameTest
{
	[Theory]
	[InlineData(RuntimePlatform.Android, "https://play.google.com/")]
	[InlineData(RuntimePlatform.IPhonePlayer, "https://itunes.apple.com/")]
	public void ShareSendsTheMessageAndLinkOfThePlatform(RuntimePlatform platform, string link)
	{
		Engine.platform = platform;
		StartMain();
		Tap("ShareButton");
		Assert.Matches("share .+ " + link, Said());
	}

	[Fact]
	public void ActorsAnswerTapsAndAllButClickToDestroyRefuseWhileAnOverlayIsOpen()
	{
		StartMain();
		// The book opens the memo. While the memo is open, the lamp, doll and bell print nothing
		// and the lamp stays lit.
		Tap("Book");
		Said();
		Tap("Lamp");
		Tap("Doll");
		Tap("Bell");
		Assert.Equal(string.Empty, Said());
		Assert.True(Find("Lamp").light.enabled);
		// The curtain still goes away with the memo open.
		Tap("Curtain");
		Assert.Null(Find("Curtain"));
		Tap("MemoWindow/Close");
		Tap("Balloon");
		Tap("Food");
		Tap("Lamp");
		Tap("Doll");
		Tap("Bell");
		Tap("Knife");
		// Thunder lines are removed first, because the timed thunder may fall inside this stretch
		// of taps.
		Assert.Equal("sound page\nsound balloon\nsound foodtap\nsound select\nsound bell\nvibrate\nsound blooded\n", Said().Replace("sound thunder\n", ""));
		Assert.Null(Find("Balloon"));
		Assert.Null(Find("Food"));
		Assert.False(Find("Lamp").light.enabled);
		Assert.NotNull(Find("Doll/Ghost"));
		Tap("Body");
		Tap("Shadow");
		// 2.9 s is 58 frames. DeltaAngle turns the stored 0 to 360 angle into -180 to 180, so the
		// tilt reads about 14 degrees.
		Run(2.9f);
		Assert.InRange(Mathf.DeltaAngle(0, Find("Body").transform.localEulerAngles.x), 12, 16);
		Assert.InRange(Find("Shadow").transform.localScale.x, 1.9f, 2);
		Assert.Contains("sound hanged\nsound limp\n", Said());
	}

	[Fact]
	public void TimedActorsAppearLeaveAndMoveOnTheirOwn()
	{
		StartMain();
		Assert.Equal(5, Find("Leaves").transform.childCount);
		Assert.NotNull(Find("Spawner/Seed"));
		Assert.True(Find("Candle").renderer.enabled);
		Assert.Null(Find("Sign/Text"));
		// The checkpoints add up: the sign text is there at 2.5 s, the spark is gone by 3.5 s, the
		// smoke and text are gone by 6 s, and thunder has sounded by 20 s.
		Run(2.5f);
		Assert.NotNull(Find("Sign/Text"));
		Assert.True(Find("Head").transform.localPosition.y > 1);
		Run(1);
		Assert.Null(Find("Spark"));
		Run(2.5f);
		Assert.Null(Find("Smoke"));
		Assert.Null(Find("Sign/Text"));
		Run(14);
		Assert.Contains("sound thunder", Said());
		float turned = Mathf.DeltaAngle(0, Find("MainCamera").transform.localEulerAngles.z);
		Assert.InRange(turned, -1.011f, -0.99f);
		Run(2);
		// Two more seconds leave the angle unchanged, so the roll of about -1 degree has ended.
		Assert.Equal(turned, Mathf.DeltaAngle(0, Find("MainCamera").transform.localEulerAngles.z));
		Assert.NotNull(Find("Cat"));
		FillGauge();
		Tap("ProgressButton");
		Run(0.2f);
		Assert.Null(Find("Cat"));
		Assert.False(Find("Candle").renderer.enabled);
	}

	[Fact]
	public void ScreenIsFittedToTheScaleAndTheAspect()
	{
		Screen.SetResolution(1600, 1200, true);
		Engine.LoadLevel("title");
		Run(0.1f);
		Assert.Contains("New Resolution (", log.ToString());
		// 853 by 640 keeps the 4:3 shape at a height of 640, since 1600 × 640 / 1200 = 853.3. A
		// 16:9 view is then 480 high, which leaves bands of 80 / 640 = 0.125.
		Assert.Equal(853, Screen.width);
		Assert.Equal(640, Screen.height);
		Assert.Equal(40, Find("Caption").guiText.fontSize);
		Assert.InRange(Find("Camera").camera.rect.y, 0.12f, 0.13f);
		Screen.SetResolution(1280, 480, true);
		Run(0.1f);
		// At 1280 by 480 the bands move to the sides: 480 × 16 / 9 = 853.3 wide, so x = 0.5 × (1 −
		// 0.667) ≈ 0.167. The font is 40 at height 640 and 30 at 480, in step with the height.
		Assert.Equal(0.5f * (1 - 480 * 16 / 9f / 1280), Find("Camera").camera.rect.x, 3);
		Assert.Equal(30, Find("Caption").guiText.fontSize);
		StartMain();
		Assert.Null(Find("MainCamera").GetComponent<CameraLetterbox>());
	}

	[Fact]
	public void LinksOpenThePlatformsUrlAndAppStringsComeFromTheServedTable()
	{
		using (HttpListener server = Serve()) {
			Engine.platform = RuntimePlatform.Android;
			Engine.LoadLevel("title");
			Tap("ReviewButton");
			Assert.Contains("open http://localhost:8080/review/android", Said());
			Assert.Equal("Short Story", AppStringHelper.AppName);
			Assert.Equal("http://localhost:8080/review/android", AppStringHelper.ReviewURL);
			// DeviceHelper._init is cleared so that the changed maker is read again. The company
			// link and the platform string then follow it.
			Engine.java["android.os.Build.MANUFACTURER"] = "Amazon";
			DeviceHelper._init = false;
			Assert.Equal("http://localhost:8080/company/kindle", AppStringHelper.CompanyURL);
			Assert.Equal("Kindle", DeviceHelper.PlatformString);
			Engine.platform = RuntimePlatform.IPhonePlayer;
			Assert.Equal("http://localhost:8080/recommend/ios", AppStringHelper.RecommendURL);
			Engine.platform = RuntimePlatform.LinuxPlayer;
			Tap("ReviewButton");
			Assert.Contains("open http://localhost:8080/site", Said());
			Assert.Equal(string.Empty, AppStringHelper.ReviewURL);
			// The new table is read only after AppStringHelper._init is cleared. TwitterURL is
			// absent from it, so it reads as empty.
			replies["/appstrings.txt"] = "AppName{Other}";
			AppStringHelper._init = false;
			Assert.Equal("Other", AppStringHelper.AppName);
			Assert.Equal(string.Empty, AppStringHelper.TwitterURL);
		}
	}

	[Fact]
	public void BannerShowsOnlyWithALinkForThePlatformAndOpensIt()
	{
		using (HttpListener server = Serve()) {
			Engine.LoadLevel("title");
			Run(0.1f);
			Assert.True(Find("PR").guiTexture.enabled && Find("PRBack").guiTexture.enabled);
			Assert.Equal("pr", Find("PR").guiTexture.texture.name);
			Assert.Equal(3, Find("PR").transform.localScale.y);
			Tap("PR");
			Assert.Contains("open http://localhost:8080/pr/desktop", Said());
			Engine.platform = RuntimePlatform.OSXPlayer;
			Engine.LoadLevel("title");
			Run(0.1f);
			Assert.False(Find("PR").guiTexture.enabled);
		}
		// The listener closed with the using block, so nothing is served and both parts stay
		// hidden.
		Engine.platform = RuntimePlatform.LinuxPlayer;
		Engine.LoadLevel("title");
		Run(0.1f);
		Assert.False(Find("PR").guiTexture.enabled || Find("PRBack").guiTexture.enabled);
	}

	[Fact]
	public void PauseSchedulesANoticeAndResumeCancelsIt()
	{
		StartMain();
		Engine.Pause(true);
		Assert.Contains("notification scheduled aaa in 10 s: test", Said());
		// Resuming at 9 s, before the 10 s notice, cancels it. A pause of 10.5 s lets it fire.
		Run(9);
		Engine.Pause(false);
		Run(2);
		Assert.DoesNotContain("notification test", Said());
		Engine.Pause(true);
		Run(10.5f);
		Assert.Contains("notification test", Said());
		Assert.Contains("label test", Engine.drawn);
	}

	[Fact]
	public void AdRegistersAtOnceAndShowsForTwoSecondsAfterATap()
	{
		Engine.LoadLevel("title");
		Assert.Equal("ad register YOUR_PUBLISHER_ID YOUR_ANDROID_MEDIA_ID YOUR_ANDROID_SPOT_ID\nad start YOUR_ANDROID_SPOT_ID\n", Said());
		Run(0.1f);
		Tap("AdButton");
		Tap("AdButton");
		// 1.8 s after the two taps the ad has shown. A further second after that prints nothing.
		Run(1.8f);
		Assert.Contains("ad show YOUR_ANDROID_SPOT_ID", Said());
		Run(0.2f);
		Said();
		Run(1);
		Assert.Equal(string.Empty, Said());
	}

	[Fact]
	public void MaintestJumpsToTheTypedScenarioAndDebugWindowCountsFrames()
	{
		Engine.LoadLevel("maintest");
		Run(0.1f);
		// These fields give scenario "hall", clear count 3 and ending 2, and the test expects
		// scene 6.
		Engine.typed[0] = "hall";
		Engine.typed[1] = "3";
		Engine.typed[2] = "2";
		Run(0.1f);
		Engine.pressed.Add("Enter");
		Run(0.1f);
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(6, User.data.scene);
		Assert.Equal(3, User.data.clearcnt);
		Assert.Equal(2, User.data.WatchingEnding);
		Engine.LoadLevel("title");
		// Nine frames of 0.25 s make 4 frames a second, so every figure reads 4.
		for (int i = 0; i < 9; i++) {
			Engine.Step(0.25f);
		}
		Assert.Contains("label FPS: 4, Avg: 4, Max: 4, Min: 4", Engine.drawn);
	}

	[Fact]
	public void HelpersParseHashSpanSaveAndAnswerUnpaid()
	{
		ScenarioData.LoadMasters();
		// A later key wins, so a is "5". Whitespace between entries is skipped, and c with its
		// nested braces is not kept, which leaves two keys.
		Hashtable table = HashtableHelper.ParseStrToTable("a{1}\r\n\tb{2}c{3{4}d}a{5}");
		Assert.Equal(2, table.Count);
		Assert.Equal("5", table["a"]);
		Assert.Equal("2", table["b"]);
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", StringHelper.MD5("abc"));
		// Each value shows in the largest whole unit it reaches: 3599 s is 59m and 86399 s is 23h.
		Assert.Equal(new[] { "<1m", "59m", "1h", "23h", "1d" }, new[] { 59L, 3599, 3600, 86399, 90000 }.Select(TimeHelper.ShortTime));
		// Nothing is saved under "Pack" yet, so Load returns null.
		Assert.Null(MsgPackHelper.Load("Pack", typeof(UserData.StoredData)));
		User.data.scene = 5;
		MsgPackHelper.Save("Pack", User.data);
		Assert.Equal(5, ((UserData.StoredData)MsgPackHelper.Load("Pack", typeof(UserData.StoredData))).scene);
		PurchaseHelper.SetItemCount("item", 3);
		// A count set to 3 still reads 0 here.
		Assert.Equal(0, PurchaseHelper.GetItemCount("item"));
	}
}
