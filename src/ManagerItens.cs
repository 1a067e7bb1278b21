/*
 * Holds the shop upgrade texts and prices as parallel tables that line up by index, and exposes a
 * component instance kept across scene loads. Each table has four entries: three buyable steps,
 * then a final entry with the text "MAX" and the price -1. The magnetic field has only one buyable
 * step, so it shows MAX and -1 from index 1 on.
 */
using UnityEngine;

public class ManagerItens : MonoBehaviour {
	/// <summary>
	/// TOTAL follows the eight real items, so its value is 8.
	/// </summary>
	public enum ItemType{
        ItemFastShot,
        ItemMoreShots,
        ItemShield,
        ItemFriendShip,
        ItemMagnetic,
        ItemUltraShot,
        ItemDynamite,
        ItemStar,
        TOTAL,
	}

    public static ManagerItens Instance {get;private set;}

    /// <summary>
    /// Lines up by index with PRICE_ITEM_FAST_BULLETS: index 0 shows the 25% text with price 100,
    /// and index 3 shows MAX with price -1.
    /// </summary>
    public static readonly string[] DESC_ITEM_FAST_BULLETS = new string[]{
        "DECREASE SHOT TIME IN 25%",
        "DECREASE SHOT TIME IN 50%",
        "DECREASE SHOT TIME IN 75%",
        "MAX"
    };

    public static readonly string[] DESC_ITEM_MORE_BULLETS = new string[]{
        "INCREASE THE AMOUNT OF BULLETS - 2 BULLETS",
        "INCREASE THE AMOUNT OF BULLETS - 3 BULLETS",
        "INCREASE THE AMOUNT OF BULLETS - 5 BULLETS",
        "MAX"
    };

    public static readonly string[] DESC_ITEM_SHIELD = new string[]{
        "INICIATE THE GAME WITH A SHIELD LEVEL 1",
        "INICIATE THE GAME WITH A SHIELD LEVEL 2",
        "INICIATE THE GAME WITH A SHIELD LEVEL 3",
        "MAX"
    };

    public static readonly string[] DESC_ITEM_ENERGY_BALL = new string[]{
        "A BALL STANDING NEXT TO YOUR SHIP THAT DESTROYS EVERYTHING IN TOUCH",
        "TWO ENERGY BALLS",
        "TWO ENERGY BALLS THAT SHOOTS",
        "MAX"
    };

    public static readonly string[] DESC_ITEM_MAGNETIC_FIELD = new string[]{
        "A MAGNETIC FIELD THAT ABSORBS COINS",
        "MAX",
        "MAX",
        "MAX"
    };

    public static readonly string[] DESC_ITEM_STRONG_BULLETS = new string[]{
        "DOUBLE THE POWER OF EACH BULLET",
        "TRIPLE THE POWER OF EACH BULLET",
        "QUADRUPLICATE THE POWER OF EACH BULLET",
        "MAX"
    };

    public static readonly int[] PRICE_ITEM_FAST_BULLETS = new int[]{
        100,
        500,
        2500,
        -1
    };

    public static readonly int[] PRICE_ITEM_MORE_BULLETS = new int[]{
        150,
        750,
        3750,
        -1
    };

    public static readonly int[] PRICE_ITEM_SHIELD = new int[]{
        50,
        250,
        1250,
        -1
    };

    public static readonly int[] PRICE_ITEM_ENERGY_BALL = new int[]{
        1000,
        2000,
        5000,
        -1
    };

    /// <summary>
    /// Only index 0 has a price; indexes 1 to 3 hold -1, matching the MAX texts in
    /// DESC_ITEM_MAGNETIC_FIELD.
    /// </summary>
    public static readonly int[] PRICE_ITEM_MAGNETIC_FIELD = new int[]{
        3000,
        -1,
        -1,
        -1
    };

    public static readonly int[] PRICE_ITEM_STRONG_BULLETS = new int[]{
        200,
        1000,
        5000,
        -1
    };

	/// <summary>
	/// Instance is assigned with no check, so the most recently awakened copy becomes Instance and
	/// no copy is destroyed.
	/// </summary>
	void Awake(){
        Instance = this;
        DontDestroyOnLoad(this);
	}

	void Start () {
	
	}
}
