using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's numbers, as a new player starts.
/// </summary>
public static class DataServer {
    public static int Money;
    public static int HistoryMaxScore;
    public static int MoneyLevel;
    public static int AngerLevel;
    // Percent added to the coins of a finished game.
    public static int MoneyLevelAdd = 0;
    // Coins for each offline minute.
    public static int OfflineLevelAdd = 1;
    public static int canReviveOffLineTime;
    public static int startFullAngerRound;
    public static int moneyDoubleRound;
    public static bool isClewReviveItem = true;
    public static ConfigData configData = new ConfigData();

    /// <summary>One coin a point of the car's current score.</summary>
    public static int GetMoneyByScore() {
        return GameManager.Instance.myCar.CurrentScore;
    }

    public static void GetMoney(int count, bool isSave) {
        Money += count;
        if (isSave) {
            PlayerPrefs.SetInt("MONEY", Money);
        }
    }
}

public class ConfigData {
    public List<StrengthenData> StrengthenList = new List<StrengthenData> {
        new StrengthenData { moneyExpends = 200, angerExpends = 100 },
        new StrengthenData { moneyExpends = 400, angerExpends = 300 },
        new StrengthenData { moneyExpends = 800, angerExpends = 600 },
    };
}

public class StrengthenData {
    public int moneyExpends;
    public int angerExpends;
}
