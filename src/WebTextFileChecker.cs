/*
 * Downloads a list of other apps, one entry per line, and every timeRefresh seconds shows a random
 * entry's title and image. GetInfo reads an optional refresh interval from the first line, drops
 * this app's own entry, and starts the rotation. RealLoadImage loads the image from a local cache
 * or downloads and caches it, and only then updates the package that OpenUrl opens. The remaining
 * buttons play a click and close the update dialog, open this app's store page, or store an
 * ignored version.
 */
using System.Collections;
using System.Collections.Generic;

	using UnityEngine;
	using UnityEngine.UI;
	using System;
	using System.IO;

	public class WebTextFileChecker : MonoBehaviour {
		private Image img;
		public Text title;
		private WaitForSeconds wait;
		public bool canCheckVersion = false;
		public string versionLive;
		public GameObject dialogUpdate;
		private string ignoreversion;
		public Text titleDialogUpdate;
		public Text ignoreText;
		private SoundManager sm;
		public List<string> lines = new List<string>();
		public List<string> linesVersion = new List<string> ();
		public float timeRefresh = 6;
		private string url = "https://play.google.com/store/apps/details?id=world.war.squadron";
		private string packname = "world.war.squadron";
		public string myPackName = "pinball.flipper.classic";
		public string currentVersion = "5.7";
		private string appID = "pinball.flipper.classic";
		private Sprite sprite = new Sprite();

		public void Start(){
			sm = FindObjectOfType<SoundManager> ();
			img = GetComponent<Image> ();
			// This wait is used only if GetInfo fails, since GetInfo rebuilds it after reading the
			// interval.
			wait = new WaitForSeconds (timeRefresh);
			StartCoroutine (GetInfo ());
		}

		IEnumerator refeshMoreGame(){
			// Loops for as long as lines holds entries, yielding the same wait object each round.
			while (lines.Count > 0) {
				int rd = UnityEngine.Random.Range (0, lines.Count);
				// Entries are '#'-separated fields: [0] link, [1] title, [2] image address, [3]
				// package. RemoveEmptyEntries drops empty fields, so later fields shift down.
				string[] myapps = lines [rd].Split (new string[]{ "\r\n", "#" }, StringSplitOptions.RemoveEmptyEntries);
				if (title && myapps [1] != null) {
					title.text = myapps [1];
				}
				if (myapps [0] != null && myapps [2]!=null && myapps [3] != null) {
					StartCoroutine (RealLoadImage (myapps [2] , myapps[0], myapps[3])); 
				}
				yield return wait;
			}
		}

		IEnumerator GetInfo(){
			WWW w = new WWW("https://raw.githubusercontent.com/dalleren/android/master/moregame");
			w = new WWW("https://raw.githubusercontent.com/dalleren/android/master/moregame");
			yield return w;
			if (w.error != null)
			{
				Debug.Log("Error .. " + w.error);
			}
			else
			{
				string str = w.text;
				if (str != null) {
					if (str != string.Empty) {
						// Splitting on both "\r" and "\n" with RemoveEmptyEntries means Windows
						// line endings leave no blank entries.
						lines = new List<string> (str.Split (new string[] {
							"\r",
							"\n"
						}, StringSplitOptions.RemoveEmptyEntries));
					}
				}

				if (lines.Count > 0) {
					// The first line is the refresh interval in seconds, unless it holds a '#' and
					// is an entry itself. wait is built again with the interval read.
					timeRefresh = lines [0].Contains ("#") ? timeRefresh : float.Parse (lines [0]);
			
					wait = new WaitForSeconds (timeRefresh);
					if (!lines [0].Contains ("#")) {
						lines.Remove (lines [0]);
					}
					if (lines.Count > 0) {
						// Removes only the first entry whose package field contains myPackName, so
						// this app is not advertised to itself.
						for (int i = 0; i < lines.Count; i++) {
							string[] myapps = lines [i].Split (new string[]{ "\r\n", "#" }, StringSplitOptions.RemoveEmptyEntries);
							if (myapps [3].Contains (myPackName)) {
								lines.Remove (lines [i]);
								break;
							}
						}
						if (lines.Count > 0) {
							StartCoroutine (refeshMoreGame ());
						}
					}
				} 
			}
		}

		IEnumerator RealLoadImage(string urlImage, string URL, string pack) {
			// The cache file name is the last path segment plus "new", so ".../icons/a.png"
			// becomes "a.pngnew" under persistentDataPath.
			string[] temp = urlImage.Split(new string[] { "\r\n", "/" }, StringSplitOptions.RemoveEmptyEntries);
			string imgName = temp[temp.Length - 1] +"new";
			string imgFilePath = Application.persistentDataPath + "/" + imgName;
			if (File.Exists (imgFilePath)) {
				byte[] FileData = File.ReadAllBytes (imgFilePath );
				// LoadImage resizes this 2x2 texture to the stored image's size.
				Texture2D tex = new Texture2D (2, 2);
				tex.LoadImage (FileData);
				sprite = Sprite.Create (tex, new Rect (0.0f, 0.0f, tex.width, tex.height), Vector2.zero);
				img.sprite = sprite;
				// Link and package change only once an image is shown, so OpenUrl matches the
				// entry on screen.
				url = URL;
				packname = pack;
				yield return null;
			} else {
				WWW imageURLWWW = new WWW (urlImage);
				yield return imageURLWWW;
				// A failed download still gives a placeholder texture; it is neither shown nor cached.
				if (imageURLWWW.error == null && imageURLWWW.texture != null) {
					// Saved as PNG so that later runs take the cached branch.
					File.WriteAllBytes (imgFilePath, imageURLWWW.texture.EncodeToPNG ());
					sprite = Sprite.Create (imageURLWWW.texture, new Rect (0.0f, 0.0f, imageURLWWW.texture.width, imageURLWWW.texture.height), Vector2.zero);
					img.sprite = sprite;
					url = URL;
					packname = pack;
				}
				yield return null;
			}
		}

		public void OpenUrl(){
			Application.OpenURL ("market://details?id=" + packname);
		}

		public void Close(){
			sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);
			if (dialogUpdate) {
				dialogUpdate.SetActive (false);
			}
		}

		public void YesNow(){
			sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);
			// Opens appID's page, not the rotating entry's.
			Application.OpenURL ("market://details?id=" + appID);
		}

		public void Ignore(){
			sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);
			if (dialogUpdate) {
				dialogUpdate.SetActive (false);
			}
			// Stores versionLive under the "ignoreversion" PlayerPrefs key.
			PlayerPrefs.SetString ("ignoreversion", versionLive);
		}
	}
