using UnityEngine;

/// <summary>
/// Tipos, cores e dados da partida compartilhados entre as cenas, e funções de apoio.
/// </summary>
public static class MyUtil {

	#region Enum
	/// <summary>
	/// Infinity is the endless mode; each LevelNN is a campaign level, and its number is read from
	/// the name after "Level".
	/// </summary>
	public enum LevelType {
		Infinity,
		Level01,
		Level02,
		Level03,
		Level04,
		Level05,
		Level06,
		Level07,
		Level08,
		Level09,
		Level10,
		Level11,
		Level12,
		Level13,
		Level14,
		Level15,
		Level16,
		Level17,
		Level18,
		Level19,
		Level20
	}

	/// <summary>
	/// The ship values are consecutive, so the ship choice screen steps through them by one.
	/// </summary>
	public enum ShipType {
		Ship0,
		Ship1,
		Ship2,
		Ship3,
		Ship4,
		TOTAL
	}
	#endregion

	#region Cores
	public static readonly Color COLOR_ITEM_BUY = new Color(1f, 0.8f, 0f, 1f);
	public static readonly Color COLOR_ITEM_NOT_BUY = new Color(0.3f, 0.3f, 0.3f, 1f);

	public static readonly Color COLOR_SHIELD_1 = new Color(0.2f, 0.6f, 1f, 1f);
	public static readonly Color COLOR_SHIELD_2 = new Color(0.2f, 1f, 0.4f, 1f);
	public static readonly Color COLOR_SHIELD_3 = new Color(1f, 0.3f, 0.3f, 1f);

	public static readonly Color COLOR_STAR_ON = new Color(1f, 0.9f, 0f, 1f);
	public static readonly Color COLOR_STAR_OFF = new Color(0.3f, 0.3f, 0.3f, 1f);
	#endregion

	#region Dados da partida
	// Ficam em estáticos porque a troca de cena destrói os objetos da partida.
	public static LevelType levelType;
	public static ShipType shipType;
	public static bool hasBeenHit;
	public static bool hasDestroyAll;
	public static bool alreadyGotCoins;
	public static int matchAmountCoins;
	public static int matchDistance;
	public static bool levelWin;
	public static string logText = string.Empty;
	#endregion

	#region Funções
	/// <summary>
	/// Counts the shop items whose next level is for sale (price not -1) and affordable with the
	/// stored coins.
	/// </summary>
	public static int GetAmountItemCanBuy() {
		ManagerStorage storage = ManagerStorage.Instance;
		int coins = storage.GetCoins();
		int amount = 0;

		if (CanBuy(ManagerItens.PRICE_ITEM_FAST_BULLETS[storage.GetItemFastBullets()], coins)) amount++;
		if (CanBuy(ManagerItens.PRICE_ITEM_MORE_BULLETS[storage.GetItemMoreBullets()], coins)) amount++;
		if (CanBuy(ManagerItens.PRICE_ITEM_SHIELD[storage.GetItemShield()], coins)) amount++;
		if (CanBuy(ManagerItens.PRICE_ITEM_ENERGY_BALL[storage.GetItemEnergyBall()], coins)) amount++;
		if (CanBuy(ManagerItens.PRICE_ITEM_MAGNETIC_FIELD[storage.GetItemMagneticField()], coins)) amount++;
		if (CanBuy(ManagerItens.PRICE_ITEM_STRONG_BULLETS[storage.GetItemStrongBullets()], coins)) amount++;

		return amount;
	}

	static bool CanBuy(int price, int coins) {
		return price != -1 && price <= coins;
	}

	/// <summary>
	/// Adds a line to the text that the log popup shows.
	/// </summary>
	public static void AddLog(string text) {
		logText += text + "\n";
	}

	/// <summary>
	/// Seconds as minutes and seconds: 75 gives "01:15".
	/// </summary>
	public static string ChangeTimeString(int seconds) {
		return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
	}

	/// <summary>
	/// Stars won in a level, 0 to 3, by its LevelType number; 0 until the level is won.
	/// </summary>
	public static int GetPlayerStars(int level) {
		return PlayerPrefs.GetInt("PlayerStars" + level, 0);
	}

	public static void SetPlayerStars(LevelType level, int stars) {
		PlayerPrefs.SetInt("PlayerStars" + (int)level, stars);
	}
	#endregion
}
