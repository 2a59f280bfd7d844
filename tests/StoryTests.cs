/*
 * Plays story battles in scene1 through the GameTest helpers and checks the manager singletons,
 * the HUD printed by show and the saved prefs. Battle saves the shop gun and loads the scene,
 * running an optional tweak before the first frame; Level finds a small level's levelEnemyNumber
 * so tweaks can set enemy blood, hit chance, time or movement. Shoot waits for a standing enemy
 * and a ready gun before tapping, Kill repeats it until enough enemies are gone, and ToTheBoss
 * chains Kill and frame waits through the first two small levels. Frame counts here are timings
 * the game logic must keep.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Story-mode battle tests, each beginning from GameTest's fresh save at startgame.
/// </summary>
public class StoryTests : GameTest
{
	static levelEnemyNumber Level(int big, int small)
	{
		// Names have two digits, so Level(2, 0) reads smallLevelPoint00 under bigLevel02; the
		// camera is placed at that transform when the small level starts.
		return GameObject.Find("bigLevel" + big.ToString("D2")).transform.FindChild("smallLevelPoint" + small.ToString("D2")).GetComponent<levelEnemyNumber>();
	}

	/// <summary>Enemies that never hit, for long fights.</summary>
	static void Harmless()
	{
		// Walks every engine object, so each small level of the loaded scene changes; tests pass
		// it as or inside Battle's tweak so it is in place before the first frame.
		foreach (GameObject o in Engine.objects) if (o.GetComponent<levelEnemyNumber>() != null) o.GetComponent<levelEnemyNumber>().randomHitProbability = 1000000;
	}

	[Fact]
	public void BattleStartsAtTheChosenLevel()
	{
		// Level2 open and two right presses select big level 2; the battle reads the saved blood
		// 150 and gun 0's clip of 3.
		PlayerPrefs.SetInt("Level2", 1);
		PlayerPrefs.SetInt("blood", 150);
		Run("press kaishi storyMode", "press xuanlevel ceshiyou", "press xuanlevel ceshiyou", "press xuanlevel playgame", "press xuanqiang playGame", "frames 3");
		Assert.Equal(2, gameManager.gamemanager.bigLevelNumber);
		Assert.Equal(Level(2, 0).transform.position, cameraManager.cameramanager.mianCamera.transform.position);
		Assert.Equal(150, playerManager.playermanager.blood);
		Assert.Equal(3, playerManager.playermanager.zidanCurve);
		string screen = Run("show");
		// Three frames in, the clock shows 119, and three enemies and one move point begin the
		// first wave.
		Assert.Contains("label time: 119", screen);
		Assert.Contains("label blood: 150", screen);
		Assert.Equal(3, screen.Split('\n').Count(l => l.StartsWith("enemy enemyAI")));
		Assert.Single(movePointManager.movepointmanager.movepointobjectList);
		// Any engine errors are joined into the failure message.
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void ScopeOpensAtTheTapZoomsAndCloses()
	{
		Battle("scene1");
		Camera main = cameraManager.cameramanager.mianCamera, scope = cameraManager.cameramanager.secondaryCamera;
		// A tap opens the scope with the secondary camera aimed along the tap's ray from the main
		// camera, within 0.001.
		Vector3 aim = main.ScreenPointToRay(new Vector3(300, 200, 0)).direction;
		Assert.Contains("shown checkModeMap", Run("tap 300 200", "show"));
		Assert.True(Vector3.Distance(aim, scope.transform.TransformDirection(Vector3.forward)) < 0.001f);
		Assert.Equal(gameState.sniperModeOpen, gameManager.gamemanager.gamestate);
		// After 40 frames the zoom settles at a field of view of 20; vertical drags at the left
		// edge then change it, first to 19 and then to 19.4.
		Frames(40);
		Assert.Equal(20, scope.fieldOfView, 1);
		Run("drag 30 100 30 300 20");
		Assert.Equal(19, scope.fieldOfView, 1);
		Run("drag 30 200 30 100 4");
		Assert.Equal(19.4f, scope.fieldOfView, 1);
		// A second tap closes the scope; on the player platform mouse clicks toggle the scope
		// camera instead.
		Assert.DoesNotContain("checkModeMap", Run("tap 400 300", "show"));
		Assert.True(main.gameObject.activeSelf);
		Run("platform player", "click 300 200");
		Assert.True(scope.gameObject.activeSelf);
		Run("click 300 200");
		Assert.False(scope.gameObject.activeSelf);
	}

	[Fact]
	public void FiringWaitsItsIntervalAndReloadsRoundByRound()
	{
		Battle("scene1");
		playerManager p = playerManager.playermanager;
		// key i fires once, 3 rounds to 2 and the ammo bar to 0.22; a second shot at once is
		// ignored, and only after 66 frames does another go off.
		Run("tap 400 400", "key i", "frames 1");
		Assert.Equal(2, p.zidanCurve);
		Assert.Contains("sprite ammo: 0.22", Run("show"));
		Run("tap 700 50", "key i");
		Assert.Equal(2, p.zidanCurve);
		Run("frames 66", "tap 700 50");
		Assert.Equal(1, p.zidanCurve);
		// The third shot empties the clip and shejikaiguan turns 3; one round returns within 33
		// frames with one play of shengyin[1], and 100 frames later the clip is full, shejikaiguan
		// is back to 2, the ready value Shoot waits for, and shengyin[0] has played once per shot.
		Run("frames 66", "key i", "frames 2");
		Assert.Equal(0, p.zidanCurve);
		Assert.Equal(3, p.shejikaiguan);
		Run("frames 33");
		Assert.Equal(1, p.zidanCurve);
		Assert.Equal(1, yinxiaoManager.yinxiaomanager.shengyin[1].GetComponent<AudioSource>().plays);
		Frames(100);
		Assert.Equal(3, p.zidanCurve);
		Assert.Equal(2, p.shejikaiguan);
		Assert.Equal(3, yinxiaoManager.yinxiaomanager.shengyin[0].GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void HeadshotsKillAndRewardBodyHitsWoundAndMissesLeaveImpacts()
	{
		// Enemy blood 40 and no return fire: a body hit takes it to 20 and spawns penxue.
		Battle("scene1", 0, () => { Harmless(); Level(0, 0).enemyBlood = 40; });
		GameObject first = Enemies()[0];
		Shoot(first, "shen");
		Assert.Equal(20, first.GetComponent<aiProperty>().aiBlood);
		GameObject blood = GameObject.Find("penxue(Clone)");
		Assert.NotNull(blood);
		// A headshot kills, pays 50 from 0 and takes 5 off the time counter, checked as its
		// earlier value plus the time since minus 5.
		float clock = Engine.time, used = gameManager.gamemanager.timeAlgorithmNamber;
		Shoot(first);
		Assert.Equal(1, playerManager.playermanager.headshotNumber);
		Assert.Equal(50, playerManager.playermanager.gold);
		Assert.Equal(used + Engine.time - clock - 5, gameManager.gamemanager.timeAlgorithmNamber, 2);
		// The death clip is one of two and a second move point appears.
		Assert.Contains(first.transform.FindChild("man1").GetComponent<Animation>().playing, new[] { "zhanlibaotou", "zhandunbaotou" });
		Assert.Equal(2, movePointManager.movepointmanager.movepointobjectList.Count);
		Assert.Contains("label kills: 1", Run("show"));
		// 80 frames later body and blood are destroyed; a shot at an empty spot leaves danheng,
		// gone within 95 frames.
		Frames(80);
		Assert.DoesNotContain(first, Engine.objects);
		Assert.DoesNotContain(blood, Engine.objects);
		Run("tap 400 470", "tap 700 50");
		Assert.NotNull(GameObject.Find("danheng"));
		Frames(95);
		Assert.Null(GameObject.Find("danheng"));
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void WavesOfThreeComeAfterTheFieldIsClearAndPatrol()
	{
		// whetherMove 1 starts enemies in aimoveStateTwo; after 60 frames they stand and shoot
		// with the cursor shown, and 150 frames later have reached action 5.
		Battle("scene1", 0, () => { Harmless(); Level(0, 0).whetherMove = 1; });
		GameObject e = Enemies()[0];
		Assert.Equal(aimoveState.aimoveStateTwo, e.GetComponent<aiMove>().aimovestate);
		Frames(60);
		Assert.Equal(3, e.GetComponent<aiMove>().aimoveStateOneAction);
		Assert.Equal("zhanlisheji", e.GetComponent<aiMove>().strMotion);
		Assert.True(e.GetComponent<aiProperty>().AIcursor.activeSelf);
		Frames(150);
		Assert.Equal(5, e.GetComponent<aiMove>().aimoveStateOneAction);
		// Killing the wave of 3 empties the field; 70 frames on, a second wave of 3 arrives with
		// curveEnemyBoci at 2, and right after the sixth kill no small level is counted as passed.
		Kill(3);
		Frames(50);
		Assert.Empty(Enemies());
		Frames(20);
		Assert.Equal(3, Enemies().Length);
		Assert.Equal(2, enemyManager.enemymanager.curveEnemyBoci);
		Kill(3);
		Assert.Equal(0, gameManager.gamemanager.curveLevelPassNumber);
	}

	[Fact]
	public void StateOneWalksToItsGuardPostAndAlternatesPoses()
	{
		Battle("scene1");
		aiMove e = Enemies()[0].GetComponent<aiMove>();
		Frames(40);
		// By default an enemy walks to moveCoord[3] within 40 frames and plays zhandun, then
		// dunzhan 65 frames later; opening the scope hides its cursor.
		Assert.True(Vector3.Distance(e.moveCoord[3].position, e.transform.position) < 1);
		Assert.Equal("zhandun", e.strMotion);
		Frames(65);
		Assert.Equal("dunzhan", e.strMotion);
		Run("tap 400 200");
		Assert.False(e.GetComponent<aiProperty>().AIcursor.activeSelf);
	}

	[Fact]
	public void EnemiesHitAfterTheirGraceShakingTheViewAndFlashingTheirMuzzles()
	{
		// With hit chance 1 a qiangguang flash appears within 80 frames while blood is still 100;
		// 60 frames on blood is 70, the camera shakes with its rect off 0, the bar shows 70 over
		// 100 and the flash is gone.
		Battle("scene1", 0, () => Level(0, 0).randomHitProbability = 1);
		GameObject flash = null;
		for (int i = 0; i < 80; i++) { Frames(1); flash = flash ?? GameObject.Find("qiangguang(Clone)"); }
		Assert.NotNull(flash);
		Assert.Equal(100, playerManager.playermanager.blood);
		Frames(60);
		Assert.Equal(70, playerManager.playermanager.blood);
		Assert.True(SC_shakeCamera.scShakeCamera.isshakeCamera);
		Assert.NotEqual(0, cameraManager.cameramanager.mianCamera.rect.x);
		Assert.Contains("label blood: 70", Run("show"));
		Assert.Contains("sprite bloodBar: 0.7", Run("show"));
		Assert.DoesNotContain(flash, Engine.objects);
	}

	[Fact]
	public void ClearingSmallLevelsMovesOnAndTheLastWinsTheBigLevel()
	{
		PlayerPrefs.SetInt("gold", 100);
		Battle("scene1", 0, Harmless);
		// Small level 0 takes 6 kills and the next two 3 each; between them gamecameramove carries
		// the camera to the next point within 260 frames.
		Kill(6);
		Frames(60);
		Assert.Equal(1, gameManager.gamemanager.littleLevelNumber);
		Assert.Equal(gameState.gamecameramove, gameManager.gamemanager.gamestate);
		Frames(200);
		Assert.True(Vector3.Distance(Level(0, 1).transform.position, cameraManager.cameramanager.mianCamera.transform.position) < 1);
		Assert.Equal(gameState.sniperModeClose, gameManager.gamemanager.gamestate);
		Assert.Contains("label killTarget: 3", Run("show"));
		Kill(3);
		Frames(260);
		Kill(3);
		Frames(61);
		string result = Run("show");
		Assert.Contains("label next: NEXT", result);
		Assert.Contains("shown win", result);
		// Every Kill shot is a headshot worth 50, so 12 kills turn 100 gold into 700; the win also
		// opens Level1.
		Assert.Equal(700, PlayerPrefs.GetInt("gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		// NEXT starts big level 1 at its first point with three enemies of 25 blood.
		Run("press UIManager winAndLoseFunctional", "frames 2");
		Assert.Equal(1, gameManager.gamemanager.bigLevelNumber);
		Assert.Equal(Level(1, 0).transform.position, cameraManager.cameramanager.mianCamera.transform.position);
		Assert.Equal(new[] { 25, 25, 25 }, Enemies().Select(e => e.GetComponent<aiProperty>().aiBlood));
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	/// <summary>Plays the small levels of a big level up to its boss, which it returns.</summary>
	static GameObject ToTheBoss()
	{
		// Kills of 6 and 3 clear the first two small levels, 260 frames each letting the camera
		// move on; Single fails unless exactly one living enemy has bossbiaozhi 1.
		Kill(6);
		Frames(260);
		Kill(3);
		Frames(260);
		return Enemies().Single(e => e.GetComponent<aiProperty>().bossbiaozhi == 1);
	}

	[Fact]
	public void BossesComeWithTheLastWavesOfBigLevelsThreeAndSevenAndNextThenEndsTheStory()
	{
		StrongGun();
		Battle("scene1", 3, Harmless);
		GameObject boss = ToTheBoss();
		// The boss follows bossRoute0; its headshot pays 200 and clearing the other 3 wins big
		// level 3, NEXT going to 4.
		Assert.Equal(GameObject.Find("bossRoute0"), boss.GetComponent<aiMove>().moveParent);
		Frames(60);
		Assert.Equal(3, boss.GetComponent<aiMove>().aimoveStateOneAction);
		Assert.Equal("zhanlisheji", boss.GetComponent<aiMove>().strMotion);
		Frames(150);
		Assert.Contains(boss.GetComponent<aiMove>().curveAimoveStateThreeInt, new[] { 4, 5 });
		int gold = playerManager.playermanager.gold;
		Shoot(boss);
		Assert.Equal(gold + 200, playerManager.playermanager.gold);
		Kill(3);
		Frames(61);
		Run("press UIManager winAndLoseFunctional");
		Assert.Equal(4, gameManager.gamemanager.bigLevelNumber);
		// Jumping to 6 with functionalWinAndLose set to 1 makes NEXT load the big level after it,
		// whose boss plays bosssheji; after its 4 kills NEXT leaves the story for startgame.
		gameManager.gamemanager.bigLevelNumber = 6;
		cameraMove.cameramove.functionalWinAndLose = 1;
		Run("press UIManager winAndLoseFunctional", "frames 2");
		Assert.Equal("bosssheji", ToTheBoss().GetComponent<aiMove>().bossAction);
		Kill(4);
		Frames(61);
		Assert.Contains("label next: NEXT", Run("show"));
		Assert.Contains("scene startgame", Run("press UIManager winAndLoseFunctional", "show"));
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void BossComesAgainAfterALoss()
	{
		StrongGun();
		Battle("scene1", 3, Harmless);
		ToTheBoss();
		// Blood 0 loses; NEXT then replays the big level and its boss comes back with zhanlisheji.
		playerManager.playermanager.blood = 0;
		Run("frames 1", "press UIManager winAndLoseFunctional");
		Assert.Equal("zhanlisheji", ToTheBoss().GetComponent<aiMove>().bossAction);
	}

	[Fact]
	public void TimeOutSavesTheGoldAndRestartReplaysTheBigLevel()
	{
		PlayerPrefs.SetInt("gold", 100);
		// 20 seconds and one headshot: time runs out within 700 frames, the lose screen offers
		// RESTART, gold is saved as 100 + 50 and the enemies are removed.
		Battle("scene1", 0, () => { Harmless(); Level(0, 0).gametime = 20; });
		Shoot(Enemies()[0]);
		Frames(700);
		string result = Run("show");
		Assert.Contains("label next: RESTART", result);
		Assert.Contains("shown lose", result);
		Assert.Equal(150, PlayerPrefs.GetInt("gold"));
		Assert.Empty(Enemies());
		// RESTART replays big level 0 with blood back at 100 despite the 40 set here, three new
		// enemies and the clock at 19.
		playerManager.playermanager.blood = 40;
		Run("press UIManager winAndLoseFunctional", "frames 2");
		Assert.Equal(0, gameManager.gamemanager.bigLevelNumber);
		Assert.Equal(100, playerManager.playermanager.blood);
		Assert.Equal(3, Enemies().Length);
		Assert.Contains("label time: 19", Run("show"));
	}

	[Fact]
	public void EmptyBloodLosesTheLevel()
	{
		// With hit chance 1, 600 frames drain blood to 0 and set gameOver.
		Battle("scene1", 0, () => Level(0, 0).randomHitProbability = 1);
		Frames(600);
		Assert.Equal(0, playerManager.playermanager.blood);
		Assert.Equal(gameState.gameOver, gameManager.gamemanager.gamestate);
		Assert.Contains("label next: RESTART", Run("show"));
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndItsMenusLeadOn()
	{
		Battle("scene1");
		// The pause tap shows an interstitial and continueGame and plays shengyin[5]; while
		// paused, 30 frames move neither the enemy nor the counter.
		string paused = Run("tap 50 400", "show");
		Assert.Contains("ad: showInterstitialAd gamepause", paused);
		Assert.Contains("shown continueGame", paused);
		Assert.Equal(1, yinxiaoManager.yinxiaomanager.shengyin[5].GetComponent<AudioSource>().plays);
		Vector3 at = Enemies()[0].transform.position;
		float used = gameManager.gamemanager.timeAlgorithmNamber;
		Frames(30);
		Assert.Equal(at, Enemies()[0].transform.position);
		Assert.Equal(used, gameManager.gamemanager.timeAlgorithmNamber);
		Run("press UIManager continueGame", "frames 5");
		Assert.NotEqual(at, Enemies()[0].transform.position);
		Assert.True(gameManager.gamemanager.timeAlgorithmNamber > used);
		// resetgame restores timeScale 1 and restarts the counter near 0; backMainGame leads to
		// startgame, and back in a battle to xuanLevel.
		Run("tap 50 400", "press UIManager resetgame", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(gameManager.gamemanager.timeAlgorithmNamber < 0.1f);
		Assert.Contains("scene startgame", Run("tap 50 400", "press UIManager backMainGame", "show"));
		Battle("scene1");
		Assert.StartsWith("scene xuanLevel", Run("press UIManager back", "show"));
	}

	[Fact]
	public void HeadshotPopupGrowsShrinksAndGoes()
	{
		Battle("scene1", 0, () => { Harmless(); Level(0, 0).enemyBlood = 40; });
		GameObject e = Enemies()[0];
		// After a body hit and 80 frames the head is shot through the scope; the popup sits under
		// snipe, is at scale 1 nine frames after firing, 0.1 after 24 more and gone 8 later.
		Shoot(e, "shen");
		Frames(80);
		Run("tap " + Program.Pixel(ActiveCamera(), e, "tou"));
		Frames(3);
		Run("tap 700 50", "frames 9");
		GameObject popup = GameObject.Find("headshot(Clone)");
		Assert.Equal(GameObject.Find("snipe").transform, popup.transform.parent);
		Assert.Equal(1, popup.transform.localScale.x, 2);
		Frames(24);
		Assert.Equal(0.1f, popup.transform.localScale.x, 2);
		Frames(8);
		Assert.Null(GameObject.Find("headshot(Clone)"));
		// Closing the scope shows one kill toward a target of 6.
		string hud = Run("tap 400 300", "show");
		Assert.Contains("label kills: 1", hud);
		Assert.Contains("label killTarget: 6", hud);
	}

	[Fact]
	public void AnimationCallsRestartAndStopClips()
	{
		Battle("scene1");
		GameObject e = Enemies()[0];
		Animation a = e.transform.FindChild("man1").GetComponent<Animation>();
		e.GetComponent<aiMove>().aimoveStateOneAction = -2;
		// AIplay starts zou, 10 frames advance it to 10/30, a second AIplay rewinds it to 0 and
		// AIstop clears the playing clip.
		dongzuoManager.dongzuomanager.AIplay(e, "zou");
		Frames(10);
		Assert.Equal(10 / 30f, a.time, 3);
		dongzuoManager.dongzuomanager.AIplay(e, "zou");
		Assert.Equal(0, a.time);
		dongzuoManager.dongzuomanager.AIstop(e, "zou");
		Assert.Null(a.playing);
		// The endless scene's motion manager does the same for pao.
		Battle("wujin");
		e = Enemies()[0];
		a = e.transform.FindChild("man1").GetComponent<Animation>();
		e.GetComponent<endlessAiMove>().aimoveStateOneAction = -2;
		endlessMotionManager.endlessmotionManager.AIplay(e, "pao");
		Frames(10);
		endlessMotionManager.endlessmotionManager.AIplay(e, "pao");
		Assert.Equal(0, a.time);
		endlessMotionManager.endlessmotionManager.AIstop(e, "pao");
		Assert.Null(a.playing);
	}
}
