/*
 * Downloads a text news list at start, makes each line into an entry with an image sprite, a link
 * and a caption, and shows the entries one at a time in the assigned Image and Text. The coroutine
 * fetches the list, then each image in turn, and shows the first entry only once every line is
 * processed. Update advances to the next entry each time the timer passes autoResumeTime while
 * timing is on. Timed and manual steps both go through UpdateNewsText, which resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections; 
public class NewsImagesManager : MonoBehaviour {

	public Image activeNewsImage;
	public Text activeNewsText;
	public List<NewsImageData> newsEntries;
	public int currentNewsItem;

	/// <summary>
	/// Seconds since the shown entry last changed; UpdateNewsText resets it, so a manual step
	/// restarts the full wait.
	/// </summary>
	private float autoResumeTimer;
	public float autoResumeTime = 7;
	public string newsListURL = "http://patch.example/LauncherNews.txt";
	public bool timing = true;

	void Start()
	{
		StartCoroutine(GetAndSetNewsImages());
	}
	
	void Update()
	{
		if (timing)
		{
			autoResumeTimer += Time.deltaTime;

			if (autoResumeTimer > autoResumeTime)
			{
				SelectNextNewsItem();
				autoResumeTimer = 0;
			}
		}
	}

	public void SelectNextNewsItem()
	{
		currentNewsItem++;
		// Wraps around in both directions, e.g. with 3 entries, next from index 2 goes to 0 and
		// previous from index 0 goes to 2.
		if (currentNewsItem >= newsEntries.Count)
		{
			currentNewsItem = 0;
		}
		UpdateNewsText();
	}
	public void SelectPreviousNewsItem()
	{
		currentNewsItem--;
		if (currentNewsItem < 0)
		{
			currentNewsItem = newsEntries.Count - 1;
		}
		UpdateNewsText();
	}

	void UpdateNewsText()
	{
		// The list is empty until the first image finishes loading, so a step taken before then
		// would index past the end without this guard.
		if (newsEntries.Count < 1)
		{
			Debug.Log("No news to display");
			return;
		}

		activeNewsImage.sprite = newsEntries[currentNewsItem].sprite;
		activeNewsText.text = newsEntries[currentNewsItem].text;
		autoResumeTimer = 0;
	}

	public void ToggleTimer(bool enable)
	{
		timing = enable;
	}
	
	public void OnNewsButton()
	{
		if (newsEntries.Count < 1) { return; }
		string url = newsEntries[currentNewsItem].URL;
		System.Uri uri;
		// Only absolute http or https addresses are opened; any other link is only logged.
		if (System.Uri.TryCreate(url, System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps))
		{
			Application.OpenURL(url);
		}
		else
		{
			Debug.Log("News entry link is not a web address: " + url);
		}
	}

	IEnumerator GetAndSetNewsImages()
	{
		newsEntries = new List<NewsImageData>();
		WWW newsListWWW = new WWW(newsListURL);
		
		if (newsListWWW == null) { yield break; }
		
		yield return newsListWWW;
		
		string[] stringArray = newsListWWW.text.Split('\n');
		Dbug.Log("stringArray0: " + stringArray[0], false);
		if (stringArray.Length > 1) { Dbug.Log("stringArray1: " + stringArray[1], false); }
		
		for (int i = 0; i < stringArray.Length; i++)
		{
			// Each line holds image address, link and caption separated by "[]"; a line with fewer
			// than three parts, such as a blank trailing line, is skipped.
			string[] entryInfos = stringArray[i].Split( new string[] { "[]" }, System.StringSplitOptions.None);
			if (entryInfos.Length < 3)
			{
				continue;
			}
			Dbug.Log("entryInfos0: " + entryInfos[0], false);
			Dbug.Log("entryInfos1: " + entryInfos[1], false);
			Dbug.Log("entryInfos2: " + entryInfos[2], false);
			
			NewsImageData newNewsEntry = new NewsImageData();
			
			WWW www = new WWW(entryInfos[0]);

			if (newsListWWW == null) { yield break; }
			
			yield return www;
			
			Texture2D texture = new Texture2D(www.texture.width, www.texture.height, TextureFormat.DXT1, false);
			www.LoadImageIntoTexture(texture);
			Rect rec = new Rect(0, 0, texture.width, texture.height);
			newNewsEntry.sprite = Sprite.Create(texture, rec, new Vector2(0.5f, 0.5f), 100);
			
			www.Dispose();			
			www = null;

			newNewsEntry.URL = entryInfos[1];
			newNewsEntry.text = entryInfos[2];
			
			newsEntries.Add(newNewsEntry);
		}
		currentNewsItem = 0;
		UpdateNewsText();

		
		newsListWWW.Dispose();
		newsListWWW = null;
	}

	public class NewsImageData
	{
		public string URL;
		public Sprite sprite;
		public string text;
	}
}
