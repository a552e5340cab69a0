/*
 * Forwards ad and navigation calls to an AdmobAdCustom component on the object tagged "AdmobAd".
 * Start finds that component and requests an interstitial at once, so the public methods rely on
 * Start having already run.
 */
using UnityEngine;

public class AdmobManager : MonoBehaviour 
{
	private GameObject admobAdGO;
	private AdmobAdCustom admobAd;

	private void Start ()
	{
		if (admobAdGO == null)
		{
			admobAdGO = GameObject.FindGameObjectWithTag ("AdmobAd");
		}
		admobAd = admobAdGO.GetComponent<AdmobAdCustom> ();

		admobAd.RequestInterstitial ();
	}

	public void RequestInterstitial()
	{
		Debug.Log("Manager request interstitial!");
		admobAd.RequestInterstitial();
	}


	public void ShowInterstitial()
	{
		Debug.Log("Manager show interstitial!");

		admobAd.ShowInterstitial();
	}

	public void AppPublisherRequest()
	{

		admobAd.GotoPublisher ();
	}

	/// <summary>
	/// Each GameN method passes a fixed key to GotoGame, and the key string is the only thing that
	/// differs between them.
	/// </summary>
	public void Game1(){
		admobAd.GotoGame ("game1");
	}
	
	
	public void Game3(){
		admobAd.GotoGame ("game3");
	}
	
	public void Game4(){
		admobAd.GotoGame ("game4");
	}

	public void Game2(){
		admobAd.GotoGame ("game2");
	}

}
