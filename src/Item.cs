/*
 * Base ScriptableObject for every part asset. It holds the shared price, date and state fields and
 * computes a price that falls with time; GetNewerPrice and GetNewerPrice_Eshop round that
 * DepreciatedPrice result to cents into currentPrice.
 */
using UnityEngine;
using System;

[Serializable]
[CreateAssetMenu(fileName = "NewItem", menuName = "Inventory/Item")]
public class Item : ScriptableObject
{
    public Sprite sprite;
    [Header("Item Basics")]
    public int index = 1;
    public int type = -1;
    public string name = "New Item";
    [Header("Item Additional")]
    public int releaseDate = 20080101;
    public int temp;
    public int maxTemp;
    public int integrity;
    public double releasePrice = 1;
    public double discountAmmount = 0.2;
    public int shipmentTime = 1;
    public double currentPrice = 1;
    public double boughtPrice = 1;
    public int power = 1;
    public bool Locked;
    public bool Unlockable = true;
    public bool Invisible;
    /// <summary>
    /// Fields marked NonSerialized are runtime state that Unity does not save in the asset.
    /// </summary>
    [NonSerialized]
    public int buyDate = 20080101;
    [NonSerialized]
    public bool insertable = true;

    [NonSerialized]
    private bool newPrice = false;
    [NonSerialized]
    public float bench_perf = 0;
    [NonSerialized]
    public float bench_multiPerf = 0;
    [NonSerialized]
    public bool isItNew = false;
    [NonSerialized]
    [Header("Other")]
    public bool Enhanced = false;


    [NonSerialized]
    public double temporary = 0;

    public Item(int t_index)
    {
        index = t_index;
    }
    public Item()
    {}

    public void GetNewerPrice()
    {
        currentPrice = DepreciatedPrice();
        currentPrice = Mathf.Round((float)currentPrice * 100) / 100;
    }

    /// <summary>
    /// Shop price: 20% above the depreciated price, before rounding.
    /// </summary>
    public void GetNewerPrice_Eshop()
    {
        currentPrice = DepreciatedPrice() * 1.2f;
        currentPrice = Mathf.Round((float)currentPrice * 100) / 100;
    }

    /// <summary>
    /// releaseDate packs yyyymmdd digits, read against the game date in otherData. Each whole
    /// six-month period since release takes discountAmmount of releasePrice off, up to four
    /// periods. Example: 19 months give 3 periods, so at 0.2 the price is 40% of releasePrice; 24
    /// months or more leave 20%.
    /// </summary>
    private double DepreciatedPrice()
    {
        int year = AllItems.instance.otherData.year;
        int month = AllItems.instance.otherData.month;
        int releaseYear = releaseDate / 10000;
        int releaseMonth = (releaseDate / 100) % 100;
        int halfYears = ((year * 12) + month - ((releaseYear * 12) + releaseMonth)) / 6;

        // Covers a game date before release or less than six months after it.
        if (halfYears <= 0)
        {
            return releasePrice;
        }
        return releasePrice - releasePrice * (discountAmmount * Mathf.Min(halfYears, 4));
    }

}
