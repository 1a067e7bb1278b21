/*
 * Fills one shop entry from the stored upgrade level of its item. Start calls UpdateItem once.
 * UpdateItem reads the level for the configured type from ManagerStorage and uses it as an index
 * into that item's description and price arrays in ManagerItens, writing both into text meshes. It
 * then colors up to three level markers, so the first N show MyUtil.COLOR_ITEM_BUY and the rest
 * COLOR_ITEM_NOT_BUY. The magnetic item has only levels 0 and 1 and hides its second and third
 * markers instead, and any level or type the switches do not list ends in an exception.
 */
using System;
using UnityEngine;

public class ButtonItem : MonoBehaviour {
    #region Fields

    /// <summary>
    /// Chooses which stored level and which ManagerItens arrays UpdateItem uses; it is read on
    /// every call, so changing it and calling UpdateItem again redraws the entry for the new item.
    /// </summary>
    public ManagerItens.ItemType type;
    /// <summary>
    /// Both text meshes are rewritten and committed on each UpdateItem call, taking the array
    /// entries at the current level's index.
    /// </summary>
    public tk2dTextMesh textMeshDescription;
    public tk2dTextMesh textMeshPrice;
    /// <summary>
    /// Level markers in order: at level N, markers 1 to N are colored as bought. For the magnetic
    /// item only the first one is used.
    /// </summary>
    public tk2dBaseSprite spriteLevel1;
    public tk2dBaseSprite spriteLevel2;
    public tk2dBaseSprite spriteLevel3;

    #endregion

    #region Cycle Life

    /// <summary>
    /// Draws the entry once at start; a later change to the stored level is not shown until
    /// UpdateItem is called again.
    /// </summary>
    private void Start() {
        UpdateItem();
    }

    #endregion

