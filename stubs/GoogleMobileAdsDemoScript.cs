// A plain stand-in for the ad service, not the service: no ad is fetched or shown, and each call
// that the game makes is printed.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowBannerrr () { Console.WriteLine("ads: show banner"); }
	public void HideBannerrr () { Console.WriteLine("ads: hide banner"); }
	public void RequestInterstitial () { Console.WriteLine("ads: request interstitial"); }
	public void ShowInterstitial () { Console.WriteLine("ads: show interstitial"); }
}
