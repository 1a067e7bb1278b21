/*
 * Routes a release on a popup button to the Yes, No or Ok handler of its PopupMessage, chosen by
 * the button's type.
 */
using System;
using UnityEngine;

public class PopupMessageButton : MonoBehaviour {
    #region Fields
    public ManagerInput.ButtonPopupType type;
    public PopupMessage scriptPopup;
    #endregion

    #region Custom Functions
    private void CustomMouseUp() {
        // The click plays before the switch, so even a type with no branch plays it before the
        // exception is thrown.
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        switch (type) {
            case ManagerInput.ButtonPopupType.Yes:
                scriptPopup.functionButtonYes();
                break;
            case ManagerInput.ButtonPopupType.No:
                scriptPopup.functionButtonNo();
                break;
            case ManagerInput.ButtonPopupType.Ok:
                scriptPopup.functionButtonOk();
                break;
            default:
                throw new Exception("!!! ERRO !!! PopupMessageButton - Tipo de botão inexistente");
        }
    }

    #endregion
}