    #region Custom Functions
    /// <summary>
    /// Public, so the entry can be redrawn after the stored level changes. Each branch calls the
    /// storage getter again for every lookup instead of reading the level once.
    /// </summary>
    public void UpdateItem() {
        switch (type) {
            case ManagerItens.ItemType.ItemFastShot:
                // The level is used directly as an array index, so the description and price
                // arrays need one entry for each level from 0 to 3. A level past an array's length
                // fails here with IndexOutOfRangeException, before the level switch below can
                // throw its own message.
                textMeshDescription.text = ManagerItens.DESC_ITEM_FAST_BULLETS[ManagerStorage.Instance.GetItemFastBullets()];
                textMeshDescription.Commit();
                // A price entry of -1 is displayed as "0", and any other value is printed as it
                // is. For example, a -1 at index 3 shows 0 at level 3, where all three markers
                // show as bought.
                textMeshPrice.text = ManagerItens.PRICE_ITEM_FAST_BULLETS[ManagerStorage.Instance.GetItemFastBullets()] == -1 ? "0" : ManagerItens.PRICE_ITEM_FAST_BULLETS[ManagerStorage.Instance.GetItemFastBullets()].ToString();
                textMeshPrice.Commit();

                // Colors the markers from the same level. For example, level 2 gives markers 1 and
                // 2 COLOR_ITEM_BUY and marker 3 COLOR_ITEM_NOT_BUY, while level 0 leaves all three
                // as not bought.
                switch (ManagerStorage.Instance.GetItemFastBullets()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 2:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 3:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_BUY;
                        break;
                    default:
                        // Reached only for a level the arrays could index but the switch does not
                        // list. The text meshes are already rewritten by then, and the markers
                        // keep their previous colors.
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            case ManagerItens.ItemType.ItemMoreShots:
                // Same steps as the fast-shot branch, driven by the more-bullets level and arrays.
                textMeshDescription.text = ManagerItens.DESC_ITEM_MORE_BULLETS[ManagerStorage.Instance.GetItemMoreBullets()];
                textMeshDescription.Commit();
                textMeshPrice.text = ManagerItens.PRICE_ITEM_MORE_BULLETS[ManagerStorage.Instance.GetItemMoreBullets()] == -1 ? "0" : ManagerItens.PRICE_ITEM_MORE_BULLETS[ManagerStorage.Instance.GetItemMoreBullets()].ToString();
                textMeshPrice.Commit();

                switch (ManagerStorage.Instance.GetItemMoreBullets()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 2:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 3:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_BUY;
                        break;
                    default:
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            case ManagerItens.ItemType.ItemShield:
                // Shield branch, with the same rules: levels 0 to 3 select the text, the price and
                // the marker colors.
                textMeshDescription.text = ManagerItens.DESC_ITEM_SHIELD[ManagerStorage.Instance.GetItemShield()];
                textMeshDescription.Commit();
                textMeshPrice.text = ManagerItens.PRICE_ITEM_SHIELD[ManagerStorage.Instance.GetItemShield()] == -1 ? "0" : ManagerItens.PRICE_ITEM_SHIELD[ManagerStorage.Instance.GetItemShield()].ToString();
                textMeshPrice.Commit();

                switch (ManagerStorage.Instance.GetItemShield()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 2:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 3:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_BUY;
                        break;
                    default:
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            case ManagerItens.ItemType.ItemFriendShip:
                // The ItemFriendShip type is driven by the energy-ball level and the ENERGY_BALL
                // arrays.
                textMeshDescription.text = ManagerItens.DESC_ITEM_ENERGY_BALL[ManagerStorage.Instance.GetItemEnergyBall()];
                textMeshDescription.Commit();
                textMeshPrice.text = ManagerItens.PRICE_ITEM_ENERGY_BALL[ManagerStorage.Instance.GetItemEnergyBall()] == -1 ? "0" : ManagerItens.PRICE_ITEM_ENERGY_BALL[ManagerStorage.Instance.GetItemEnergyBall()].ToString();
                textMeshPrice.Commit();

                switch (ManagerStorage.Instance.GetItemEnergyBall()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 2:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 3:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_BUY;
                        break;
                    default:
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            case ManagerItens.ItemType.ItemMagnetic:
                // The magnetic item has two levels, 0 and 1, so its arrays need only two entries,
                // and any stored level above 1 throws below.
                textMeshDescription.text = ManagerItens.DESC_ITEM_MAGNETIC_FIELD[ManagerStorage.Instance.GetItemMagneticField()];
                textMeshDescription.Commit();
                textMeshPrice.text = ManagerItens.PRICE_ITEM_MAGNETIC_FIELD[ManagerStorage.Instance.GetItemMagneticField()] == -1 ? "0" : ManagerItens.PRICE_ITEM_MAGNETIC_FIELD[ManagerStorage.Instance.GetItemMagneticField()].ToString();
                textMeshPrice.Commit();

                switch (ManagerStorage.Instance.GetItemMagneticField()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        // Only marker 1 reflects the level here; markers 2 and 3 are deactivated
                        // rather than colored.
                        spriteLevel2.gameObject.SetActive(false);
                        spriteLevel3.gameObject.SetActive(false);
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.gameObject.SetActive(false);
                        spriteLevel3.gameObject.SetActive(false);
                        break;
                    default:
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            case ManagerItens.ItemType.ItemUltraShot:
                // The ItemUltraShot type reads the strong-bullets level and arrays.
                textMeshDescription.text = ManagerItens.DESC_ITEM_STRONG_BULLETS[ManagerStorage.Instance.GetItemStrongBullets()];
                textMeshDescription.Commit();
                textMeshPrice.text = ManagerItens.PRICE_ITEM_STRONG_BULLETS[ManagerStorage.Instance.GetItemStrongBullets()] == -1 ? "0" : ManagerItens.PRICE_ITEM_STRONG_BULLETS[ManagerStorage.Instance.GetItemStrongBullets()].ToString();
                textMeshPrice.Commit();

                switch (ManagerStorage.Instance.GetItemStrongBullets()) {
                    case 0:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 1:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 2:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_NOT_BUY;
                        break;
                    case 3:
                        spriteLevel1.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel2.color = MyUtil.COLOR_ITEM_BUY;
                        spriteLevel3.color = MyUtil.COLOR_ITEM_BUY;
                        break;
                    default:
                        throw new Exception("!!! ERRO !!! ButtonItem - Level inexistente");
                }
                break;

            default:
                // A type with no branch above throws before any text or sprite is changed.
                throw new Exception("!!! ERRO !!! ButtonItem - Tipo de item inexistente");
        }
    }
    #endregion
}
