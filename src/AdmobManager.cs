using UnityEngine;

public class AdmobManager : MonoBehaviour 
{
	private GameObject admobAdGO;
	private AdmobAdCustom admobAd;

	public AdmobManager(){
	}
	private void Start ()
	{
		if (admobAdGO == null)
		{
			admobAdGO = GameObject.FindGameObjectWithTag ("AdmobAd");
		}
		// Start assumes an object tagged "AdmobAd" carrying AdmobAdCustom exists in the scene;
		// without it this throws and every later call here fails too.
		admobAd = admobAdGO.GetComponent<AdmobAdCustom> ();

		// An interstitial is requested at startup so ShowInterstitial has one loaded to show.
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

	public void Game1(){
		string gamelink = "game1";
		
		admobAd.GotoGame (gamelink);
	}
	
	
	public void Game3(){
		string gamelink = "game3";
		
		admobAd.GotoGame (gamelink);
	}
	
	public void Game4(){
		string gamelink = "game4";
		
		admobAd.GotoGame (gamelink);
	}

	public void Game2(){
		string gamelink = "game2";
		
		admobAd.GotoGame (gamelink);
	}

}
