/*
 * Runs the upgrade shop. Each buy button follows the same path: check the stored level against its
 * cap, and look up the price in a ManagerItens array indexed by the current level. It then deducts
 * the coins, raises the level, and refreshes every active ButtonItem and ConfigCoins so the shown
 * levels and balance match storage. The failure paths show a popup that closes itself, either for
 * too few coins or for the cap. Alongside this, a coroutine polls ManagerChartboost twice a second
 * to show the free-coins button only while a rewarded video is ready.
 */
using UnityEngine;
using System.Collections;

public class ConfigScreenShop : MonoBehaviour
{
    /// <summary>
    /// The Go button loads the game scene directly; it is hidden when the shop is opened in the
    /// main menu scene.
    /// </summary>
    public GameObject buttonBackGameObj;
    public GameObject buttonGoGameObj;
    /// <summary>
    /// Visible only while ManagerChartboost reports a rewarded video as ready.
    /// </summary>
    public GameObject buttonFreeCoins;

	// MONOBEHAVIOUR
	void Start ()
    {
        // COME FROM MAIN MENU
        if (ManagerScene.Instance.actualScene == ManagerScene.SceneType.MainMenu)
        {
            // Go is hidden only in the main menu scene; in any other scene it keeps the state set
            // in the scene.
            buttonGoGameObj.SetActive(false);
        }

        // Only this first check asks for a video to be cached; the polling loop below only
        // reflects whether one is ready.
        bool hasVideo = ManagerChartboost.Instance.HasRewardedVideo();
        if (hasVideo)
        {
            MyUtil.AddLog("HAS VIDEO");
            buttonFreeCoins.SetActive(true);
        }
        else
        {
            MyUtil.AddLog("NOT HAS VIDEO");
            buttonFreeCoins.SetActive(false);
            ManagerChartboost.Instance.CacheRewardedVideo();
        }

        // StartCoroutine runs the loop up to its first yield straight away, so availability is
        // checked a second time in the same frame.
        StartCoroutine(CheckRewardedVideoCache());
    }

