// Stands in for the game's five scene files, which are not in the repository: builds each scene by
// its name with the objects the scripts look up and the inspector values they read, in plain form.
// Art is blank placeholders, hit zones are sphere colliders, animations are clips with lengths and
// events, and a large sphere around each battle is the scenery that missed shots hit. Prefabs sit
// under an inactive holder, so only their copies run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program.Load looks a scene up here by the exact name passed to Application.LoadLevel (the
	/// default comparer is case-sensitive); a name with no entry leaves the scene empty and prints
	/// a line, and "startgame" is the one Main builds first.
	/// </summary>
	public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "startgame", Startgame }, { "xuanLevel", XuanLevel }, { "xuanqiang", Xuanqiang }, { "scene1", Scene1 }, { "wujin", Wujin },
	};

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are in the parent's space; Placed
	/// below sets world values instead.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	/// <summary>
	/// Makes a fresh object named after the component's role and hangs it under parent, which is
	/// how every UI widget and button gets its own named node for Program.Show to print.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }

	static UILabel Label(string name, GameObject parent) { return Add<UILabel>(name, parent); }
	static UISprite Sprite(string name, GameObject parent) { return Add<UISprite>(name, parent); }
	/// <summary>
	/// Names are numbered from 0, so Sprites("silver", 5, go) gives silver0 to silver4.
	/// </summary>
	static UISprite[] Sprites(string name, int count, GameObject parent) { return Enumerable.Range(0, count).Select(i => Sprite(name + i, parent)).ToArray(); }

	/// <summary>Button placeholders named after the methods they send, each with its click sound.</summary>
	static UIPlaySound[] Buttons(GameObject parent, params string[] names) { return names.Select(n => Add<UIPlaySound>(n, parent)).ToArray(); }

	static GameObject[] Sources(GameObject parent, params string[] names)
	{
		// Array index follows argument order, and readers index it by position: yinxiaoManager
		// plays shengyin[4] and shengyin[5], so the name lists passed here must keep their order.
		return names.Select(n => { GameObject go = Obj(n, parent); Add<AudioSource>(go); return go; }).ToArray();
	}

	/// <summary>
	/// An inactive object fails Engine's Live check, so neither it nor any child gets Start or
	/// Update, and Program.Show skips UI under it.
	/// </summary>
	static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }

	static void Startgame()
	{
		// Built first, so it is first in creation order when Engine runs Start and Update.
		Add<Data>("Data");
		GameObject go = Obj("kaishi", Obj("UI Root"));
		kaishi k = Add<kaishi>(go);
		GameObject menu = Obj("menu", go), exit = Hidden(Obj("exitDialog", go));
		UIPlaySound[] icons = Buttons(menu, "kaiyin", "guanyin");
		// Of the two sound icons, the first starts hidden and the second shown.
		Hidden(icons[0].gameObject);
		k.shengyin = icons.Select(b => b.gameObject).ToArray();
		k.shengyinObj = Add<AudioSource>(go);
		// Ten buttons in this order: the two icons, the six menu buttons, then the two exit-dialog
		// buttons.
		k.shengyinObj1 = icons.Concat(Buttons(menu, "storyMode", "endlessMode", "dafen", "gift", "moreGame", "exitgame")).Concat(Buttons(exit, "backgame", "quitgame")).ToArray();
		k.beginAndEnd = new[] { menu, exit };
	}

	static void XuanLevel()
	{
		GameObject go = Obj("xuanlevel", Obj("UI Root"));
		xuanlevel x = Add<xuanlevel>(go);
		x.AudioSourceObj = new[] { Add<AudioSource>(go), Add<AudioSource>(go) };
		x.movePropHurdleObj = Obj("strip", go, 0, 19, 0);
		// Levels sit 320 apart along the strip, so level7 is at local x 2240, and the strip itself
		// is raised to y 19.
		x.scaleProp = Enumerable.Range(0, 8).Select(i => Obj("level" + i, x.movePropHurdleObj, 320 * i)).ToArray();
		// Only level0 keeps full size; the other seven start at 0.3.
		for (int i = 1; i < 8; i++) x.scaleProp[i].transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		// Each lock is a child of its level, so it moves and scales with it.
		x.suotu = x.scaleProp.Select((p, i) => Sprite("lock" + i, p)).ToArray();
		x.zi = Label("zi", go);
		x.shengyin = Buttons(go, "ceshizuo", "ceshiyou", "playgame", "back");
	}

	static void Xuanqiang()
	{
		GameObject go = Obj("xuanqiang", Obj("UI Root"));
		xuanqiang q = Add<xuanqiang>(go);
		q.AudioSourceObj = Add<AudioSource>(go);
		// Seven gun placeholders, gun0 to gun6, under the panel.
		q.gunPicture = Enumerable.Range(0, 7).Select(i => Obj("gun" + i, go)).ToArray();
		q.uiGunName = Label("gunName", go);
		q.uiCurveGunPrice = Label("price", go);
		q.uigold = Label("gold", go);
		q.uiblood = Sprite("blood", go);
		q.uiifGun = new[] { Sprite("buy", go), Sprite("play", go) };
		q.silver = Sprites("silver", 5, go);
		q.golden = Sprites("golden", 5, go);
		q.shengyin = Buttons(go, "zuoGunSelect", "youGunSelect", "bloodBuy", "back", "curveGunDamageUpgrade", "curveGunRateoffiUpgrade",
			"curveGunReloadUpgrade", "curveGunClipcapacityUpgrade", "curveGunZoomUpgrade");
	}

	static AnimationClip Clip(float length, string function = null, float at = 0)
	{
		var clip = new AnimationClip { length = length };
		// At most one event per clip; Animation.Advance loops the clip and sends the event on each
		// pass, so Clip(1, "xiaobing", 0.5f) fires at 0.5, 1.5, 2.5 s while it keeps playing.
		if (function != null) clip.AddEvent(new AnimationEvent { time = at, functionName = function });
		return clip;
	}

	/// <summary>
	/// An enemy placeholder: root, "man1" with the Animation and the gun's muzzle points, the body
	/// collider "shen" 5 levels and the head collider "tou" 8 levels below the root, and a marker.
	/// </summary>
	static GameObject Soldier(GameObject holder, string name, Dictionary<string, AnimationClip> clips, out GameObject man1, out GameObject marker)
	{
		GameObject root = Obj(name, holder);
		man1 = Obj("man1", root);
		Animation anim = Add<Animation>(man1);
		foreach (var c in clips) anim.AddClip(c.Value, c.Key);
		// With no rotation or scale, shen's centre is 3 above the root; its radius of 1.3 spans
		// heights 1.7 to 4.3.
		GameObject shen = Obj("shen", Obj("b4", Obj("b3", Obj("b2", man1))), 0, 3, 0);
		Add<SphereCollider>(shen).radius = 1.3f;
		// tou sits 1.2 + 0.9 above shen, at 5.1, and radius 0.75 spans 4.35 to 5.85, so the head
		// and body spheres don't overlap and a ray meets whichever it reaches first.
		Add<SphereCollider>(Obj("tou", Obj("b7", Obj("b6", shen, 0, 1.2f)), 0, 0.9f)).radius = 0.75f;
		// The marker at height 7 sits above the top of the head sphere.
		marker = Obj("AIcursor", root, 0, 7);
		return root;
	}

	static GameObject Muzzles(GameObject man1, out GameObject[] weizhi)
	{
		// Two muzzle points 0.6 apart along z at height 4 in man1's space; man1 is returned so the
		// caller can put the gun script on that object.
		weizhi = new[] { Obj("muzzle0", man1, 0.6f, 4, 2.4f), Obj("muzzle1", man1, 0.6f, 4, 1.8f) };
		return man1;
	}

	static GameObject Effect(string name, GameObject holder, float seconds)
	{
		GameObject go = Obj(name, holder);
		Add<EffectsDelete>(go).effectsDeleteTime = seconds;
		return go;
	}

	/// <summary>Waypoints wp00.. under a move point: a route toward the camera, then guard spots.</summary>
	static void Waypoints(GameObject point, params float[] xz)
	{
		// Values are read in x, z pairs (an odd last value is dropped by the integer division) and
		// placed at y 0, so the 12 values of Route give wp00 to wp05.
		for (int i = 0; i < xz.Length / 2; i++) Obj("wp" + i.ToString("D2"), point, xz[2 * i], 0, xz[2 * i + 1]);
	}

	/// <summary>
	/// Pairs (0,10), (2,6), (-2,3), (0,0), then (3,0) and (-3,0): z runs from 10 down to 0, and the
	/// last points spread 3 to each side at z 0.
	/// </summary>
	static readonly float[] Route = { 0, 10, 2, 6, -2, 3, 0, 0, 3, 0, -3, 0 };

	static GameObject Placed(string name, GameObject parent, Vector3 position, Quaternion rotation)
	{
		GameObject go = Obj(name, parent);
		// Set after parenting, so these are world values whatever the parent's pose.
		go.transform.position = position;
		go.transform.rotation = rotation;
		return go;
	}

	/// <summary>Cameras: the main one (which cameraMove moves), the scope and the unused pan camera.</summary>
	static Camera[] Cameras()
	{
		GameObject main = Obj("mainCamera");
		// The CharacterController goes on before the Camera, on the same object.
		Add<CharacterController>(main);
		Camera scope = Add<Camera>(Hidden(Obj("secondaryCamera")));
		// The scope's 90 degrees is wider than the 60 default.
		scope.fieldOfView = 90;
		// Callers index the result as 0 main, 1 scope, 2 pan camera.
		return new[] { Add<Camera>(main), scope, Add<Camera>(Hidden(Obj("heiping"))) };
	}

	static void Scene1()
	{
		// Camera point s of every big level stands at (50s, 12, 0), looking 15 degrees down toward
		// its enemies' ground 40 units ahead.
		GameObject points = Obj("cameraPointManager"), moves = Obj("movePointManager"), bossRoutes = Obj("bossMovePointManager");
		cameraPointManager cpm = Add<cameraPointManager>(points);
		movePointManager mpm = Add<movePointManager>(moves);
		mpm.gameObj = Obj("movePoints");
		for (int b = 0; b < 8; b++)
		{
			GameObject big = Obj("bigLevel" + b.ToString("D2"), points), level = Obj("LEVEL" + b.ToString("D3"), mpm.gameObj);
			for (int s = 0; s < 3; s++)
			{
				float yaw = -20 + 20 * s;
				// For s = 1, yaw is 0, so eye is (50, 12, 0) and ground is (50, 0, 40); for s = 0,
				// yaw is -20 and ground is about (-13.7, 0, 37.6).
				Vector3 eye = new Vector3(50 * s, 12, 0), ground = eye + Quaternion.Euler(0, yaw, 0) * new Vector3(0, -12, 40);
				GameObject small = Placed("smallLevelPoint" + s.ToString("D2"), big, eye, Quaternion.Euler(15, yaw, 0));
				// kd stands on the ground right below the eye.
				Placed("kd", small, new Vector3(eye.x, 0, eye.z), Quaternion.identity);
				levelEnemyNumber l = Add<levelEnemyNumber>(small);
				l.boci = s == 0 ? 2 : 1;
				l.intBoss = s == 2 && (b == 3 || b == 7) ? 1 : 0;
				// boci is 2 at s = 0 and 1 otherwise, and intBoss is 1 only at s = 2 of big levels
				// 3 and 7, so this gives 6, 3, and 3 or 4 at those two boss points.
				l.passEnemyNumber = 3 * l.boci + l.intBoss;
				// enemyBlood runs from 20 on big level 0 to 55 on big level 7.
				l.enemyBlood = 20 + 5 * b;
				l.ATK = 10;
				l.randomHitProbability = 4;
				l.gametime = 120;
				l.whetherMove = s == 1 ? 1 : 0;
				GameObject mp = Obj("mp" + s.ToString("D2"), level);
				for (int k = 0; k < 4; k++)
					Waypoints(Placed("lp" + k.ToString("D2"), mp, ground + Quaternion.Euler(0, yaw, 0) * new Vector3(8 * k - 12, 0, 0), Quaternion.Euler(0, yaw, 0)), Route);
				// True only once, so there is a single bossMovePointManager; its two routes share
				// one spot (yaw 20) and identical waypoints.
				if (b == 0 && s == 2)
					Add<bossMovePointManager>(bossRoutes).bossPointObj = new[] { 0, 1 }.Select(i => { GameObject r = Placed("bossRoute" + i, bossRoutes, ground, Quaternion.Euler(0, yaw, 0)); Waypoints(r, Route); return r; }).ToArray();
			}
		}
		Camera[] cams = Cameras();
		cpm.mainCamera = cams[0].gameObject;

		GameObject ui = Obj("UI Root"), uiGo = Obj("UIManager", ui), hud = Obj("hud", uiGo);
		GameObject checkModeMap = Hidden(Obj("checkModeMap", ui));
		GameObject cm = Obj("cameraManager");
		cameraManager camM = Add<cameraManager>(cm);
		camM.mianCamera = cams[0]; camM.secondaryCamera = cams[1]; camM.heiping = cams[2];
		camM.checkModeMap = checkModeMap;
		camM.cameraMoveSpeed = 20;
		camM.secondaryCameraMoveSpeed = 90;
		camM.cameraPointManagerObj = points;
		// SC_shakeCamera.Start fetches cameraManager from its own object to get both cameras, so
		// these scripts must share cm.
		Add<cameraMove>(cm).mianCamera = cams[0].gameObject;
		Add<SC_shakeCamera>(cm);

		// Prefabs under this inactive holder never run; Program.Show also skips them, so the
		// bosses' 120 blood is not listed.
		GameObject prefabs = Hidden(Obj("prefabs"));
		var clips = new Dictionary<string, AnimationClip>
		{
			{ "pao", Clip(0.8f) }, { "zou", Clip(1.2f) }, { "zhandun", Clip(1, "xiaobing", 0.5f) }, { "dunzhan", Clip(1) },
			{ "zhanlisheji", Clip(1, "xiaobing", 0.3f) }, { "zhanlibaotou", Clip(1.5f) }, { "zhandunbaotou", Clip(1.5f) },
			{ "zhanlisiwang", Clip(1.5f) }, { "zhandunsiwang", Clip(1.5f) },
		};
		var bossClips = new Dictionary<string, AnimationClip>
		{
			{ "pao", Clip(0.8f) }, { "zhanlisheji", Clip(1, "qiangguang", 0.3f) }, { "bosspao", Clip(1) }, { "bosssheji", Clip(1.2f, "qiangguang", 0.4f) },
			{ "zhanlibaotou", Clip(1.5f) }, { "zhanlisiwang", Clip(1.5f) }, { "bosssiwang", Clip(2) }, { "bossbaotou", Clip(2) },
		};
		// Every story soldier, general or boss, gets the same scripts; the boss differences are
		// set after it is built.
		GameObject StorySoldier(string name, Dictionary<string, AnimationClip> set)
		{
			GameObject root = Soldier(prefabs, name, set, out GameObject man1, out GameObject marker);
			aiMove move = Add<aiMove>(root);
			move.childName = "wp";
			Add<aiProperty>(root).AIcursor = marker;
			aiBehaviour attack = Add<aiBehaviour>(root);
			attack.aiattack = aiAttack.aiAttack1;
			attack.attackIntervalTime = 1.5f;
			Add<qiang>(Muzzles(man1, out GameObject[] weizhi)).weizhi = weizhi;
			return root;
		}
		enemyManager em = Add<enemyManager>(Obj("enemyManager"));
		em.generalEnemyObj = new[] { StorySoldier("enemy", clips) };
		em.bossEnemyObj = new[] { StorySoldier("boss0", bossClips), StorySoldier("boss1", bossClips) };
		foreach (GameObject boss in em.bossEnemyObj)
		{
			// These values override what StorySoldier set, for both bosses.
			boss.GetComponent<aiMove>().aimovestate = aimoveState.aibossMoveStateOne;
			aiProperty p = boss.GetComponent<aiProperty>();
			p.bossbiaozhi = 1; p.aiBlood = 120; p.aiSpeed = 8;
		}
		em.cameraPointManagerObj = points;
		em.fuwuti = Obj("fuwuti");
		EffectsManager fx = Add<EffectsManager>(Obj("EffectsManager"));
		// Effect lifetimes: 1 s, 3 s and 0.2 s.
		fx.penxue = Effect("penxue", prefabs, 1); fx.danHeng = Effect("danheng", prefabs, 3); fx.qiangguang = Effect("qiangguang", prefabs, 0.2f);
		Add<dongzuoManager>(Obj("dongzuoManager"));

		UIManager uim = Add<UIManager>(uiGo);
		uim.zhujiemian = hud;
		uim.uishowgametime = Label("time", hud);
		uim.bloodMin = Label("blood", hud);
		uim.bloodMax = Label("bloodMax", hud);
		uim.uishowBlood = Sprite("bloodBar", hud);
		uim.uikillmin = Label("kills", hud);
		uim.uikillmax = Label("killTarget", hud);
		// The ammo sprite sits under the hidden checkModeMap, so Show prints it only once that
		// panel is active.
		uim.zidan = Sprite("ammo", checkModeMap);
		uim.zujijiemian = Obj("snipe", uiGo);
		uim.zantingjiemian = Hidden(Obj("pause", uiGo));
		GameObject result = uim.jisuanjiemian = Hidden(Obj("result", uiGo));
		// Index 0 is win and 1 is lose.
		uim.winLose = new[] { Obj("win", result), Obj("lose", result) };
		uim.resetAndNext = Label("next", result);
		uim.uiHealth = Label("health", result);
		uim.uiTime = Label("timeLeft", result);
		uim.uiHeadshot = Label("headshots", result);
		uim.uigold = Label("gold", result);
		uim.HeadshotObj = Add<uiHeadshot>("headshot", prefabs).gameObject;

		yinxiaoManager sounds = Add<yinxiaoManager>(Obj("yinxiaoManager"));
		sounds.shengyin = Sources(sounds.gameObject, "shot", "reload", "music", "headshot", "scope", "pause");
		// Three pause-panel buttons and then the result panel's back button; yinxiaoManager sets
		// the volume of all four together.
		sounds.uips = Buttons(uim.zantingjiemian, "continueGame", "resetgame", "backMainGame").Concat(Buttons(result, "back")).ToArray();
		playerManager pm = Add<playerManager>(Obj("playerManager"));
		pm.secondaryC = cams[1].gameObject;
		pm.mianCM = cams[0].gameObject;
		// Centre (50, 0, 30) with radius 300 holds every camera eye (the farthest, (100, 12, 0),
		// is about 59.5 away); SphereCollider.Hit takes the far crossing from inside, so every
		// shot ray meets it.
		Add<SphereCollider>(Obj("scenery", null, 50, 0, 30)).radius = 300;

		gameManager gm = Add<gameManager>(Obj("gameManager"));
		gm.cameraPointManagerObj = points;
		gm.movePointManagerObj = moves;
		gm.cameraManagerObj = cm;
		gm.uimaagerObj = uim;
		// One assignment gives both managers the same gameManager object.
		camM.gameManagerObbj = mpm.gamemanagerobj = gm.gameObject;
	}

	static void Wujin()
	{
		// The player looks down the -z axis from (0, 15, 0); the enemies' points lie 40 units away.
		Obj("kandian");
		Camera[] cams = Cameras();
		cams[0].transform.position = new Vector3(0, 15, 0);
		// Yaw 180 faces -z and pitch 20 tilts down.
		cams[0].transform.rotation = Quaternion.Euler(20, 180, 0);
		GameObject ui = Obj("UI Root"), uiGo = Obj("endlessUIManager", ui), hud = Obj("hud", uiGo);
		GameObject checkModeMap = Hidden(Obj("checkModeMap", ui));

		GameObject cm = Obj("cameraManager");
		endlessCameraManager camM = Add<endlessCameraManager>(cm);
		camM.mianCamera = cams[0]; camM.secondaryCamera = cams[1]; camM.heiping = cams[2];
		camM.checkModeMap = checkModeMap;
		camM.cameraMoveSpeed = 15;
		camM.secondaryCameraMoveSpeed = 30;
		Add<endlessSc_shakecamera>(cm);

		endlessPlayerManager pm = Add<endlessPlayerManager>(Obj("playerManager"));
		pm.secondaryC = cams[1].gameObject;
		pm.mianCM = cams[0].gameObject;

		GameObject prefabs = Hidden(Obj("prefabs"));
		var clips = new Dictionary<string, AnimationClip>
		{
			{ "pao", Clip(0.8f) }, { "zhanlisheji", Clip(1, "xiaobing", 0.3f) }, { "zhanlibaotou", Clip(1.5f) }, { "zhanlisiwang", Clip(1.5f) },
		};
		GameObject enemy = Soldier(prefabs, "enemy", clips, out GameObject man1, out GameObject marker);
		Add<endlessAiMove>(enemy).childName = "wp";
		Add<endlessAiProperty>(enemy).biaozhiwu = marker;
		endlessAiBehaviour attack = Add<endlessAiBehaviour>(enemy);
		attack.endlessaiAttack = endlessAiAttack.aiAttack1;
		attack.attackIntervalTime = 1.5f;
		attack.attack = 10;
		Add<endlessqiang>(Muzzles(man1, out GameObject[] weizhi)).weizhi = weizhi;

		endlessEnemyManager em = Add<endlessEnemyManager>(Obj("enemyManager"));
		em.generalEnemyObj = new[] { enemy };
		em.fuwuti = Obj("fuwuti");
		// One enemy prefab, with a cap of 3.
		em.sceneAiNumberMax = 3;
		endlessMovePointManager mpm = Add<endlessMovePointManager>(Obj("movePointManager"));
		mpm.gameObj = Obj("movePoints");
		for (int i = 0; i < 6; i++)
			Waypoints(Placed("point" + i.ToString("D2"), mpm.gameObj, new Vector3(8 * i - 20, 0, -40), Quaternion.Euler(0, 180, 0)), 0, 0, 3, -3, -3, -6);

		endlessUIManager uim = Add<endlessUIManager>(uiGo);
		uim.zhujiemian = hud;
		uim.uiTime = Label("time", hud);
		uim.bloodMin = Label("life", hud);
		uim.bloodMax = Label("lifeMax", hud);
		uim.uishowBlood = Sprite("lifeBar", hud);
		uim.uiKill = Label("kills", hud);
		uim.zidan = Sprite("ammo", checkModeMap);
		uim.zujijiemian = Obj("snipe", uiGo);
		uim.zantingjiemian = Hidden(Obj("pause", uiGo));
		GameObject result = uim.jiesuanjiemian = Hidden(Obj("result", uiGo));
		uim.uihealth = Label("health", result);
		uim.uitime = Label("timeLeft", result);
		uim.uiheadshot = Label("kills", result);
		uim.uigold = Label("gold", result);
		uim.HeadshotObj = Add<uiHeadshot>("headshot", prefabs).gameObject;

		endlessMusicManager music = Add<endlessMusicManager>(Obj("musicManager"));
		music.shengyin = Sources(music.gameObject, "music", "scope", "gun", "reload", "headshot", "pause");
		// Seven clips, gun0 to gun6, one per gun shown in the gun-select scene.
		music.AudioClipObj = Enumerable.Range(0, 7).Select(i => new AudioClip { name = "gun" + i }).ToArray();
		// Two pause buttons, then two result buttons.
		music.uips = Buttons(uim.zantingjiemian, "jixugame", "fanhui").Concat(Buttons(result, "restartEndless", "back")).ToArray();
		Add<endlessMotionManager>(Obj("motionManager"));
		endlessEffectsManager fx = Add<endlessEffectsManager>(Obj("effectsManager"));
		fx.penxue = Effect("penxue", prefabs, 1); fx.danHeng = Effect("danheng", prefabs, 3); fx.qiangguang = Effect("qiangguang", prefabs, 0.2f);
		// The camera at (0, 15, 0) is about 33.5 from this centre, well inside.
		Add<SphereCollider>(Obj("scenery", null, 0, 0, -30)).radius = 300;

		endlessGameManager gm = Add<endlessGameManager>(Obj("endlessGameManager"));
		gm.endlessCameraManagerObj = camM;
		gm.levelTimeMax = 90;
		// The camera manager gets the game manager's object here, after both exist.
		camM.gameManagerObbj = gm.gameObject;
	}
}
