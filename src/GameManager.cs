using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A car the player owns: its upgrade levels and the prefab the race spawns.
/// </summary>
[System.Serializable]
public class Car {
	public int speed;
	public int def;
	public int atk;
	public int level;
	public int nitro;
	public GameObject iam;
}

/// <summary>
/// Game state kept across scenes: the cup, the levels' best scores, money and the cars. Progress is
/// stored with PlayerPrefs and read back when the game starts.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public static GameManager me{
		get; private set;
	}
	
	void Awake(){
		me=this;
		DontDestroyOnLoad(gameObject);
		for(int i=0;i<lvl.Length;i++){
			lvl[i]=PlayerPrefs.GetInt("lvl"+i);
		}
		money=PlayerPrefs.GetInt("money");
		score=PlayerPrefs.GetInt("score");
		score_level=PlayerPrefs.GetInt("score_level");
	}
	
	public string AutoPromoMarketUrl;
	public bool chart;
	public int coupe;
	public int now_score;
	public int now_level=1;
	public int inlevel;
	public int money;
	public int score;
	public int score_level;
	public int incar;
	public int[] lvl=new int[21]; // Best score of each level, 0 to 20
	public Car[] car;
	// Cup rounds
	public List<string> seize=new List<string>();
	public List<string> huit=new List<string>();
	public List<string> quatre=new List<string>();
	public List<string> demi=new List<string>();
	public List<string> list_match=new List<string>();
	public List<string> list_matchbase=new List<string>();
	
	public void saveProgress(){
		for(int i=0;i<lvl.Length;i++){
			PlayerPrefs.SetInt("lvl"+i,lvl[i]);
		}
		PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("score",score);
		PlayerPrefs.SetInt("score_level",score_level);
		PlayerPrefs.Save();
	}
	
	public void chartshow(){
		Social.ShowLeaderboardUI();
	}
	
	public void admobshow(){
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
		SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
	}
}
