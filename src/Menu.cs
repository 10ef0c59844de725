/*
 * Drives the main menu. Start gathers menu objects by tag and name, hides the multiplayer panel
 * and, after a 0.1-second delay, lets touches through. Each touched object is matched by name to
 * one action, such as loading a scene, resetting GameManager cup state or opening an external
 * page.
 */
using UnityEngine;
using System.Collections;


public class Menu : MonoBehaviour {
	
	private GameObject unibill;
	private GameObject[] bouton; 
	private string urlmarket;
	private bool ready;
	public GameObject join;
	public GameObject info;
	public GameObject create;
	public GameObject multi;
	public GameObject solo;
	public EasyFontTextMesh infotext;
	public string level;
	

	void Start () {
		
		bouton=GameObject.FindGameObjectsWithTag("Player");
		join=GameObject.Find("join");
		info=GameObject.Find("info");
		create=GameObject.Find("create");
		multi=GameObject.Find("multimenu");
		solo=GameObject.Find("solo");
		multi.SetActive(false);
		urlmarket=GameManager.me.AutoPromoMarketUrl;

		
		// go sets ready, which gates On_TouchStart, so touches in the first 0.1 seconds are
		// ignored.
		StartCoroutine(go());
		if(GameManager.me.chart)
		{
		}
	}
	
	IEnumerator go()
	{
		yield return new WaitForSeconds(0.1F);
		Debug.Log("ok");
		ready=true;
		}

	void menuintro()
	{
		for(int i=0;i<bouton.Length;i++)
		{
			
		}
	}
	
	void On_TouchStart(Gesture gesture)
	{
		if(gesture.pickObject!=null && ready)
		{
			
			if(gesture.pickObject.name=="1")
			{
			}
			
			if(gesture.pickObject.name=="start")
			{
				// "start" works only from the "Menu" scene and sets GameManager.me.chart.
				if(Application.loadedLevelName=="Menu")
				{
					Application.LoadLevel("CarSelect");
					GameManager.me.chart=true;
				}
			}
			else if(gesture.pickObject.name=="Match")
			{
				// Resets the cup to index 0 with score 0 and level 1, destroys every
				// "Player"-tagged button and loads the scene named in level.
				GameManager.me.coupe=0;
				GameManager.me.now_score=0;
				GameManager.me.now_level=1;
				for(int i=0;i<bouton.Length;i++)
				{
					Destroy(bouton[i]);
				}
				infotext.Text="Loading";
				Application.LoadLevel(level);
				
			}
			else if(gesture.pickObject.name=="matchfinal")
			{
				// Starts cup 1 from level 0, empties the four round lists and sets list_match from
				// list_matchbase before loading "Select".
				GameManager.me.inlevel=0;
				GameManager.me.coupe=1;
				GameManager.me.seize.Clear();
				GameManager.me.huit.Clear();
				GameManager.me.quatre.Clear();
				GameManager.me.demi.Clear();
				GameManager.me.list_match=GameManager.me.list_matchbase;
				Application.LoadLevel("Select");
			}
			else if(gesture.pickObject.name=="rank")
			{
				Application.LoadLevel("Ranking");
			}
			else if(gesture.pickObject.name=="facebook")
			{
				Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/000000000000000");
			}
			else if(gesture.pickObject.name=="twiter")
			{
				Application.OpenURL("https://twitter.com/ExampleStudio");
			}
			else if(gesture.pickObject.name=="chart")
			{
				GameManager.me.chartshow();
			}
			else if(gesture.pickObject.name=="admob")
			{
				GameManager.me.admobshow();
			}
			else if(gesture.pickObject.name=="more")
			{
				Application.OpenURL("http://www.examplestudio.example");
			}
			else if(gesture.pickObject.name=="promo")
			{
				// Opens the market URL copied from GameManager in Start.
				Application.OpenURL(urlmarket);
			}
			else if(gesture.pickObject.name=="info")
			{
				
			}
			else if(gesture.pickObject.name=="blue")
			{
				// Swaps the solo panel for the multiplayer panel found in Start.
				multi.SetActive(true);
				solo.SetActive(false);
			}
			else if(gesture.pickObject.name=="rate")
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.kartovercraft");
			}
			else if(gesture.pickObject.name=="heyzap")
			{
				
			}
		}
	
	}
		
}
