/*
 * A popup that saves the typed name in upper case and submits it as a score with the match
 * distance and ship type. Empty input is rejected, and isWaiting blocks repeat sends. An empty
 * server reply shows an error. On success the popup is destroyed at once, so the "SAVED!" text
 * vanishes the same frame.
 */
using UnityEngine;

public class ConfigPopupInsertName : MonoBehaviour 
{	
	public tk2dTextMesh textStatus;
	public tk2dUITextInput textInput;
	public GameObject popup;
	
	bool isWaiting = false;
	public GameObject waiting;
	
	// Use this for initialization
	void Start () {
		textStatus.text = string.Empty;
		waiting.SetActive(false);
	}
	
	public void ClickCancel()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		Destroy(popup);
	}
	
	public void ClickOk()
	{
		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
		
		if(textInput.Text == string.Empty)
		{
			textStatus.color = Color.red;
			textStatus.text = "INSERT YOUR NAME";
		}
		else if(!isWaiting)
		{
			isWaiting = true;
			
			waiting.SetActive(true);
			
			textStatus.color = Color.white;			
			textStatus.text = "SENDING DATA";
			
			// The name is stored locally even if the send fails. ConfigRanking compares it against
			// the entries to highlight the player's row.
			ManagerStorage.Instance.SetPlayerName(textInput.Text.ToUpper());
			
			ManagerServer.Instance.AddNewScore(textInput.Text.ToUpper(), MyUtil.matchDistance, (int)MyUtil.shipType, delegate(string message){
				
				if(waiting != null)
				{
					isWaiting = false;
					
					waiting.SetActive(false);
					
					if(string.IsNullOrEmpty(message))
					{
						textStatus.color = Color.red;
						textStatus.text = "HOUSTON,\nWE HAVE A PROBLEM!";
					}
					else
					{
						textStatus.color = Color.white;						
						textStatus.text = "SAVED!";
						
						Destroy(popup);
					}
				}
			});
		}
	}
}
