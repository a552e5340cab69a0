/*
 * Wraps one interstitial ad and two kinds of link: ShowInterstitial shows nothing until
 * RequestInterstitial has loaded an ad, and links go to Application.OpenURL, game links prefixed
 * with GameLinkPrefix.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAdCustom : MonoBehaviour 
{
	public string InterstitialId, PublisherLink, GameLinkPrefix;
	InterstitialAd interstitial;

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd(InterstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	public void GotoPublisher()
	{
		Application.OpenURL(PublisherLink);
	}

	public void GotoGame(string gamelink)
	{
		Application.OpenURL(GameLinkPrefix + gamelink);
	}
}
