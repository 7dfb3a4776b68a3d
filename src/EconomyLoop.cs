using UnityEngine;

/// <summary>
/// Holds the coin balance and the coins won in the current level, as statics other scripts read.
/// </summary>
public static class EconomyLoop
{
	//---Баланс монет
	public static int Coin;
	//---Монеты, выигранные на текущем уровне
	public static int LVlCoin;

	//---Установка баланса: передаётся новый баланс
	public static void SetCoin(int coin)
	{
		Coin = coin;
	}
}
