// Stand-in for the Adunion4Unity ad SDK (it can't be had here): no ad service is reached; each
// call prints one line, "ad: METHOD ARGUMENT", saying what would have been shown.
using System;

public enum NativeGravity { BOTTOM }

public class Adunion4Unity
{
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	static void Say(string method, object argument) { Console.WriteLine(("ad: " + method + " " + argument).TrimEnd()); }

	public void showInterstitialAd(string placement) { Say("showInterstitialAd", placement); }
	public void showBannerAd(NativeGravity gravity) { Say("showBannerAd", gravity); }
	public void linkTo(string target) { Say("linkTo", target); }
	public void destroy() { Say("destroy", null); }
}
