/*
 * A popup that sends a typed e-mail address to the server and reports the outcome. ClickOk rejects
 * empty input. isWaiting blocks a second request until the callback returns. A non-empty reply
 * counts as success and destroys the popup after two seconds. A null or empty reply shows an
 * error.
 */
using UnityEngine;
using System.Collections;

public class ConfigPopupInsertEmail : MonoBehaviour 
{	
	public tk2dTextMesh textStatus;
	public tk2dUITextInput textInput;
	public GameObject popup;
	
	bool isWaiting = false;
	public GameObject waiting;
	
	// Use this for initialization
	void Start () 
	{
		textStatus.text = string.Empty;
		waiting.SetActive(false);
		
		ManagerAudio.Instance.PlaySound (ManagerAudio.SoundEffectTypes.Logo);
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
			textStatus.text = "ENTER YOUR E-MAIL";
		}
		else if(!isWaiting)
		{
			isWaiting = true;
			
			waiting.SetActive(true);
			
			textStatus.color = Color.white;			
			textStatus.text = "SENDING DATA";
			
			ManagerServer.Instance.AddNewEmail(textInput.Text, delegate(string message){
				
				// The reply can arrive after the popup is gone. Unity's null check on a destroyed
				// object then skips the UI updates.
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
						
						waiting.SetActive(false);
						
						StartCoroutine(WaitToDestroy());
					}
				}
			});
		}
	}
	
	public IEnumerator WaitToDestroy()
	{
		yield return new WaitForSeconds(2f);
		
		Destroy(popup);
	}
}
