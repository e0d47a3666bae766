/*
 * Downloads a news-feed XML into the persistent data folder and fills four menu tabs from it. On
 * success, NewsFeedDownload saves the file and calls UpdateNewsFeed, which sets the titles and
 * text and starts DownloadImages. On error, SetDefaultNewsFeed writes an offline message instead.
 * Either path hides Download when it finishes.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml.Linq;
using UnityEngine.UI;

public class RetrieveDataFromServer : MonoBehaviour {

	//Download
	private WebClient client;
	public string NewsFeedURL = "http://newsfeed.example/raw/NewsFeed.xml";
	/// <summary>
	/// Indices 2 to 4 hold the image URLs for tabs 2 to 4, so the array needs at least five
	/// entries.
	/// </summary>
	public string[] NewsFeedImage;
	public GameObject Download;
	
	//Texts
	public Text TitleTab1;
	public Text TitleTab2;
	public Text TitleTab3;
	public Text TitleTab4;
	public Text ContentTab1;
	
	//Images
	public Image ImageTab2;
	public Image ImageTab3;
	public Image ImageTab4;
	
	//Tabs Handler
	public GameObject Tab1o;
	public GameObject Tab2o;
	public GameObject Tab3o;
	public GameObject Tab4o;
	
	public GameObject Tab1b;
	public GameObject Tab2b;
	public GameObject Tab3b;
	public GameObject Tab4b;

	//Debug
	private string progress;
	public string PathToD;

	void Start ()
	{
		PathToD = Application.persistentDataPath;

		// Either the folder is new or any previous NewsFeed.xml is deleted, so UpdateNewsFeed only
		// ever reads a file written by this run's download.
		if (!Directory.Exists(PathToD + @"/News"))
		{
			Directory.CreateDirectory(PathToD + @"/News");
		}
		else
		{
			
			if (File.Exists(PathToD + @"/News/NewsFeed.xml"))
			{
				File.Delete(PathToD + @"/News/NewsFeed.xml");
			}
		}
		StartCoroutine("NewsFeedDownload");
	}
	
	private IEnumerator NewsFeedDownload ()
	{
		WWW www = new WWW(NewsFeedURL);
		while (!www.isDone)
		{
			// Progress is a fraction, so 0.42 becomes "42%"; the error check after each frame
			// stops waiting on a failed request.
			progress = (www.progress * 100).ToString() + "%";
			yield return null;
			Debug.Log (progress);
			if (www.error != null)
			{
				break;
			}
		}
		// The error is checked again here because the loop is skipped entirely if the request is
		// already done when first tested.
		if (www.error != null)
		{
			SetDefaultNewsFeed();
			Download.SetActive(false);
		}
		else if ((www.isDone))
		{
			//Save XML File

			var fullPath = PathToD + @"/News/NewsFeed.xml";
			File.WriteAllBytes(fullPath, www.bytes);
			
			UpdateNewsFeed ();
		}
		
	}

	private void SetDefaultNewsFeed ()
	{
		ContentTab1.text = "Welcome to <color=#2EFF4AFF>Undead Threat</color>" +
			"\n\n<size=40>Error downloading new feed.\n\n(Are you connected to the internet?)</size>";
			// On failure every panel is hidden and Tab1b is the only one of its group left active.
			Tab1o.SetActive(false);
			Tab2o.SetActive(false);
			Tab3o.SetActive(false);
			Tab4o.SetActive(false);
		
			Tab1b.SetActive(true);
			Tab2b.SetActive(false);
			Tab3b.SetActive(false);
			Tab4b.SetActive(false);
	}

	private void Retry ()
	{

	}

	/// <summary>
	/// The saved file must have a root element with TitleTab1 to 4, WelcomeMessage and ImageTab2 to
	/// 4 children, because each child's Value is read.
	/// </summary>
	private void UpdateNewsFeed ()
	{
		//Open File
		XDocument xmlFile = XDocument.Load(PathToD + @"/News/NewsFeed.xml");
		
		//Reading XML
		//First Child
		XElement root = xmlFile.Element("UndeadThreat");

		//TAB1
		XElement TitleTab1XML = root.Element ("TitleTab1");
		XElement WelcomeMessageXML = root.Element ("WelcomeMessage");
		
		//TAB2
		XElement TitleTab2XML = root.Element ("TitleTab2");
		XElement ImageTab2XML = root.Element ("ImageTab2");

		//TAB3
		XElement TitleTab3XML = root.Element ("TitleTab3");
		XElement ImageTab3XML = root.Element ("ImageTab3");
		
		//TAB4
		XElement TitleTab4XML = root.Element ("TitleTab4");
		XElement ImageTab4XML = root.Element ("ImageTab4");

		//Storing data
		//TAB2
		NewsFeedImage[2] = ImageTab2XML.Value;
		
		//TAB3
		NewsFeedImage[3] = ImageTab3XML.Value;
		
		//TAB4
		NewsFeedImage[4] = ImageTab4XML.Value;
		
		//Start Downloading Images
		StartCoroutine ("DownloadImages");
		
		//Update UI Text
		//TAB1
		TitleTab1.text = TitleTab1XML.Value;
		ContentTab1.text = "Welcome to <color=#2EFF4AFF>Undead Threat</color>" +
			"<size=40>" + WelcomeMessageXML.Value + "</size>";
		
		//TAB2
		TitleTab2.text = TitleTab2XML.Value;
		
		//TAB3
		TitleTab3.text = TitleTab3XML.Value;
		
		//TAB4
		TitleTab4.text = TitleTab4XML.Value;
	}
	
	/// <summary>
	/// Cached image1 to image4 files are removed first; the three downloads then run one after
	/// another, each yield waiting for its request to finish.
	/// </summary>
	private IEnumerator DownloadImages ()
	{
		//Deleting Images
		if (File.Exists(PathToD + @"/News/image1.png"))
		{
			File.Delete(PathToD + @"/News/image1.png");
		}
		if (File.Exists(PathToD + @"/News/image2.png"))
		{
			File.Delete(PathToD + @"/News/image2.png");
		}
		
		if (File.Exists(PathToD + @"/News/image3.png"))
		{
			File.Delete(PathToD + @"/News/image3.png");
		}
		
		if (File.Exists(PathToD + @"/News/image4.png"))
		{
			File.Delete(PathToD + @"/News/image4.png");
		}
		
		//Download Images
		WWW www2 = new WWW(NewsFeedImage[2]);
		yield return www2;
		
		WWW www3 = new WWW(NewsFeedImage[3]);
		yield return www3;
		
		WWW www4 = new WWW(NewsFeedImage[4]);
		yield return www4;
		
		//Tab2
		Rect ImageRect = new Rect (0,0,www2.texture.width,www2.texture.height);
		// Each sprite covers its whole texture, with a centred pivot and 100 pixels per unit.
		Vector2 ImageVector = new Vector2 (0.5f, 0.5f);
		Sprite T2 = Sprite.Create (www2.texture, ImageRect, ImageVector, 100);
		
		
		//Tab3
		Sprite T3 = Sprite.Create (www3.texture, new Rect (0,0,www3.texture.width,www3.texture.height), ImageVector, 100);
		
		//Tab4
		Sprite T4 = Sprite.Create (www4.texture, new Rect (0,0,www4.texture.width,www4.texture.height), ImageVector, 100);

		ImageTab2.sprite = T2;
		ImageTab3.sprite = T3;
		ImageTab4.sprite = T4;
		Download.SetActive(false);
	}
	
	/// <summary>
	/// Shows only the panel for ToTab 1 to 4; any other value leaves the panels as they are.
	/// </summary>
	public void ChangeTab (int ToTab)
	{
		switch (ToTab)
		{
		case 1:
			Tab1o.SetActive(true);
			Tab2o.SetActive(false);
			Tab3o.SetActive(false);
			Tab4o.SetActive(false);
			break;
		case 2:
			Tab1o.SetActive(false);
			Tab2o.SetActive(true);
			Tab3o.SetActive(false);
			Tab4o.SetActive(false);
			break;
		case 3:
			Tab1o.SetActive(false);
			Tab2o.SetActive(false);
			Tab3o.SetActive(true);
			Tab4o.SetActive(false);
			break;
		case 4:
			Tab1o.SetActive(false);
			Tab2o.SetActive(false);
			Tab3o.SetActive(false);
			Tab4o.SetActive(true);
			break;
		}
	}
}
