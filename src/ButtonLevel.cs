/*
 * Runs a level-select button: on Start it parses its level number from the enum name and compares
 * it with the stored player progress. Unlocked buttons color three star sprites from the saved
 * star count; locked ones deactivate themselves. Clicking an unlocked button hides the extras of
 * every ButtonLevel found in the scene, then shows its own.
 */
using System;
using UnityEngine;

public class ButtonLevel : MonoBehaviour
{
    public MyUtil.LevelType levelType;
    public tk2dBaseSprite star0;
    public tk2dBaseSprite star1;
    public tk2dBaseSprite star2;
    public GameObject ButtonGo;
    public bool isShowingExtras;
    public bool isLocked = true;

    void Start()
    {
        HideExtras();
        // For a value named Level12, the text after "Level" is "12", giving 12; a name without a
        // number there makes int.Parse throw.
        int thisLevel = int.Parse(levelType.ToString().Substring("Level".Length));
        // Levels up to and including the progress value are unlocked.
        if(thisLevel <= ManagerStorage.Instance.GetPlayerProgress())
        {
            isLocked = false;
            int stars = MyUtil.GetPlayerStars((int)levelType);
            // Only 0 to 3 stars are valid; any other count throws below.
            if(stars == 0)
            {
                star0.color = MyUtil.COLOR_STAR_OFF;
                star1.color = MyUtil.COLOR_STAR_OFF;
                star2.color = MyUtil.COLOR_STAR_OFF;
            }
            else if (stars == 1)
            {
                star0.color = MyUtil.COLOR_STAR_ON;
                star1.color = MyUtil.COLOR_STAR_OFF;
                star2.color = MyUtil.COLOR_STAR_OFF;
            }
            else if (stars == 2)
            {
                star0.color = MyUtil.COLOR_STAR_ON;
                star1.color = MyUtil.COLOR_STAR_ON;
                star2.color = MyUtil.COLOR_STAR_OFF;
            }
            else if (stars == 3)
            {
                star0.color = MyUtil.COLOR_STAR_ON;
                star1.color = MyUtil.COLOR_STAR_ON;
                star2.color = MyUtil.COLOR_STAR_ON;
            }
            else
                throw new Exception("!!! ERRO !!! ConfigLevel - Número de estrelas impossível");
        }
        else
        {
            isLocked = true;
            // A deactivated button stays hidden for the rest of the scene.
            this.gameObject.SetActive(false);
        }
    }

    void CustomMouseUp()
    {
        if (!isLocked)
        {
            // Clicking a button whose extras are already shown does nothing.
            if (!isShowingExtras)
            {
                // FindObjectsOfType returns active instances, including this one.
                ButtonLevel[] buttonsLevels = GameObject.FindObjectsOfType<ButtonLevel>();
                foreach (ButtonLevel btnLevel in buttonsLevels)
                    btnLevel.HideExtras();

                ShowExtras();
            }
        }
    }

    public void HideExtras()
    {
        ButtonGo.SetActive(false);

        isShowingExtras = false;
    }

    public void ShowExtras()
    {
        ButtonGo.SetActive(true);

        isShowingExtras = true;
    }
}
