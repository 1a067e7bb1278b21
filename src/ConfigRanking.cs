/*
 * Requests the top 50 scores from the server as JSON and builds one ConfigPeople row per entry in
 * the scroll area. It highlights the row matching the saved player name and record distance.
 * Instance points to the most recently awakened object. While the request runs, LOADING and a
 * waiting indicator show. An empty reply shows an error instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class ConfigRanking : MonoBehaviour
{
	public const float DELTA_BETWEEN_PEOPLE = 1.2f;
	public const float DELTA_SCROLL_SIZE = 1.2f;
	public const float DELTA_SCROLL_CENTER = 0.6f;
	public const float DELTA_SCROLL_MAX_Y = 1.2f;
	public const float POS_Y_INIT = 0;
	public const float SCROLL_INITIAL_SIZE_Y = 1.1f;
	public const float SCROLL_INITIAL_CENTER_Y = 2.16f;
	
	public const float SCROLL_SIZE_X = 5;
	public const float SCROLL_CENTER_X = 0;
	
	public GameObject prefabPeople;
	public Transform parentContent;
	
	public tk2dUIScrollableArea scriptScroll;
	
	public tk2dTextMesh TextMeshStatus;	
	public GameObject waiting;
	
	private static ConfigRanking _instance;
	
	public static ConfigRanking Instance
	{
		get 
		{        	
			return _instance;
    	}
	}
	
	void Awake()
	{
		_instance = this;
	}
	
	void Start()
	{
		TextMeshStatus.text = "LOADING";
		waiting.SetActive(true);
		
		ManagerServer.Instance.GetRanking(50, delegate(string response){
			
			// Skips the UI work if the screen was destroyed before the reply arrived.
			if(waiting != null)
			{
				waiting.SetActive(false);
				
				if(string.IsNullOrEmpty(response)) 
				{
					TextMeshStatus.text = "HOUSTON,\nWE HAVE A PROBLEM!";
				}
				else
				{
					Debug.Log("Response: " + response);
				
					TextMeshStatus.gameObject.SetActive(false);
					
					List<ScoreModel> items = JsonConvert.DeserializeObject<List<ScoreModel>>(response);
					
					Configure(items);
				}
			}
		});
	}
	
	public void Configure(List<ScoreModel> rank)
	{
		GameObject obj;		
		string playerName = ManagerStorage.Instance.GetPlayerName();
		int recordDistance = ManagerStorage.Instance.GetRecordDistance();
		
		for (int i = 0; i < rank.Count; i++) 
		{
			obj = (GameObject)Instantiate(prefabPeople);
			obj.transform.parent = parentContent;
			// Rows are placed downward 1.2 units apart. Row i = 3 sits at y = 0 - 1.2 × 3 = -3.6.
			obj.transform.localPosition = new Vector3(0, POS_Y_INIT - DELTA_BETWEEN_PEOPLE * i, -1);
			
			obj.GetComponent<ConfigPeople>().Configure(i + 1, rank[i].Name, rank[i].Points);
			
			// The scroll length grows with each row and ends at 1.2 × count, so 50 rows give 60.
			scriptScroll.ContentLength = DELTA_BETWEEN_PEOPLE * (i + 1);
			
			Debug.Log(rank[i].Name);
			Debug.Log(rank[i].Points);
			
						
			// A row is highlighted only if the name matches ignoring case and the points equal the
			// stored record distance. Every matching row is highlighted.
			if(playerName.ToUpper() == rank[i].Name.ToUpper() && recordDistance == rank[i].Points)
			{
				obj.GetComponent<ConfigPeople>().SetPlayer();	
			}
		}
	}
	
	public void ClickBack()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenu);
	}
}
