/*
 * Runs the starship selection screen. One ship is shown at a time, and the left and right buttons
 * step through the ships by calling ChangeState with the neighbouring enum value. ChangeState
 * switches the ship objects, the arrows and the Buy/Choose buttons. It also repaints four rows of
 * stat bars through UpdateLevels, using a cap for each ship and the upgrade counts stored in
 * ManagerStorage. Ships 2 to 4 stay behind a hidden overlay, a price label and a question mark
 * until their stored flag is nonzero, and ClickBuy spends coins to set that flag. ClickChoose
 * saves the shown ship in MyUtil and moves on to the game or the campaign, depending on the level
 * type picked on the play menu.
 */
using UnityEngine;

public class ConfigScreenChooseStarship : MonoBehaviour
{
    [Header("Levels")]
    public tk2dSlicedSprite[] shieldLevels;
    public tk2dSlicedSprite[] fastBulletsLevels;
    public tk2dSlicedSprite[] strongBulletsLevels;
    public tk2dSlicedSprite[] moreBulletsLevels;

    [Header("Botões")]
    public GameObject buttonLeft;
    public GameObject buttonRight;
    public GameObject buttonBuy;
    public GameObject buttonChoose;

    [Header("Naves")]
    public GameObject ship0;
    public GameObject ship1;
    public GameObject ship2;
    public GameObject hiddenShip2;
    public GameObject ship3;
    public GameObject hiddenShip3;
    public GameObject ship4;
    public GameObject hiddenShip4;

    [Header("Outros")]
    public tk2dTextMesh textShipPrice;
    public GameObject textInterrogation;

    /// <summary>
    /// Ship currently on screen. It starts at TOTAL, which no case in ChangeState handles, until
    /// Start sets Ship0.
    /// </summary>
    private MyUtil.ShipType shipType = MyUtil.ShipType.TOTAL;


	// MONOBEHAVIOUR
	void Start ()
    {
        // On start the screen always shows the first ship.
        ChangeState(MyUtil.ShipType.Ship0);
	}

