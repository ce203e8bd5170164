/*
 * Shows the player's money from the shared AllItems instance. In game mode 1, stored per save,
 * every refresh instead resets the money to a fixed large balance and saves it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Cash : MonoBehaviour
{
    public Text cashText;

    private int gameMode;

    private void Start()
    {
        gameMode = PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "gameMode", 0);
        RefreshCash();
    }

    public void RefreshCash()
    {
        if (gameMode == 1)
        {
            cashText.text = "sandbox";
            AllItems.instance.money = 10000000000f;
            AllItems.instance.SaveMoney();
        }
        else
        {
            cashText.text = (Mathf.Round(AllItems.instance.money * 100f) / 100f) + "$";
        }
    }
}
