/*
 * Drives the whole game through xunit facts, as a player would. Each test's constructor sends
 * console output to a buffer, deletes saved preferences, clears the interstitial no-fill flag,
 * seeds Random and builds a fresh scene. Tests then send text commands to Scene.Run ("tap",
 * "wait", "lane", "back") and assert on the console log (sounds, store, ads, play games lines), on
 * Scene.Changes() entries of the form "path: value", and on private fields read by reflection.
 * Parallel runs are disabled because the tests share static state: the console writer, the
 * PlayerPrefs file, Random, InAppStore.Paid, LocalInterstitialClient.NoFill and
 * FoodManager.TopFoodLine.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, run through the scene that the host builds, as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Every Console.WriteLine from the stubs lands here, so EndsWith assertions depend on which
	/// lines were written last.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Replaced mid-test by a new Scene.Build() to act as a fresh start that reads what the earlier
	/// scene saved.
	/// </summary>
	Scene scene;

	public GameTests()
	{
		Console.SetOut(output);
		// Removes the PlayerPrefs.txt file and its cached values, so a best score or gold saved by
		// an earlier test cannot leak into this one.
		PlayerPrefs.DeleteAll();
		LocalInterstitialClient.NoFill = false;
		// A fixed seed makes the Random.Range sequence repeat from run to run; assertions on
		// random picks such as the link icon still accept every option.
		UnityEngine.Random.InitState(7);
		scene = Scene.Build();
	}

	GameManager Game => scene.Game;
	Bear bear => scene.PlayBear;
	EFood Wanted => Field<EFood>(bear, "EatableFood");
	EFoodSlot Lane => Field<EFoodSlot>(bear, "currentSlot");
	bool Shown(string button) => scene.Buttons[button].button.activeInHierarchy;

	/// <summary>
	/// GetField returns null for a renamed or missing field, so a rename shows up as a
	/// NullReferenceException rather than a failed assertion; unboxing to the wrong T throws
	/// InvalidCastException.
	/// </summary>
	static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

	/// <summary>
	/// First throws InvalidOperationException when no lane of the top line can eat the food.
	/// </summary>
	static EFoodSlot LaneOf(EFood food) => Enum.GetValues<EFoodSlot>().First(lane => FoodManager.TopFoodLine.Eatable(lane, food));

	/// <summary>
	/// Starts a round and waits until the bear stands on the stack and its checks are over.
	/// </summary>
	void StartRound()
	{
		scene.Run("tap Start");
		scene.Run("wait 1.5");
	}

	/// <summary>
	/// Moves the bear into the lane, leaving it first if it stands there, and waits for the check.
	/// </summary>
	void MoveTo(EFoodSlot lane)
	{
		// If the bear already stands in the target lane it steps to lane 2, or to lane 1 when the
		// target is One, before moving back, so the move is a real lane change.
		if (lane == Lane) scene.Run("lane " + (EFoodSlot.One == lane ? 2 : 1));
		scene.Run("lane " + (int)lane);
		// LaneChangeCancelsThePendingCheck shows the check landing between 0.1 and 0.2 s after a
		// move; 0.3 s leaves a margin.
		scene.Run("wait 0.3");
	}

	/// <summary>
	/// Eats the top line once a line stands below it.
	/// </summary>
	void EatNext()
	{
		while (null == FoodManager.TopFoodLine.NextLine) scene.Run("wait 0.5");
		// The wait loop above has no cap; it ends only once the top line has a NextLine.
		MoveTo(LaneOf(Wanted));
	}

	[Fact]
	public void LobbyShowsBestScoreCostumeAndPlayAt()
	{
		string screen = scene.Changes();
		Assert.Contains("Lobby/BestScore: BEST : 0", screen);
		Assert.Contains("Lobby/Bear/Move/Body: Bear_0_Body", screen);
		// The icon is picked at random from three, so the pattern accepts any of them; the
		// trailing newline pins the end of the entry.
		Assert.Matches("Lobby/Link: Game_(RollingMouse|2048KittyCatIsland|Facebook)\n", screen);
		Assert.Contains("UI/Layout: 720x1280", screen);
		Assert.False(Shown("PlayAt"));

		Game.Point_BestScore = 1234;
		Game.Costume = 3;
		scene.Lobby.In();
		screen = scene.Changes();
		// With a best of 1234 the offer is 1200, the same start score
		// PlayAtContinuesAfterTheAdOrAtOnceWithoutAds asserts after the ad.
		Assert.Contains("Lobby/PlayAt/Label: Play at [ffef3f]1200[-]", screen);
		Assert.Contains("Lobby/Bear/Move/Arm_L: Bear_3_Arm_L", screen);
		Assert.True(Shown("PlayAt"));
	}

	[Fact]
	public void RoundEatsAndEveryTenthPointDropsACoin()
	{
		StartRound();
		Assert.Contains("sound: GameStart", output.ToString());
		Assert.False(Shown("Start"));
		foreach (EFood food in Enum.GetValues<EFood>().Take(5))
		{
			// Assert.Single with a predicate requires exactly one lane able to eat each of the
			// first five foods.
			Assert.Single(Enum.GetValues<EFoodSlot>(), lane => FoodManager.TopFoodLine.Eatable(lane, food));
		}

		// Stops after 40 eats or once the score reaches 10; a score anywhere from 10 to 19 must
		// have dropped exactly one coin.
		for (int i = 0; 40 > i && 10 > Game.Point_CurrentScore; i++) EatNext();
		Assert.InRange(Game.Point_CurrentScore, 10UL, 19UL);
		Assert.Equal(Game.Point_CurrentScore, Game.Point_ClearLine);
		Assert.Equal(1, Game.Gold);
		Assert.Equal(1, Game.Point_AddedCoin);
		Assert.Contains("sound: CoinGet", output.ToString());
		Assert.Contains("Play/Bear/Move/Food/Count: " + Game.Point_CurrentScore, scene.Changes());
	}

	[Fact]
	public void RoundEndsMidStreakThenRetryAndHome()
	{
		Game.Point_ClearLine = 99;
		StartRound();
		// Each move cuts the last eat's check short, so the streak lasts until the top line is the last.
		while (null != FoodManager.TopFoodLine.NextLine) MoveTo(LaneOf(Wanted));
		MoveTo(LaneOf(Wanted));
		FoodLine top = FoodManager.TopFoodLine;
		ulong last = Game.Point_CurrentScore;
		// With no line below the top, another move leaves the score and the top line unchanged;
		// the round then ends only through the 30 s wait.
		MoveTo(LaneOf(Wanted));
		Assert.Equal(last, Game.Point_CurrentScore);
		Assert.Same(top, FoodManager.TopFoodLine);
		Assert.True(top.gameObject.activeSelf);
		scene.Run("wait 30");

		ulong score = Game.Point_CurrentScore;
		Assert.True(bear.Pause);
		// The streak is still on at game over because no miss ended it; Retry clears it below.
		Assert.True(Field<bool>(bear, "Combo"));
		Assert.Equal(score, Game.Point_BestScore);
		string log = output.ToString();
		Assert.Contains("sound: GameOver", log);
		Assert.Contains("play games: score " + score + " to YOUR_LEADERBOARD_ID_FOOD_FIGHTER", log);
		Assert.Contains("play games: achievement YOUR_ACHIEVEMENT_ID_EAT_100 100%", log);
		Assert.DoesNotContain("EAT_300", log);
		string screen = scene.Changes();
		Assert.Contains("UI/PopUps/GameOver/Score: " + score, screen);
		Assert.Contains("UI/PopUps/GameOver/BestScore: BEST : " + score, screen);

		scene.Run("tap Retry");
		Assert.False(Shown("Retry"));
		Assert.Equal(0UL, Game.Point_CurrentScore);
		Assert.False(bear.Pause);
		Assert.False(Field<bool>(bear, "Combo"));
		// Retry restores FoodChangePer to 200, the same value MissEndsTheStreak sees after a miss.
		Assert.Equal(200, Field<int>(bear, "FoodChangePer"));
		Assert.NotNull(FoodManager.TopFoodLine);

		scene.Run("wait 30");
		scene.Run("tap Home");
		Assert.False(scene.Play.gameObject.activeSelf);
		Assert.Contains("Lobby/BestScore: BEST : " + Game.Point_BestScore, scene.Changes());
	}

	[Fact]
	public void LaneChangeCancelsThePendingCheck()
	{
		StartRound();
		ulong score = Game.Point_CurrentScore;
		EFoodSlot right = LaneOf(Wanted);
		// Skip(1) leaves out the first lane value; the pick is neither the right lane nor the
		// current one, so the move to it is a real change.
		EFoodSlot wrong = Enum.GetValues<EFoodSlot>().Skip(1).First(lane => lane != right && lane != Lane);

		scene.Run("lane " + (int)wrong);
		scene.Run("wait 0.1");
		// The second move comes 0.1 s after the first, before the wrong lane's check resolves, so
		// that check is dropped and never counts as a miss.
		scene.Run("lane " + (int)right);
		scene.Run("wait 0.1");
		// At 0.1 s after the move to the right lane the check is still pending; at 0.2 s it has
		// added exactly one point.
		Assert.Equal(score, Game.Point_CurrentScore);
		scene.Run("wait 0.1");
		Assert.Equal(score + 1, Game.Point_CurrentScore);
	}

	[Fact]
	public void MissEndsTheStreak()
	{
		StartRound();
		EatNext();
		// Standing still for 2 s misses the next eat, which drops FoodChangePer back to 200 and
		// ends the streak.
		scene.Run("wait 2");
		Assert.Equal(200, Field<int>(bear, "FoodChangePer"));
		Assert.False(Field<bool>(bear, "Combo"));

		EatNext();
		Assert.True(Field<Animation>(bear, "AniObj").IsPlaying("Bear_Eat"));
	}

	[Fact]
	public void ShopBuysAndWearsBears()
	{
		scene.Run("tap Shop");
		Assert.Contains("sound: PopUp", output.ToString());
		string screen = scene.Changes();
		Assert.Contains("UI/PopUps/Shop/Cell0/Price: Use", screen);
		Assert.Contains("UI/PopUps/Shop/Cell1/Price: 300", screen);
		Assert.Contains("UI/PopUps/Shop/Cell10/Price: Play AD", screen);
		Assert.Contains("UI/PopUps/Shop/Gold: 0", screen);

		// The label is taken before the tap so its colour can be watched: with 0 gold the tap
		// turns it red, and 1 s later it is white again with nothing bought.
		UILabel price = Field<UILabel>(scene.Buttons["Cell1"].button.GetComponent<ShopCell>(), "GoldString");
		scene.Run("tap Cell1");
		Assert.Equal(Color.red, price.color);
		Assert.Contains("sound: CoinChange", output.ToString());
		scene.Run("wait 1");
		Assert.Equal(Color.white, price.color);
		Assert.False(Game.PurchaserManager.IsPurchased(EProductType.bear_panda));

		Game.AddData(ECurrencyType.Gold, 350);
		scene.Run("tap Cell1");
		// 350 gold minus the 300 price of Cell1 leaves 50.
		Assert.Equal(50, Game.Gold);
		Assert.Equal(1, Game.Costume);
		Assert.True(Game.PurchaserManager.IsPurchased(EProductType.bear_panda));
		screen = scene.Changes();
		Assert.Contains("UI/PopUps/Shop/Cell1/Price: Use", screen);
		Assert.Contains("UI/PopUps/Shop/Gold: 50", screen);
		Assert.Contains("Lobby/Bear/Move/Body: Bear_1_Body", screen);
		Assert.Contains("play games: achievement YOUR_ACHIEVEMENT_ID_PANDA", output.ToString());

		// Counts "achievement" occurrences so the next tap can be shown to report none; wearing a
		// bear already owned is not a new unlock.
		int reports = output.ToString().Split("achievement").Length;
		scene.Run("tap Cell0");
		Assert.Equal(0, Game.Costume);
		Assert.Equal(reports, output.ToString().Split("achievement").Length);
		Assert.Contains("Lobby/Bear/Move/Body: Bear_0_Body", scene.Changes());
		scene.Run("tap Close");
		Assert.False(Shown("Cell0"));
	}

	[Fact]
	public void FreeCoinAndStorePurchases()
	{
		scene.Run("tap Shop");
		scene.Run("tap Cell10");
		// The Play AD cell grants 100 gold once the interstitial is shown.
		Assert.Equal(100, Game.Gold);
		string log = output.ToString();
		Assert.Contains("ad: YOUR_INTERSTITIAL_AD_UNIT_ID shown", log);
		Assert.Contains("sound: CoinChange", log);
		Assert.Contains("sound: PurchaseComplete", log);
		scene.Run("tap OK");
		Assert.False(Shown("OK"));

		scene.Run("tap Cell7");
		scene.Run("tap Cell11");
		// With InAppStore.Paid false both store cells leave gold and NoAds unchanged and open no
		// OK popup.
		Assert.Equal(100, Game.Gold);
		Assert.False(Game.NoAds);
		Assert.False(Shown("OK"));
		Assert.Contains("store: coin_s not paid", output.ToString());

		InAppStore.Paid = true;
		scene.Run("tap Cell7");
		// Once paid, Cell7 adds 1000 gold: 100 becomes 1100.
		Assert.Equal(1100, Game.Gold);
		Assert.True(Shown("OK"));
		scene.Run("tap Cell11");
		Assert.True(Game.NoAds);
		Assert.Contains("UI/PopUps/Shop/Cell11/Price: Purchased", scene.Changes());
	}

	[Fact]
	public void PlayAtContinuesAfterTheAdOrAtOnceWithoutAds()
	{
		Game.Point_BestScore = 1234;
		scene.Lobby.In();
		scene.Run("tap PlayAt");
		Assert.Contains("ad: ", output.ToString());
		Assert.Equal(1200UL, Game.Point_CurrentScore);
		Assert.True(scene.Play.gameObject.activeSelf);

		// The constructor does not run again, so PlayerPrefs keeps what the first part saved; the
		// best is set again before the lobby is refreshed.
		scene = Scene.Build();
		Game.Point_BestScore = 1234;
		scene.Lobby.In();
		// With no ad to show, PlayAt does not start play; with NoAds set it starts at once at
		// 1200.
		LocalInterstitialClient.NoFill = true;
		scene.Run("tap PlayAt");
		Assert.False(scene.Play.gameObject.activeSelf);

		Game.NoAds = true;
		scene.Run("tap PlayAt");
		Assert.Equal(1200UL, Game.Point_CurrentScore);
		Assert.True(scene.Play.gameObject.activeSelf);
	}

	[Fact]
	public void LobbyLinkLeaderboardAndAchievements()
	{
		string[] icons = { "Game_RollingMouse", "Game_2048KittyCatIsland", "Game_Facebook" };
		string[] links = { "http://links.example/rollingmouse", "http://links.example/kittycatisland", "https://social.example/studio/" };
		// Twenty lobby entries give each randomly picked icon a chance to appear; an icon outside
		// the list makes IndexOf return -1 and the lookup throw.
		for (int i = 0; 20 > i; i++)
		{
			scene.Lobby.In();
			scene.Run("tap Link");
			string icon = Field<UISprite>(scene.Lobby, "LinkIcon").spriteName;
			Assert.EndsWith("open url: " + links[Array.IndexOf(icons, icon)] + "\n", output.ToString());
		}

		// Signs out first, so the Leaderboard tap must sign in before listing: the log ends with
		// the button sound, the sign-in, then the leaderboards.
		Social.Reset();
		scene.Run("tap Leaderboard");
		Assert.EndsWith("sound: button\nplay games: signed in\nplay games: leaderboards\n", output.ToString());
		Game.LoginSystem.ClearAchievement(AchievementData.achievement_polar_tommy);
		scene.Run("tap Achievement");
		Assert.EndsWith("play games: achievements\n  YOUR_ACHIEVEMENT_ID_POLAR 100%\n", output.ToString());
	}

	[Fact]
	public void BackOpensExitWhoseYesEndsTheLoop()
	{
		scene.Run("back");
		Assert.True(Shown("Yes"));
		scene.Run("tap No");
		Assert.False(Shown("Yes"));

		// Program.Main reads its commands from standard input; Yes calls Application.Quit, which
		// prints "quit", and the log must end there with Main returning 0.
		Console.SetIn(new StringReader("back\ntap Yes\ntap Start\n"));
		Assert.Equal(0, Program.Main(new string[0]));
		Assert.EndsWith("quit\n", output.ToString());
	}

	[Fact]
	public void SavedDataIsReadBackByANewStart()
	{
		Game.Costume = 2;
		StartRound();
		EatNext();
		// The 30 s wait ends the round, which saves the best score that the new scene below reads
		// back.
		scene.Run("wait 30");
		ulong best = Game.Point_BestScore;
		Assert.True(0 < best);

		scene = Scene.Build();
		Assert.Equal(best, Game.Point_BestScore);
		Assert.Equal(best, Game.Point_ClearLine);
		string screen = scene.Changes();
		Assert.Contains("Lobby/BestScore: BEST : " + best, screen);
		Assert.Contains("Lobby/Bear/Move/Body: Bear_2_Body", screen);
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners()
	{
		// The corners sit 180 and 320 from the centre of a 720 by 1280 screen: width 360/720 = 0.5
		// and x = (360 - 180)/720 = 0.25, and the same for height and y.
		scene.Viewport.topLeft.localPosition = new Vector3(-180, 320, 0);
		scene.Viewport.bottomRight.localPosition = new Vector3(180, -320, 0);
		scene.Run("wait 0");
		Camera camera = scene.Viewport.GetComponent<Camera>();
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);
	}
}
