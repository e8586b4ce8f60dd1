/*
 * Fills a loading bar over loadingTime seconds and shows the percentage. Once the bar is full it
 * reveals the ad and exit images, using the sprite downloaded by ReadText when one is available.
 * GoToMenu loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashLoading : MonoBehaviour {

	public float loadingTime;
	public Image loadingBar;
	public Text percent;

	public ReadText mFront;
	public Image mImg_Ad;
	public Image mImg_Exit;
	// Use this for initialization
	void Start () {
	
		loadingBar.fillAmount = 0f;
	
	mImg_Ad.gameObject.SetActive (false);
	mImg_Exit.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (loadingBar.fillAmount <= 1f) {

			// Each frame adds deltaTime / loadingTime, so with loadingTime 4 the bar fills in
			// about 4 seconds; fillAmount is clamped to 1, so the equality test below becomes
			// true.
			loadingBar.fillAmount += 1f / loadingTime * Time.deltaTime;
		
		
		}
	if(loadingBar.fillAmount == 1f){
		// If the download has not finished, the image keeps its scene sprite; the check repeats
		// every frame, so a later download still replaces it.
		if (mFront.LoadImage () != null) {
						mImg_Ad.sprite = mFront.LoadImage ();
				} 
		mImg_Ad.gameObject.SetActive(true);
		mImg_Exit.gameObject.SetActive(true);
	}
		percent.text = (loadingBar.fillAmount * 100f).ToString("f0");
	}

	public void GoToMenu(){
		Application.LoadLevel("Menu");
	}



}
