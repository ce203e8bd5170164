using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local shop's list: one part button per entry of AllItems.ItemsInStock. The button prefab
/// carries a PartButton and an ItemFrame on child 0.
/// </summary>
public class ShopScrollList : MonoBehaviour
{
    public GameObject PartButtonPrefab;
    public Transform Content;
    private List<GameObject> PartButtons = new List<GameObject>();

    void Start()
    {
        RefreshDisplay();
    }

    /// <summary>
    /// Buying has already taken the part out of the stock, so the rebuilt list no longer shows it.
    /// </summary>
    public void PartBought(Item boughtPart)
    {
        RefreshDisplay();
    }

    void RefreshDisplay()
    {
        foreach (GameObject button in PartButtons)
        {
            Destroy(button);
        }
        PartButtons.Clear();

        foreach (List<Item> items in AllItems.instance.ItemsInStock)
        {
            foreach (Item item in items)
            {
                // The local shop sells at the depreciated price, without the e-shop markup.
                item.GetNewerPrice();
                GameObject button = Instantiate(PartButtonPrefab, Content);
                button.transform.GetChild(0).GetComponent<ItemFrame>().item = item;
                button.SetActive(true);
                PartButtons.Add(button);
            }
        }
    }
}
