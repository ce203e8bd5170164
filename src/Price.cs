/*
 * Discounts a part's price once by how long it has been out, then writes it to a nearby text
 * depending on the active scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Price : MonoBehaviour
{


    public double price;
    public double boughtPrice;
    private Text priceText;
    public bool newPrice;
    public int buyDate;


    public double discountAmmount = 0.15;

    void Start()
    {
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            GetNewerPrice();
            priceText = gameObject.transform.parent.GetChild(1).GetComponent<Text>();
            priceText.text = price + "$";
        }
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            GetNewerPrice();
            // Scene 4 adds 20% on top of the discounted price, so 100 becomes 120.
            price += price * 0.2;
            price = Mathf.Round((float)price * 100f) / 100f;
            priceText = transform.parent.GetChild(4).GetComponent<Text>();
            priceText.text = price + "$";
        }
    }

    public void GetNewerPrice()
    {
        if (!newPrice)
        {
            int year = AllItems.instance.otherData.year;
            int month = AllItems.instance.otherData.month;
            int releaseYear = gameObject.GetComponent<ReleaseDate>().year;
            int releaseMonth = gameObject.GetComponent<ReleaseDate>().month;
            // Counts whole half-years since release, so 13 months gives 2 and 30% comes off,
            // turning 200 into 140. From 4 half-years on, the cut stays at 60%.
            int halfYears = (year * 12 + month - (releaseYear * 12 + releaseMonth)) / 6 ;
            if (AllItems.instance.debug) Debug.Log(gameObject.name+ ": "+halfYears);
            if (halfYears >= 4)
                price = price - (price * (discountAmmount*4));
            else
                price = price - (price * (discountAmmount * halfYears));
            price = Mathf.Round((float)price * 100f) / 100f;
            // This flag stops a second call from discounting the price again.
            newPrice = true;
        }
    }
}
