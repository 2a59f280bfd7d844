/*
 * Drives the endless mode end to end through the GameTest helpers. Run takes text commands such as
 * press, tap, drag, click, key and frames, and "show" returns the on-screen state as text that the
 * tests search with Contains. Most tests start with Battle, then shoot, wait some frames or press
 * buttons, and check the singleton managers, the HUD text and saved PlayerPrefs values. Prefab
 * edits the first object in the enemy manager's generalEnemyObj list inside the setup callback
 * that Battle takes. Several tests end by checking that Engine.errors stayed empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : GameTest
{
	/// <summary>
	/// Read on each use rather than cached, so it always follows what the static field holds at
	/// that moment.
	/// </summary>
	static endlessPlayerManager Player { get { return endlessPlayerManager.endlessplayerManager; } }

	/// <summary>
	/// Needs enemyManager to be active, because GameObject.Find skips inactive objects.
	/// </summary>
	static void Prefab(System.Action<GameObject> change) { change(GameObject.Find("enemyManager").GetComponent<endlessEnemyManager>().generalEnemyObj[0]); }

	[Fact]
	public void RunStartsWithTheShopsGunAndAFirstWaveFacingThePlayer()
	{
		// Seeds the saved blood before the run starts, and the life label later reads it back as
		// 120.
		PlayerPrefs.SetInt("blood", 120);
		Run("press kaishi endlessMode", "press xuanqiang playGame", "frames 2");
		Assert.Equal(new[] { 20f, 1.2f, 3, 1 }, new[] { Player.oneselfAttack, Player.shejitiaozheng, Player.zidanCurve, endlessCameraManager.endlesscameraManager.jiazaijiaoju });
		// 2.2f / 3 is about 0.7333, so this compares to 4 decimal places rather than exactly.
		Assert.Equal(2.2f / 3, Player.zidanIntervalAdjust, 4);
		Assert.Contains("label life: 120", Run("show"));
		Assert.Equal(3, Enemies().Length);
		Assert.Equal(3, endlessMovePointManager.endlessmovePointManager.movepointobjectList.Count);
		// A dot product above 0.99 between an enemy's forward axis and the unit direction to
		// kandian means that enemy faces kandian within about 8 degrees, since acos 0.99 is near
		// 8.1 degrees.
		foreach (GameObject e in Enemies())
			Assert.True(Vector3.Dot(e.transform.TransformDirection(Vector3.forward), (GameObject.Find("kandian").transform.position - e.transform.position).normalized) > 0.99f);
		Assert.Equal(10, Enemies()[0].GetComponent<endlessAiProperty>().aiBlood);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ScopeOpensZoomsAndAimsOnAndroid()
	{
		Battle("wujin");
		Camera scope = endlessCameraManager.endlesscameraManager.secondaryCamera;
		// The ray is taken before the tap, at the same screen point, so after 40 frames the
		// scope's forward axis must match it within 0.001.
		Vector3 aim = endlessCameraManager.endlesscameraManager.mianCamera.ScreenPointToRay(new Vector3(450, 250, 0)).direction;
		Run("tap 450 250", "frames 40");
		Assert.True(Vector3.Distance(aim, scope.transform.TransformDirection(Vector3.forward)) < 0.001f);
		// Precision 1 rounds both sides to one decimal. The vertical drag of 200 pixels in 20
		// steps then raises the view from 15 to 16.
		Assert.Equal(15, scope.fieldOfView, 1);
		Run("drag 100 100 100 300 20");
		Assert.Equal(16, scope.fieldOfView, 1);
		float yaw = scope.transform.localEulerAngles.y;
		Run("drag 400 200 500 200 10");
		// localEulerAngles lies in 0..360, so this difference assumes the yaw does not cross 0
		// during the 100-pixel horizontal drag.
		Assert.InRange(scope.transform.localEulerAngles.y - yaw, 2, 3);
		Assert.True(scope.gameObject.activeSelf);
		Run("tap 400 300");
		Assert.False(scope.gameObject.activeSelf);
	}

	[Fact]
	public void EditorClickOpensKeysAimAndFire()
	{
		// Set before Battle so the battle is built for the editor platform; this test then opens
		// the scope with a click and aims with keys.
		Application.platform = RuntimePlatform.WindowsEditor;
		Battle("wujin");
		Transform scope = endlessCameraManager.endlesscameraManager.secondaryCamera.transform;
		Run("click 400 240");
		Assert.Equal(endlessGameState.sniperModeOpen, endlessGameManager.endlessgameManager.endlessgameState);
		float yaw = scope.localEulerAngles.y, pitch = scope.localEulerAngles.x;
		Run("key a 30", "key w 15");
		// Both angles fall: a turns the yaw by 4.5 to 5.5 degrees and w turns the pitch by 2 to 3.
		// In Unity's axes a smaller x angle means a view tilted further up.
		Assert.InRange(yaw - scope.localEulerAngles.y, 4.5f, 5.5f);
		Assert.InRange(pitch - scope.localEulerAngles.x, 2, 3);
		Run("key i");
		Assert.Equal(2, Player.zidanCurve);
		// A click away from the opening point leaves the scope open, while a second click at 400,
		// 240 closes it.
		Run("click 700 400");
		Assert.Equal(endlessGameState.sniperModeOpen, endlessGameManager.endlessgameManager.endlessgameState);
		Run("click 400 240");
		Assert.Equal(endlessGameState.sniperModeClose, endlessGameManager.endlessgameManager.endlessgameState);
	}

	[Fact]
	public void HeadAndBodyKillsPayTheirRewardsAndTheClipReloads()
	{
		Battle("wujin");
		GameObject[] e = Enemies();
		float clock = Engine.time, used = endlessGameManager.endlessgameManager.timeAlgorithmNamber;
		Shoot(e[0]);
		// A head shot takes 200 from the first enemy's 10 blood and pays 10 gold. The body shot
		// below takes 20 and pays 5, which brings gold to 15.
		Assert.Equal(-190, e[0].GetComponent<endlessAiProperty>().aiBlood);
		Assert.Equal(10, Player.gold);
		// The time counter keeps growing with the engine clock but drops by 10 for the kill: used
		// plus elapsed time minus 10, to two decimals.
		Assert.Equal(used + Engine.time - clock - 10, endlessGameManager.endlessgameManager.timeAlgorithmNamber, 2);
		Assert.Equal("zhanlibaotou", e[0].transform.FindChild("man1").GetComponent<Animation>().playing);
		// The move point list grows from the first wave's 3 to 4 after the kill.
		Assert.Equal(4, endlessMovePointManager.endlessmovePointManager.movepointobjectList.Count);
		Assert.Equal(1, endlessMusicManager.endlessmusicManager.shengyin[4].GetComponent<AudioSource>().plays);
		Shoot(e[1], "shen");
		Assert.Equal(-10, e[1].GetComponent<endlessAiProperty>().aiBlood);
		Assert.Equal(15, Player.gold);
		Assert.Equal("zhanlisiwang", e[1].transform.FindChild("man1").GetComponent<Animation>().playing);
		Assert.Contains("label kills: 2", Run("show"));
		// The clip reads 0 two frames after these taps and holds 3 again 18 frames later, by which
		// time shengyin[3] has played three times.
		Run("frames 40", "tap 400 470", "tap 700 50", "frames 2");
		Assert.Equal(0, Player.zidanCurve);
		Assert.Equal(3, Player.shejikaiguan);
		Frames(18);
		Assert.Equal(3, Player.zidanCurve);
		Assert.Equal(3, endlessMusicManager.endlessmusicManager.shengyin[3].GetComponent<AudioSource>().plays);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void NextWaveComesTwoSecondsAfterTheFieldIsClearAndIsTougher()
	{
		Battle("wujin", 0, () => Prefab(e => e.GetComponent<endlessAiBehaviour>().attackProbability = 1000000));
		Kill(3);
		// After three kills the field is empty within 50 frames. The next wave appears within 15
		// more, with each enemy at 15 blood instead of 10 and boci counting 1.
		Frames(50);
		Assert.Empty(Enemies());
		Frames(15);
		Assert.Equal(new[] { 15, 15, 15 }, Enemies().Select(e => e.GetComponent<endlessAiProperty>().aiBlood));
		Assert.Equal(1, endlessEnemyManager.endlessenemyManager.boci);
	}

	[Fact]
	public void EnemiesHitAfterTheirGraceShakingTheViewAndFlashing()
	{
		Battle("wujin", 0, () => Prefab(e => e.GetComponent<endlessAiBehaviour>().attackProbability = 1));
		GameObject flash = null;
		// The qiangguang clone may exist for only a few frames, so the loop checks after every
		// frame for up to 60 and keeps the first one it finds.
		for (int i = 0; i < 60; i++) { Frames(1); flash = flash ?? GameObject.Find("qiangguang(Clone)"); }
		Assert.NotNull(flash);
		Assert.Equal(100, Player.life);
		Frames(50);
		// One hit takes life from 100 to 70, and the life bar below shows the same fraction, 70 /
		// 100 = 0.7.
		Assert.Equal(70, Player.life);
		Assert.True(endlessSc_shakecamera.endlesssc_shakecamera.isshakeCamera);
		string hud = Run("show");
		Assert.Contains("label life: 70", hud);
		Assert.Contains("sprite lifeBar: 0.7", hud);
		Assert.DoesNotContain(flash, Engine.objects);
	}

	[Fact]
	public void GameOverAddsTheRunsGoldToTheSaveAndRestartsOrGoesBack()
	{
		PlayerPrefs.SetInt("gold", 1000);
		Battle("wujin");
		Shoot(Enemies()[0]);
		// Zero life ends the run within 3 frames, and the head shot's 10 gold is added to the
		// saved 1000, giving 1010.
		Player.life = 0;
		Frames(3);
		string result = Run("show");
		Assert.Contains("shown result", result);
		Assert.Contains("label gold: 10", result);
		Assert.Equal(1010, PlayerPrefs.GetInt("gold"));
		Run("press endlessUIManager restartEndless", "frames 2");
		Assert.Equal(100, Player.life);
		Assert.Equal(3, Enemies().Length);
		Assert.Equal(0, Player.gold);
		Player.gold = 5;
		// A zero levelTimeMax ends the restarted run on time, and its 5 gold brings the save from
		// 1010 to 1015.
		endlessGameManager.endlessgameManager.levelTimeMax = 0;
		Frames(3);
		Assert.Equal(endlessGameState.gameOver, endlessGameManager.endlessgameManager.endlessgameState);
		Assert.Equal(1015, PlayerPrefs.GetInt("gold"));
		Assert.StartsWith("scene xuanqiang", Run("press endlessUIManager back", "show"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumedAndLeadsHome()
	{
		Battle("wujin");
		string paused = Run("tap 50 400", "show");
		Assert.Contains("ad: showInterstitialAd gamepause", paused);
		Assert.Contains("shown pause", paused);
		Assert.Equal(1, endlessMusicManager.endlessmusicManager.shengyin[5].GetComponent<AudioSource>().plays);
		float used = endlessGameManager.endlessgameManager.timeAlgorithmNamber;
		Frames(150);
		// 150 paused frames leave the counter exactly unchanged and keep the first enemy's
		// aimoveStateOneAction at 0.
		Assert.Equal(used, endlessGameManager.endlessgameManager.timeAlgorithmNamber);
		Assert.Equal(0, Enemies()[0].GetComponent<endlessAiMove>().aimoveStateOneAction);
		Run("press endlessUIManager jixugame", "frames 5");
		Assert.True(endlessGameManager.endlessgameManager.timeAlgorithmNamber > used);
		Run("press endlessUIManager zanting");
		// zanting leaves timeScale at 0, so fanhui must restore it to 1 when it leaves for the
		// start scene.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("scene startgame", Run("press endlessUIManager fanhui", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HudFollowsTimeKillsAndAmmo()
	{
		Battle("wujin");
		Assert.Contains("label time: 89", Run("show"));
		Shoot(Enemies()[0]);
		Frames(30);
		string hud = Run("show");
		Assert.Contains("label kills: 1", hud);
		Assert.Contains("label time: 9", hud);
		Assert.Contains("sprite ammo: 0.22", Run("tap 400 300", "show"));
	}
}