	// METHODS
    public void ChangeState(MyUtil.ShipType newState)
    {        
        shipType = newState;

        switch (shipType)
        {
            case MyUtil.ShipType.Ship0:

                // First ship: the left arrow is hidden, so ClickLeft cannot go below Ship0.
                buttonLeft.SetActive(false);
                buttonRight.SetActive(true);

                ship0.SetActive(true);
                ship1.SetActive(false);

                // The second argument is how many bars this ship can use in that row, and the
                // third is how many upgrades the player has bought. For Ship0 the fast-bullets cap
                // is 2, so with 3 bought only 2 bars light up and the third is invisible.
                UpdateLevels(shieldLevels, 1, ManagerStorage.Instance.GetItemShield());
                UpdateLevels(fastBulletsLevels, 2, ManagerStorage.Instance.GetItemFastBullets());
                UpdateLevels(strongBulletsLevels, 1, ManagerStorage.Instance.GetItemStrongBullets());
                UpdateLevels(moreBulletsLevels, 1, ManagerStorage.Instance.GetItemMoreBullets());

                buttonChoose.SetActive(true);
                buttonBuy.SetActive(false);                
                textInterrogation.SetActive(false);
                break;

            case MyUtil.ShipType.Ship1:

                buttonLeft.SetActive(true);
                buttonRight.SetActive(true);

                ship0.SetActive(false);
                ship1.SetActive(true);
                ship2.SetActive(false);

                UpdateLevels(shieldLevels, 2, ManagerStorage.Instance.GetItemShield());
                UpdateLevels(fastBulletsLevels, 1, ManagerStorage.Instance.GetItemFastBullets());
                UpdateLevels(strongBulletsLevels, 2, ManagerStorage.Instance.GetItemStrongBullets());
                UpdateLevels(moreBulletsLevels, 2, ManagerStorage.Instance.GetItemMoreBullets());

                buttonChoose.SetActive(true);
                buttonBuy.SetActive(false);
                textInterrogation.SetActive(false);
                break;

            case MyUtil.ShipType.Ship2:

                buttonLeft.SetActive(true);
                buttonRight.SetActive(true);

                ship1.SetActive(false);
                ship2.SetActive(true);
                ship3.SetActive(false);

                UpdateLevels(shieldLevels, 2, ManagerStorage.Instance.GetItemShield());
                UpdateLevels(fastBulletsLevels, 2, ManagerStorage.Instance.GetItemFastBullets());
                UpdateLevels(strongBulletsLevels, 3, ManagerStorage.Instance.GetItemStrongBullets());
                UpdateLevels(moreBulletsLevels, 2, ManagerStorage.Instance.GetItemMoreBullets());

                // A stored zero means the ship is not bought. The overlay is shown, Choose is
                // swapped for Buy, and the price label is set to the amount ClickBuy requires
                // (10000 here, 20000 for Ship3, 30000 for Ship4).
                if (ManagerStorage.Instance.GetPlayerShip2() == 0)
                {                    
                    hiddenShip2.SetActive(true);

                    buttonChoose.SetActive(false);
                    buttonBuy.SetActive(true);

                    textShipPrice.text = 10000.ToString();
                    textInterrogation.SetActive(true);
                }
                else
                {                    
                    // Owned ship: remove the overlay and allow choosing it.
                    hiddenShip2.SetActive(false);

                    buttonChoose.SetActive(true);
                    buttonBuy.SetActive(false);
                    textInterrogation.SetActive(false);
                }
                break;

            case MyUtil.ShipType.Ship3:

                buttonLeft.SetActive(true);
                buttonRight.SetActive(true);

                ship2.SetActive(false);
                ship3.SetActive(true);
                ship4.SetActive(false);

                UpdateLevels(shieldLevels, 3, ManagerStorage.Instance.GetItemShield());
                UpdateLevels(fastBulletsLevels, 3, ManagerStorage.Instance.GetItemFastBullets());
                UpdateLevels(strongBulletsLevels, 3, ManagerStorage.Instance.GetItemStrongBullets());
                UpdateLevels(moreBulletsLevels, 3, ManagerStorage.Instance.GetItemMoreBullets());

                if (ManagerStorage.Instance.GetPlayerShip3() == 0)
                {
                    hiddenShip3.SetActive(true);

                    buttonChoose.SetActive(false);
                    buttonBuy.SetActive(true);

                    textShipPrice.text = 20000.ToString();
                    textInterrogation.SetActive(true);
                }
                else
                {
                    hiddenShip3.SetActive(false);

                    buttonChoose.SetActive(true);
                    buttonBuy.SetActive(false);
                    textInterrogation.SetActive(false);
                }
                break;

            case MyUtil.ShipType.Ship4:

                buttonLeft.SetActive(true);
                // Last ship: the right arrow is hidden, so ClickRight cannot go past Ship4.
                buttonRight.SetActive(false);

                ship3.SetActive(false);
                ship4.SetActive(true);

                UpdateLevels(shieldLevels, 3, ManagerStorage.Instance.GetItemShield());
                UpdateLevels(fastBulletsLevels, 3, ManagerStorage.Instance.GetItemFastBullets());
                UpdateLevels(strongBulletsLevels, 3, ManagerStorage.Instance.GetItemStrongBullets());
                UpdateLevels(moreBulletsLevels, 3, ManagerStorage.Instance.GetItemMoreBullets());

                if (ManagerStorage.Instance.GetPlayerShip4() == 0)
                {
                    hiddenShip4.SetActive(true);

                    buttonChoose.SetActive(false);
                    buttonBuy.SetActive(true);

                    textShipPrice.text = 30000.ToString();
                    textInterrogation.SetActive(true);
                }
                else
                {                    
                    hiddenShip4.SetActive(false);

                    buttonChoose.SetActive(true);
                    buttonBuy.SetActive(false);
                    textInterrogation.SetActive(false);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Colours each bar of one row by its index. Bars below amountAvailable are shown, in the
    /// bought colour when the index is also below amountPlayerHave and in the not-bought colour
    /// otherwise. Bars at or past the cap get a fully transparent colour. Example with 3 bars, cap
    /// 2 and 1 owned: bar 0 is bought, bar 1 is not bought and bar 2 is invisible. An owned count
    /// of zero leaves every shown bar in the not-bought colour.
    /// </summary>
    private void UpdateLevels(tk2dSlicedSprite[] levels, int amountAvailable, int amountPlayerHave)
    {
        for (int i = 0; i < levels.Length; i++)
        {
            if (i < amountAvailable)
            {
                if (i < amountPlayerHave)
                {
                    levels[i].color = MyUtil.COLOR_ITEM_BUY;
                }
                else
                {
                    levels[i].color = MyUtil.COLOR_ITEM_NOT_BUY;
                }
            }
            else
            {
                // Alpha 0 makes the bar invisible without deactivating its object.
                levels[i].color = new Color(0, 0, 0, 0);
            }
        }
    }

    // CLICKS
    public void ClickBack()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // Leaves without storing a selection.
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.MainMenuPlay);
    }

    public void ClickLeft()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // Steps to the previous enum value. This assumes Ship0..Ship4 have consecutive integer
        // values; the hidden left arrow on Ship0 keeps the result in range.
        ChangeState((MyUtil.ShipType)(((int)shipType) - 1));
    }
    
