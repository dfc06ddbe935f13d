// Stand-in for the game's ad service: it shows no ad and writes "Ads: <method>" for each request.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
	public static readonly AdsManager Instance = new();
	void Request([CallerMemberName] string method = "") => Console.WriteLine("Ads: " + method);
	public void HideBanner() => Request();
	public void Nativealargedestroy() => Request();
	public void ShowBannerAtTop() => Request();
	public void BackPressads() => Request();
	public void LevelCompleteee() => Request();
}
