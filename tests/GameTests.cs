// The game's jobs, played through example/'s scenes as a player would, then the rules they rest on.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps static state (the scene, Time, PlayerPrefs): one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	static string Run (params string[] args) {
		StringWriter output = new StringWriter ();
		// Console output stays redirected to this writer after Run returns, so output from later
		// Host.Step calls goes here as well.
		Console.SetOut (output);
		Host.Main (args);
		return output.ToString ();
	}

	static bool Shown (string name) {
		// GameObject.Find skips inactive objects, so Shown means "exists in the current scene and
		// is active".
		return GameObject.Find (name) != null;
	}

	static string Text (string name) {
		// Find returns null for an inactive object, so this throws unless the named object is
		// active and has a Text.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	[Fact]
	public void LoadingScreenReachesMenu () {
		// wait:0.6 is 36 frames into the loading animation. wait:20 is 1200 frames, enough for the
		// loading scene to call LoadLevel. That load happens at the end of the frame and replaces
		// the scene with Menu.
		string output = Run ("Loading", "wait:0.6", "print", "wait:20");
		Assert.Contains ("Dots \"..\"", output);
		Assert.Contains ("Progress \"LOADING...", output);
		Assert.Contains ("LoadLevel Menu", output);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.True (Shown ("Shop"));
	}

	[Fact]
	public void ShopBrowsesAndBuysARocket () {
		// Buying rocket 1 with 600 leaves 100, so its price is 500. The test with 499 shows one
		// coin less is refused.
		Run ("Menu", "YourMoney=600", "click:NextRocket", "click:Buy");
		Assert.Equal (100, PlayerPrefs.GetInt ("YourMoney"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RocketNumber"));
		Assert.Equal ("Silence", Text ("RocketName"));
		Assert.Equal ("100", Text ("Money"));
		Assert.True (Shown ("Purchased") && Shown ("Rocket1") && !Shown ("Rocket0"));
	}

	[Fact]
	public void RewardedVideoPays75Coins () {
		Run ("Menu", "YourMoney=10", "click:Coins");
		Assert.Equal ("Loading", Text ("CoinsLoading"));
		// Continues the same run without a reset: 120 frames in which the video completes and 10 +
		// 75 = 85.
		Host.Step ("wait:2");
		Assert.Equal (85, PlayerPrefs.GetInt ("YourMoney"));
		Assert.False (Shown ("CoinsLoading"));
		Assert.False (Shown ("GBNHZshowReward"));
		// A video closed before its end pays nothing.
		Run ("Menu", "closeearly", "click:Coins", "wait:2");
		Assert.Equal (0, PlayerPrefs.GetInt ("YourMoney"));
		Assert.False (Shown ("CoinsLoading"));
	}

	[Fact]
	public void RatePanelLightsStarsAndMailsALowScore () {
		string output = Run ("Menu", "company=MobileHero", "product=Rockets", "click:Rate", "click:Star3");
		Assert.Contains ("OpenURL mailto:owner01@mail.example?subject=Rockets&body=I rate this game at 3", output);
		// Three stars light StarOn0 to StarOn2, so index 2 is on and index 3 is off.
		Assert.True (Shown ("StarOn2") && !Shown ("StarOff2"));
		Assert.True (!Shown ("StarOn3") && Shown ("StarOff3"));
	}

	[Fact]
	public void LinksOpenPolicyStoreMoreGamesAndYouTube () {
		string output = Run ("Menu", "company=Mobile Hero", "bundle=com.example.rockets", "click:Policy", "click:Store", "click:MoreGames", "click:YouTube");
		Assert.Contains ("OpenURL https://owner01.example/privacy-policy", output);
		Assert.Contains ("OpenURL market://details?id=com.example.rockets", output);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=MobileHero", output);
		Assert.Contains ("OpenURL https://www.youtube.com/channel/CHANNEL_ID?sub_confirmation=1", output);
		// One spelling of a publisher reaches both its policy and its developer page.
		output = Run ("Menu", "company=World Of Cubes", "click:Policy", "click:MoreGames");
		Assert.Contains ("OpenURL https://owner14.example/privacy-policy", output);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=DEVELOPER_ID_2", output);
	}

	[Fact]
	public void Level1LaunchInTheWindowWins () {
		// The 330 frames before the click let the level open EngineStart; the LevelIsLost theory
		// shows an earlier click is ignored.
		Run ("Level1", "wait:5.5", "click:EngineStart", "wait:10");
		Assert.True (Shown ("WinPanel"));
		Assert.False (Shown ("LosePanel"));
		Assert.True (GameObject.Find ("UFO0").transform.position.y > 100);
		// LookAtObject keeps the camera on the climbing rocket.
		Assert.True ((GameObject.Find ("Main Camera").transform.rotation * new Vector3 (0, 0, 1)).y > 0.9f);
	}

	[Fact]
	public void Level2StepsInTurnWin () {
		// RocketNumber=3 selects Rocket3 and RocketB3. Four step clicks 3.5 s apart match the
		// NextStepToWin of 4 that Level2 sets.
		Run ("Level2", "RocketNumber=3", "wait:5.5", "click:Step10", "wait:3.5", "click:Step11", "wait:3.5", "click:Step12", "wait:3.5", "click:Step13", "wait:2.5");
		Assert.True (Shown ("WinPanel") && Shown ("Rocket3") && Shown ("RocketB3"));
		Assert.False (Shown ("LosePanel"));
	}

	[Fact]
	public void Level21DockedThenOpenedWins () {
		// The trigger step sends OnTriggerEnter with the Station's collider to the ship before
		// StartEngine is clicked.
		Run ("Level21", "trigger:Station", "click:StartEngine", "wait:10.5");
		Assert.True (Shown ("WinPanel"));
		Assert.False (Shown ("LosePanel") || Shown ("OilLeak") || Shown ("Strelka"));
	}

	[Fact]
	public void LastLevelParachuteInTimeWins () {
		// The click comes after 5.5 s, past the LastTimer of 5 that LastLevel sets, and the 6 s
		// wait lets the parachute open fully.
		Run ("LastLevel", "RocketNumber=2", "wait:5.5", "click:EngineStart", "wait:6");
		Assert.True (Shown ("WinPanel") && Shown ("Rocket2"));
		Assert.False (Shown ("LosePanel"));
		Assert.True (GameObject.Find ("Parachut").transform.localScale.x >= 1);
	}

	[Fact]
	public void RetryVideoRestartsALostLevel () {
		// With no launch, Level1 is lost by 7 s. The completed retry video then reloads Level1.
		string output = Run ("Level1", "wait:7", "click:Retry", "wait:2");
		Assert.Contains ("LoadLevel Level1", output);
		Assert.False (Shown ("LosePanel") || Shown ("Retry"));
		// The reloaded scene's EngineStart is locked again, which shows a freshly built scene
		// rather than the lost one.
		Assert.False (GameObject.Find ("EngineStart").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void MenuLayoutFollowsTheScreenAndShowsCloseWithAPanel () {
		// The screen setting comes before any step, so the Menu is built and first laid out at
		// 1600x1200.
		Run ("Menu", "screen=1600x1200");
		Assert.Equal (-300, GameObject.Find ("Policy").transform.position.x, 3);
		Assert.False (Shown ("Close"));
		Host.Step ("screen=1920x1080");
		// The frame played with U down is where the layout moves Policy from -300 to -400 after
		// the screen change.
		Host.Step ("key:U");
		Assert.Equal (-400, GameObject.Find ("Policy").transform.position.x, 3);
		Host.Step ("click:EnterShop");
		Assert.True (Shown ("Close"));
		Host.Step ("click:Close");
		Assert.False (Shown ("Close") || Shown ("ShopPanel"));
	}

	[Fact]
	public void MenuEffectsSpinRotateCullAndExpire () {
		// 90 frames are enough for the spin, the mesh turn, the culling setup and the effect's
		// expiry.
		Run ("Menu", "wait:1.5");
		Assert.NotEqual (1, GameObject.Find ("Rocket0").transform.rotation.w, 3);
		MeshFilter model = GameObject.Find ("Model").GetComponent<MeshFilter> ();
		// The model's own mesh copy has its first vertex's x flipped from 1 to -1, while
		// sharedMesh keeps 1.
		Assert.Equal (-1, model.mesh.vertices[0].x, 3);
		Assert.Equal (1, model.sharedMesh.vertices[0].x, 3);
		// Same checks reference identity: the camera must use LODcam's array itself, not a copy of
		// its values.
		Assert.Same (GameObject.Find ("Main Camera").GetComponent<LODcam> ().lodDistances, Camera.main.layerCullDistances);
		Assert.False (Shown ("Effect"));
	}

	[Fact]
	public void AudienceStartPassesItsKey () {
		Assert.Contains ("AndroidJavaClass com.oneaudience.unity.OneAudienceUnityManager.init(Your-App-KEY)", Run ("Menu"));
	}

	[Fact]
	public void BuyWithTooLittleMoneyChangesNothing () {
		// 499 is one coin short of the 500 price, so money, rocket number and the Purchased mark
		// all stay as they were.
		Run ("Menu", "YourMoney=499", "click:NextRocket", "click:Buy");
		Assert.Equal (499, PlayerPrefs.GetInt ("YourMoney"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RocketNumber"));
		Assert.False (Shown ("Purchased"));
	}

	[Fact]
	public void ShopArrowsHideAtTheEnds () {
		// The shop opens at rocket 0. Four NextRocket clicks reach index 4, the last of the five.
		Run ("Menu", "click:EnterShop");
		Assert.False (Shown ("PreviusRocket"));
		Assert.True (Shown ("NextRocket") && Shown ("ComplexStaff"));
		for (int i = 0; i < 4; i++)
			Host.Step ("click:NextRocket");
		Assert.True (Shown ("Rocket4") && Shown ("PreviusRocket"));
		Assert.False (Shown ("NextRocket") || Shown ("ComplexStaff"));
		Assert.Equal ("Pennsylvania", Text ("RocketName"));
	}

	// Each level's lose paths, with no win after a loss; a click before its button opens must be ignored.
	[Theory]
	[InlineData ("Level1", "click:EngineStart", "wait:7")]
	[InlineData ("Level2", "click:Step0", "click:Step1", "click:Step2", "click:Step3", "wait:7")]
	[InlineData ("Level21", "trigger:Station", "wait:2")]
	[InlineData ("Level21", "trigger:Station", "click:StartEngine", "trigger:Earth", "wait:10.5")]
	[InlineData ("LastLevel", "click:EngineStart", "wait:7")]
	[InlineData ("LastLevel", "wait:5.5", "click:EngineStart", "collide:Earth", "wait:6")]
	public void LevelIsLost (params string[] args) {
		// The first argument is the scene name and the rest are its steps, passed straight to
		// Host.Main.
		Run (args);
		Assert.True (Shown ("LosePanel") && Shown ("Retry"));
		Assert.False (Shown ("WinPanel"));
	}

	[Fact]
	public void HighScoresAndTheAmazonNameOpenAListingAndClosingResetsTheStars () {
		// After a four-star rating, Close then Rate must show the stars reset, with StarOff0 on
		// and StarOn0 off.
		string output = Run ("Menu", "bundle=com.example.rockets", "click:Rate", "click:Star4", "click:Close", "click:Rate");
		Assert.Contains ("OpenURL market://details?id=com.example.rockets", output);
		Assert.True (Shown ("StarOff0") && !Shown ("StarOn0"));
		output = Run ("Menu", "company=Amazing Games", "bundle=com.example.rockets", "click:Rate", "click:Star1");
		Assert.Contains ("OpenURL http://www.amazon.com/gp/mas/dl/android?p=com.example.rockets", output);
		Assert.DoesNotContain ("mailto:", output);
	}

	[Fact]
	public void PolicyFromTheSceneBeatsTheCompanysAndAnUnknownCompanyHasNoMoreGames () {
		// A policy with a scheme is opened as given. One without a scheme falls back to the
		// company's own policy page.
		string output = Run ("Menu", "company=MobileHero", "policy=https://p.example", "click:Policy");
		Assert.Contains ("OpenURL https://p.example", output);
		output = Run ("Menu", "company=MobileHero", "policy=p.example", "click:Policy");
		Assert.Contains ("OpenURL https://owner01.example/privacy-policy", output);
		output = Run ("Menu", "company=Nobody", "click:MoreGames");
		Assert.DoesNotContain ("OpenURL", output);
	}

	[Fact]
	public void VideoWithNoFillGivesUpAndEndsItsLoading () {
		// With nofill the loading text is still up after 3 s. After one more second the reward
		// gives up, hides it and removes itself.
		Run ("Menu", "nofill", "click:Coins", "wait:3");
		Assert.True (Shown ("CoinsLoading"));
		Host.Step ("wait:1");
		Assert.False (Shown ("CoinsLoading") || Shown ("GBNHZshowReward"));
		Assert.Equal (0, PlayerPrefs.GetInt ("YourMoney"));
	}

	[Fact]
	public void PausedGameStaysPausedAfterTheVideo () {
		Run ("Menu");
		// Pauses the game after the Menu has loaded and before the video is asked for.
		Time.timeScale = 0;
		Host.Step ("click:Coins");
		Host.Step ("wait:2");
		Assert.Equal (75, PlayerPrefs.GetInt ("YourMoney"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}
}