    public void ClickRight()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // Steps to the next value; the hidden right arrow on Ship4 stops it there.
        ChangeState((MyUtil.ShipType)(((int)shipType) + 1));
    }

    /// <summary>
    /// Commits the shown ship to the shared MyUtil.shipType. It then branches on the level type set
    /// by the play menu: Infinity loads the game scene directly, and any other value opens the
    /// campaign screen.
    /// </summary>
    public void ClickChoose()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        MyUtil.shipType = shipType;

        if (MyUtil.levelType == MyUtil.LevelType.Infinity)
        {
            ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
        }
        else
        {
            ManagerScreen.Instance.ChangeScreen(ManagerScreen.ScreenType.Campaign);
        }
    }

    /// <summary>
    /// Buys the ship now shown, at prices that match the labels ChangeState sets. On success it
    /// deducts the coins and stores the ownership flag as 1, so later calls to ChangeState treat
    /// the ship as owned. It then switches the buttons and overlay here directly instead of calling
    /// ChangeState again. Ship0 and Ship1 have no branch, so for them the call does nothing.
    /// </summary>
    public void ClickBuy()
    {
        if (shipType == MyUtil.ShipType.Ship2)
        {
            // Example: with 12000 coins the check passes and 2000 remain, while with 9999 the
            // popup reports 9999 coins.
            if (ManagerStorage.Instance.GetCoins() >= 10000)
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - 10000);
                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);

                ManagerStorage.Instance.SetPlayerShip2(1);

                buttonBuy.SetActive(false);
                buttonChoose.SetActive(true);
                
                hiddenShip2.SetActive(false);

                textInterrogation.SetActive(false);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                // The popup variable is captured by the callback, so the popup can destroy itself
                // when it closes. Coins and ownership stay unchanged on this path.
                popup.GetComponent<PopupMessage>().ConfigurePopup("YOU HAVE ONLY " + ManagerStorage.Instance.GetCoins() + " COINS. I AM SORRY BUT THAT IS NOT ENOUGH.", delegate 
                {
                    Destroy(popup);
                });
            }
        }
        else if (shipType == MyUtil.ShipType.Ship3)
        {
            if (ManagerStorage.Instance.GetCoins() >= 20000)
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - 20000);
                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);

                ManagerStorage.Instance.SetPlayerShip3(1);

                buttonBuy.SetActive(false);
                buttonChoose.SetActive(true);

                hiddenShip3.SetActive(false);

                textInterrogation.SetActive(false);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("YOU HAVE ONLY " + ManagerStorage.Instance.GetCoins() + " COINS. I AM SORRY BUT THAT IS NOT ENOUGH.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else if (shipType == MyUtil.ShipType.Ship4)
        {
            if (ManagerStorage.Instance.GetCoins() >= 30000)
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - 30000);
                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);

                ManagerStorage.Instance.SetPlayerShip4(1);

                buttonBuy.SetActive(false);
                buttonChoose.SetActive(true);

                hiddenShip4.SetActive(false);

                textInterrogation.SetActive(false);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("YOU HAVE ONLY " + ManagerStorage.Instance.GetCoins() + " COINS. I AM SORRY BUT THAT IS NOT ENOUGH.", delegate
                {
                    Destroy(popup);
                });
            }
        }        
    }
}