    /// <summary>
    /// Polls forever, every half second. It ends only when Unity stops the coroutine, for example
    /// when this component's object is destroyed or deactivated.
    /// </summary>
    IEnumerator CheckRewardedVideoCache()
    {
        while (true)
        {
            bool hasVideo = ManagerChartboost.Instance.HasRewardedVideo();
            if (hasVideo)
            {
                MyUtil.AddLog("HAS VIDEO");
                buttonFreeCoins.SetActive(true);
            }
            else
            {
                MyUtil.AddLog("NOT HAS VIDEO");
                // Because it hides the button on every poll without a video, the button disappears
                // within about half a second after the video stops being available.
                buttonFreeCoins.SetActive(false);
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    // CLICKS
    public void ClickBack()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // ManagerScreen keeps lastScreen, so Back returns to whichever screen opened the shop.
        ManagerScreen.Instance.ChangeScreen(ManagerScreen.Instance.lastScreen);
    }

    /// <summary>
    /// Shield has three levels. The cap check keeps the current level at 0, 1 or 2 when indexing,
    /// so PRICE_ITEM_SHIELD must hold at least three prices.
    /// </summary>
    public void ClickBuyShield()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if(ManagerStorage.Instance.GetItemShield() < 3)
        {
            // The price of the next level is indexed by the current level. At level 0 the player
            // pays PRICE_ITEM_SHIELD[0], and at level 2 the last price; after that the cap branch
            // answers instead.
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_SHIELD[ManagerStorage.Instance.GetItemShield()])
            {
                // The price is read before the level is raised. Swapping this line with the next
                // would charge the following tier's price, or index past the array at level 2.
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_SHIELD[ManagerStorage.Instance.GetItemShield()]);
                ManagerStorage.Instance.SetItemShield(ManagerStorage.Instance.GetItemShield() + 1);

                // FindObjectsOfType skips inactive objects, so only item buttons active in the
                // scene get UpdateItem here.
                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                // The balance labels are refreshed after the new coin total is written, so they
                // show the amount left after the purchase.
                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                // The purchase sound plays only on success; a failure gets only the click sound
                // played at the top.
                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                // Nothing in storage changes on this path; the popup destroys itself from its own
                // callback.
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            // Reached once the stored level is 3 or more, including any value above the cap.
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    /// <summary>
    /// Same flow as ClickBuyShield, using the fast-bullets level and PRICE_ITEM_FAST_BULLETS. The
    /// starship screen limits how many of these levels each ship shows.
    /// </summary>
    public void ClickBuyFastBullets()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if (ManagerStorage.Instance.GetItemFastBullets() < 3)
        {
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_FAST_BULLETS[ManagerStorage.Instance.GetItemFastBullets()])
            {
                // Example: if PRICE_ITEM_FAST_BULLETS[1] were 300, a level-1 player with 500 coins
                // would end with 200 coins at level 2.
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_FAST_BULLETS[ManagerStorage.Instance.GetItemFastBullets()]);
                ManagerStorage.Instance.SetItemFastBullets(ManagerStorage.Instance.GetItemFastBullets() + 1);

                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    /// <summary>
    /// Same three-level flow for more bullets, priced from PRICE_ITEM_MORE_BULLETS.
    /// </summary>
    public void ClickBuyMoreBullets()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if (ManagerStorage.Instance.GetItemMoreBullets() < 3)
        {
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_MORE_BULLETS[ManagerStorage.Instance.GetItemMoreBullets()])
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_MORE_BULLETS[ManagerStorage.Instance.GetItemMoreBullets()]);
                ManagerStorage.Instance.SetItemMoreBullets(ManagerStorage.Instance.GetItemMoreBullets() + 1);

                // The item buttons are refreshed before the coin labels, and both refreshes come
                // after storage is updated.
                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    /// <summary>
    /// Same three-level flow for strong bullets, priced from PRICE_ITEM_STRONG_BULLETS.
    /// </summary>
    public void ClickBuyStrongBullets()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if (ManagerStorage.Instance.GetItemStrongBullets() < 3)
        {
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_STRONG_BULLETS[ManagerStorage.Instance.GetItemStrongBullets()])
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_STRONG_BULLETS[ManagerStorage.Instance.GetItemStrongBullets()]);
                ManagerStorage.Instance.SetItemStrongBullets(ManagerStorage.Instance.GetItemStrongBullets() + 1);

                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    /// <summary>
    /// Energy ball is also capped at three levels, although the starship screen has no bar row for
    /// it.
    /// </summary>
    public void ClickBuyEnergyBall()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if (ManagerStorage.Instance.GetItemEnergyBall() < 3)
        {
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_ENERGY_BALL[ManagerStorage.Instance.GetItemEnergyBall()])
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_ENERGY_BALL[ManagerStorage.Instance.GetItemEnergyBall()]);
                ManagerStorage.Instance.SetItemEnergyBall(ManagerStorage.Instance.GetItemEnergyBall() + 1);

                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    /// <summary>
    /// Magnetic field has a single level. The check allows buying only at level 0, so only
    /// PRICE_ITEM_MAGNETIC_FIELD[0] is ever read, and any later press shows MAX.
    /// </summary>
    public void ClickBuyMagnetic()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);

        if (ManagerStorage.Instance.GetItemMagneticField() < 1)
        {
            if (ManagerStorage.Instance.GetCoins() >= ManagerItens.PRICE_ITEM_MAGNETIC_FIELD[ManagerStorage.Instance.GetItemMagneticField()])
            {
                ManagerStorage.Instance.SetCoins(ManagerStorage.Instance.GetCoins() - ManagerItens.PRICE_ITEM_MAGNETIC_FIELD[ManagerStorage.Instance.GetItemMagneticField()]);
                ManagerStorage.Instance.SetItemMagneticField(ManagerStorage.Instance.GetItemMagneticField() + 1);

                ButtonItem[] allButtonItem = FindObjectsOfType<ButtonItem>();
                foreach (ButtonItem b in allButtonItem)    // UPDATE THE ITEMS ON SCENE
                {
                    b.UpdateItem();
                }

                ConfigCoins[] allCoins = FindObjectsOfType<ConfigCoins>();
                foreach (ConfigCoins c in allCoins)    // UPDATE THE COINS ON SCENE
                {
                    c.UpdateCoins();
                }

                ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.SpendCash);
            }
            else
            {
                GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
                popup.GetComponent<PopupMessage>().ConfigurePopup("OPS! YOU DON'T HAVE ENOUGH COINS.", delegate
                {
                    Destroy(popup);
                });
            }
        }
        else
        {
            GameObject popup = Instantiate(ManagerScene.Instance.prefabPopupMessage) as GameObject;
            popup.GetComponent<PopupMessage>().ConfigurePopup("MAX", delegate
            {
                Destroy(popup);
            });
        }
    }

    public void ClickGo()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // Loads the game scene directly, skipping the starship screen.
        ManagerScene.Instance.ChangeScene(ManagerScene.SceneType.Game);
    }

    public void ClickFreeCoins()
    {
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ButtonClick);
        // No coins are granted here; this only asks ManagerChartboost to show the video.
        ManagerChartboost.Instance.ShowRewardedVideo(false);
    }
}
