/*
 * Does for the exit screen what ReadText does for the splash. It loads Constant.EXIT_URL, splits
 * the reply on '&' and downloads the image named by the first part into mImg. OnExitClick opens
 * the second part if the image arrived, or Constant.OFFLINE_EXIT_URL if it did not.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReadTextExit : MonoBehaviour
{

		
		public Sprite mImg;
		public string[] splitString;
		// Use this for initialization
		IEnumerator Start ()
		{
				WWW w = new WWW (Constant.EXIT_URL);

				// Start runs as a coroutine, so this waits for the download without blocking the
				// frame.
				yield return w;
				if (w.error != null) {
						Debug.Log ("Error .. " + w.error);
				} else {
			
						string ourData = w.text;
			
						// Do splitting
						splitString = ourData.Split (new char[] { '&' });
						StartCoroutine (LoadImageFromURL (splitString [0]));
				}
		}

		IEnumerator LoadImageFromURL (string url)
		{
			
			
				using (WWW www = new WWW(url)) {
						
						yield return www;
						Debug.Log (www.text);
						mImg = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (0, 0));
				
				}
				


		}


	
		public Sprite LoadImage ()
		{
				return mImg;
		}

	
		public void OnExitClick ()
		{
				// mImg is set only after both downloads finish, so a non-null sprite means
				// splitString has already been filled.
				if (mImg != null) {
						Application.OpenURL (splitString [1]);
				} else {
						Application.OpenURL (Constant.OFFLINE_EXIT_URL);
				}
		}
}
