using UnityEngine;

/// <summary>
/// Message popup with either an OK button or the YES and NO buttons; PopupMessageButton calls the
/// function of the button released. The callers decide when the popup is destroyed.
/// </summary>
public class PopupMessage : MonoBehaviour {
	#region Fields
	public tk2dTextMesh textMessage;
	public GameObject buttonOk;
	public GameObject buttonYes;
	public GameObject buttonNo;

	public System.Action functionButtonOk;
	public System.Action functionButtonYes;
	public System.Action functionButtonNo;
	#endregion

	#region Custom Functions
	public void ConfigurePopup(string text, System.Action ok) {
		ShowMessage(text, true);
		functionButtonOk = ok;
	}

	public void ConfigurePopup(string text, System.Action yes, System.Action no) {
		ShowMessage(text, false);
		functionButtonYes = yes;
		functionButtonNo = no;
	}

	void ShowMessage(string text, bool isOk) {
		textMessage.text = text;
		textMessage.Commit();

		buttonOk.SetActive(isOk);
		buttonYes.SetActive(!isOk);
		buttonNo.SetActive(!isOk);

		ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShowingMessage);
	}
	#endregion
}
