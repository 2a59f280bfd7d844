/*
 * Drives the menu scenes through Program.Run command strings and checks the printed screen, the ad
 * lines and the saved PlayerPrefs. Each test inherits GameTest's start: an emptied save, the
 * Android platform and the startgame scene after one frame, so defaults seen here come from that
 * first load. Run returns everything the commands print, so a trailing "show" makes the screen
 * text the result, and Program.Load jumps straight to a scene between steps. Gun stats are stored
 * as "gunProperty" plus gun index plus stat index; the play test names stats 0 to 4 Damage,
 * Rateoffi, Reload, Clipcapacity and Zoom.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests of startgame, the level picker xuanLevel and the gun shop xuanqiang; the assembly disables
/// parallel runs, which they need because they share one prefs file and static engine state.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesTheSaveAndALaterLaunchKeepsIt()
	{
		// The constructor emptied the save, so these are the defaults written by the first
		// startgame load.
		Assert.Equal("1", PlayerPrefs.GetString("score1"));
		// Select pairs keys and expected ints by position: gold 0, blood 100, gun0 1 (owned), gun1
		// 0, Level0 1, Level1 0, gunProperty00 2 and gunProperty64 6.
		Assert.Equal(new[] { 0, 100, 1, 0, 1, 0, 2, 6 }, new[] { "gold", "blood", "gun0", "gun1", "Level0", "Level1", "gunProperty00", "gunProperty64" }.Select(PlayerPrefs.GetInt));
		// A non-default gold shows whether the second launch keeps the save instead of rewriting
		// the defaults.
		PlayerPrefs.SetInt("gold", 1234);
		// Starts this same program in a second dotnet process with its console redirected, so a
		// whole launch runs outside the test.
		var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		// The child reads the same prefs file through the variable the constructor set for this
		// process.
		start.Environment["PLAYERPREFS_PATH"] = PrefsFile;
		using (Process host = Process.Start(start))
		{
			// One command per line; closing input afterwards marks the end of the script.
			host.StandardInput.Write("press kaishi endlessMode\nshow\nquit\n");
			host.StandardInput.Close();
			// Reading all output before WaitForExit keeps the child from blocking on a full output
			// pipe.
			Assert.Contains("label gold: 1234", host.StandardOutput.ReadToEnd());
			host.WaitForExit();
		}
	}

	[Fact]
	public void ModesLeadToTheirScreens()
	{
		// Story mode stores Mode 0 and opens xuanLevel; the Load returns to the menu before the
		// second button.
		Assert.StartsWith("scene xuanLevel", Run("press kaishi storyMode", "show"));
		Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
		Program.Load("startgame");
		Assert.StartsWith("scene xuanqiang", Run("press kaishi endlessMode", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
	}

	[Fact]
	public void SoundSwitchSwapsIconsAndIsKeptByTheNextScreens()
	{
		// Pressing guanyin mutes: its icon is hidden, kaiyin is shown in its place and the menu's
		// AudioSource drops to 0.
		string muted = Run("press kaishi guanyin", "show");
		Assert.Contains("shown kaiyin", muted);
		Assert.DoesNotContain("guanyin", muted);
		Assert.Equal(0, Find<AudioSource>("kaishi").volume);
		// The muted choice must carry into every later scene, including battles built directly by
		// Battle; AudioSource and UIPlaySound volumes are both checked.
		Run("press kaishi storyMode");
		Assert.All(Engine.objects.SelectMany(o => o.components.OfType<AudioSource>()), s => Assert.Equal(0, s.volume));
		Assert.All(Engine.objects.SelectMany(o => o.components.OfType<UIPlaySound>()), s => Assert.Equal(0, s.volume));
		Battle("scene1");
		Assert.All(Engine.objects.SelectMany(o => o.components.OfType<AudioSource>()), s => Assert.Equal(0, s.volume));
		Assert.All(yinxiaoManager.yinxiaomanager.uips, s => Assert.Equal(0, s.volume));
		Battle("wujin");
		Assert.All(Engine.objects.SelectMany(o => o.components.OfType<AudioSource>()), s => Assert.Equal(0, s.volume));
		Program.Load("startgame");
		// Pressing kaiyin unmutes; the shop then plays at 1, while the bloodBuy sound keeps its
		// own level of 0.7.
		Assert.Contains("shown guanyin", Run("press kaishi kaiyin", "show"));
		Run("press kaishi endlessMode");
		Assert.Equal(1, Find<AudioSource>("xuanqiang").volume);
		Assert.Equal(0.7f, Find<UIPlaySound>("bloodBuy").volume);
	}

	[Fact]
	public void AdsAndLinksNameTheirPlacements()
	{
		// Only ad lines print since no show runs; dropping carriage returns keeps the comparison
		// independent of the platform's newline.
		Assert.Equal("ad: showInterstitialAd gamestart\nad: showBannerAd BOTTOM\n", Run("press kaishi storyMode", "press xuanlevel back").Replace("\r", ""));
		Assert.Equal("ad: linkTo gamescore\nad: showInterstitialAd gamegift\nad: linkTo moregame\n",
			Run("press kaishi dafen", "press kaishi gift", "press kaishi moreGame").Replace("\r", ""));
	}

	[Fact]
	public void ExitDialogShowsHidesAndQuits()
	{
		// exitgame shows an interstitial and the dialog in place of the menu; backgame undoes it
		// and quitgame destroys the ads and sets Application.quit.
		string dialog = Run("press kaishi exitgame", "show");
		Assert.Contains("ad: showInterstitialAd gameexit", dialog);
		Assert.Contains("shown exitDialog", dialog);
		Assert.DoesNotContain("shown menu", dialog);
		Assert.Contains("shown menu", Run("press kaishi backgame", "show"));
		Assert.Contains("ad: destroy", Run("press kaishi quitgame"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void LevelPickerBrowsesWithinItsLevels()
	{
		// Opening Level1 by hand leaves levels 0 and 1 without a lock while lock2 is still listed.
		PlayerPrefs.SetInt("Level1", 1);
		Run("press kaishi storyMode");
		xuanlevel picker = Find<xuanlevel>("xuanlevel");
		string screen = Run("show");
		Assert.DoesNotContain("lock0", screen);
		Assert.DoesNotContain("lock1", screen);
		Assert.Contains("sprite lock2: 1", screen);
		// Left at level 0 does nothing, so levelId has a floor of 0.
		Run("press xuanlevel ceshizuo");
		Assert.Equal(0, picker.levelId);
		Assert.Contains("Defense so tighly", Run("press xuanlevel ceshiyou", "show"));
		// Two leftward drags of 200 pixels each step one level on, 1 to 3; the ten frames let the
		// picker settle before positions are read.
		Run("drag 600 200 400 200", "drag 600 200 400 200", "frames 10");
		Assert.Equal(3, picker.levelId);
		Assert.Contains("That seems to be their captain", Run("show"));
		// At level 3 the strip sits at -960; the chosen card is at full scale and the card two to
		// its left at 0.3.
		Assert.Equal(-960, picker.movePropHurdleObj.transform.localPosition.x, 1);
		Assert.Equal(1, picker.scaleProp[3].transform.localScale.x, 2);
		Assert.Equal(0.3f, picker.scaleProp[1].transform.localScale.x, 2);
		// Two rightward drags, of 200 and 100 pixels, move back only one level, 3 to 2.
		Run("drag 200 200 400 200", "drag 200 200 300 200");
		Assert.Equal(2, picker.levelId);
		// Seven right presses from level 2 would reach 9, but levelId stops at 7.
		for (int i = 0; i < 7; i++) Run("press xuanlevel ceshiyou");
		Assert.Equal(7, picker.levelId);
		Assert.Equal(12, picker.AudioSourceObj[1].plays);
		// A touch that begins and is then cancelled must be handled without logging to
		// Engine.errors.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(400, 200) });
		Program.Frame();
		Input.touches.Add(new Touch { phase = TouchPhase.Canceled, position = new Vector2(400, 200) });
		Frames(2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OnlyAnOpenLevelCanBePlayed()
	{
		// Level1 is 0 in a fresh save, so playing level 1 keeps the picker on screen.
		Run("press kaishi storyMode", "press xuanlevel ceshiyou", "press xuanlevel playgame");
		Assert.StartsWith("scene xuanLevel", Run("show"));
		// Playing the open level 0 moves to the shop and resets littleLevel from 2 to 0.
		PlayerPrefs.SetInt("littleLevel", 2);
		Run("press xuanlevel ceshizuo", "press xuanlevel playgame");
		Assert.StartsWith("scene xuanqiang", Run("show"));
		Assert.Equal(0, PlayerPrefs.GetInt("littleLevel"));
		Program.Load("xuanLevel");
		Assert.Contains("scene startgame", Run("press xuanlevel back", "show"));
	}

	[Fact]
	public void GunShopShowsEachGun()
	{
		// Endless mode opens the shop at gun 0, M21, which is owned, so play shows; its golden0
		// bar matches the stored 2 over 8.
		Run("press kaishi endlessMode");
		string first = Run("show");
		Assert.Contains("label gunName: M21", first);
		Assert.Contains("sprite play: 1", first);
		Assert.Contains("sprite golden0: 0.25", first);
		Assert.Contains("sprite silver0: 0.5", first);
		// Eight right presses from gun 0 stop at gun 6, EAGLE-EYE, not owned so buy and its price
		// show; golden4 matches its Zoom of 6 over 8.
		for (int i = 0; i < 8; i++) Run("press xuanqiang youGunSelect");
		string last = Run("show");
		Assert.Contains("label gunName: EAGLE-EYE", last);
		Assert.Contains("label price: 30000", last);
		Assert.Contains("sprite buy: 1", last);
		Assert.Contains("sprite golden4: 0.75", last);
		Assert.Contains("shown gun6", last);
		Assert.DoesNotContain("shown gun5", last);
	}

	[Fact]
	public void BuyingAGunNeedsItsPrice()
	{
		// Gun 1 costs 3000: 2999 is refused, 3500 buys it and leaves 500.
		PlayerPrefs.SetInt("gold", 2999);
		Run("press kaishi endlessMode", "press xuanqiang youGunSelect", "press xuanqiang buyGun");
		Assert.Equal(0, PlayerPrefs.GetInt("gun1"));
		Program.Load("startgame");
		PlayerPrefs.SetInt("gold", 3500);
		Run("press kaishi endlessMode", "press xuanqiang youGunSelect", "press xuanqiang buyGun");
		Assert.Equal(1, PlayerPrefs.GetInt("gun1"));
		Assert.Equal(500, PlayerPrefs.GetInt("gold"));
		Assert.Contains("sprite play: 1", Run("show"));
	}

	[Fact]
	public void HealthCapCostsAThousandUpToThreeHundred()
	{
		// Each bloodBuy adds 10 for 1000 gold up to 300: 280 becomes 290 (bar about 0.97), then
		// 300, and the press at the cap charges nothing, so 30000 - 2000 = 28000.
		PlayerPrefs.SetInt("gold", 30000);
		PlayerPrefs.SetInt("blood", 280);
		Run("press kaishi endlessMode", "press xuanqiang bloodBuy");
		Assert.Contains("sprite blood: 0.97", Run("show"));
		Assert.Contains("label gold: 28000", Run("press xuanqiang bloodBuy", "press xuanqiang bloodBuy", "show"));
		Assert.Equal(300, PlayerPrefs.GetInt("blood"));
	}

	[Fact]
	public void UpgradesNeedAnOwnedGunAndStopAtItsMax()
	{
		PlayerPrefs.SetInt("gold", 10000);
		// Upgrading unowned gun 1 leaves its damage at 3.
		Run("press kaishi endlessMode", "press xuanqiang youGunSelect", "press xuanqiang curveGunDamageUpgrade");
		Assert.Equal(3, PlayerPrefs.GetInt("gunProperty10"));
		Run("press xuanqiang zuoGunSelect");
		// Gun 0 damage goes 2 to 4 and stops; only those two upgrades are paid, 1200 together,
		// leaving 8800.
		for (int i = 0; i < 4; i++) Run("press xuanqiang curveGunDamageUpgrade");
		Assert.Equal(4, PlayerPrefs.GetInt("gunProperty00"));
		Assert.Equal(8800, PlayerPrefs.GetInt("gold"));
		// One Zoom upgrade, 2 to 3, costs 200; the damage bar now reads 4 over 8.
		Assert.Contains("sprite golden0: 0.5", Run("press xuanqiang curveGunZoomUpgrade", "show"));
		Assert.Equal(3, PlayerPrefs.GetInt("gunProperty04"));
		Assert.Equal(8600, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void PlayNeedsAnOwnedGunAndGoesByMode()
	{
		// Play with unowned gun 1 stays in the shop; with gun 0 in Mode 1 it opens wujin and
		// copies gun 0's stats into the named keys and gunId.
		Run("press kaishi endlessMode", "press xuanqiang youGunSelect", "press xuanqiang playGame");
		Assert.StartsWith("scene xuanqiang", Run("show"));
		Assert.StartsWith("scene wujin", Run("press xuanqiang zuoGunSelect", "press xuanqiang playGame", "show"));
		Assert.Equal(new[] { 2, 4, 3, 3, 2, 0 }, new[] { "Damage", "Rateoffi", "Reload", "Clipcapacity", "Zoom" }.Select(s => PlayerPrefs.GetInt("gunProperty" + s)).Append(PlayerPrefs.GetInt("gunId")));
		Program.Load("xuanqiang");
		// back and play follow Mode: 1 goes back to startgame, 0 plays scene1 or goes back to
		// xuanLevel.
		Assert.Contains("scene startgame", Run("press xuanqiang back", "show"));
		PlayerPrefs.SetInt("Mode", 0);
		Program.Load("xuanqiang");
		Assert.StartsWith("scene scene1", Run("press xuanqiang playGame", "show"));
		Program.Load("xuanqiang");
		Assert.StartsWith("scene xuanLevel", Run("press xuanqiang back", "show"));
	}
}
