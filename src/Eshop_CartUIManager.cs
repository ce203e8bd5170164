/*
 * Shows the shopping cart as a grid of reusable item slots with a price total. DisplayCartItems
 * drives each refresh: it sizes the grid cells once, recomputes and prints the total, grows the
 * slot pool to the cart size, then fills slots in cart order and hides the spare ones. Each slot's
 * button sends its pool index to eshopManagerScript to remove that item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class Eshop_CartUIManager : MonoBehaviour
{
    public Manager_Eshop eshopManagerScript;

    public GameObject Prefab_CartItemSlot;
    public RectTransform Content_CartItems;
    public GridLayoutGroup GridLayout;
    public TextMeshProUGUI Text_CartPrice;

    public double priceOfCartItems;

    List<ShopItemFrame> SpawnedSlots = new List<ShopItemFrame>();

    private bool cellSizeSet = false;

    /// <summary>
    /// The body runs only once: the cell width becomes half the content width, so 800 wide gives
    /// 400-wide cells, and the height is kept. Later changes to the width are not picked up.
    /// </summary>
    private void CheckSize()
    {
        if (!cellSizeSet)
        {
            Debug.Log(Content_CartItems.rect.width / 2);
            GridLayout.cellSize = new Vector2(Content_CartItems.rect.width / 2, Content_CartItems.GetComponent<GridLayoutGroup>().cellSize.y);
            cellSizeSet = true;
        }
    }

    public void DisplayCartItems(List<AllItems.ItemInfo_Generalised> CartItems)
    {
        CheckSize();

        RefreshCartInfo(CartItems);

        CheckIfEnoughSlotsSpawned(CartItems.Count);
        // Slot i always shows cart entry i. With 5 slots and 3 items, slots 3 and 4 are hidden but
        // kept for reuse, so the pool never shrinks.
        for (int i = 0; i < SpawnedSlots.Count; i++)
        {
            if (i < CartItems.Count)
            {
                SpawnedSlots[i].item = AllItems.instance.ReturnItem(CartItems[i].type, CartItems[i].index);
                SpawnedSlots[i].Refresh();
                SpawnedSlots[i].gameObject.SetActive(true);
            }
            else
            {
                SpawnedSlots[i].gameObject.SetActive(false);
            }
        }
    }

    void CheckIfEnoughSlotsSpawned(int maxCount)
    {
        while (SpawnedSlots.Count < maxCount)
        {
            GameObject inst = Instantiate(Prefab_CartItemSlot, Content_CartItems);
            ShopItemFrame shopItem = inst.GetComponent<ShopItemFrame>();
            SpawnedSlots.Add(shopItem);
            // The index is copied into a local so each listener keeps the index its slot had when
            // created. The third slot spawned always passes 2.
            int slotCount = SpawnedSlots.Count - 1;
            shopItem.Buy_Button.onClick.AddListener(delegate { eshopManagerScript.PressedToRemoveFromCart(slotCount); });
        }
    }

    private void RefreshCartInfo(List<AllItems.ItemInfo_Generalised> CartItems)
    {
        priceOfCartItems = 0.0;
        for (int i = 0; i < CartItems.Count; i++)
        {
            priceOfCartItems = priceOfCartItems + AllItems.instance.ReturnItem(CartItems[i].type, CartItems[i].index).currentPrice;
        }
        // Rounds to cents in double, so the total shows two decimals; a float result would show
        // its binary error once widened, as 117.36000061035156.
        priceOfCartItems = Math.Round(priceOfCartItems * 100) / 100;
        Text_CartPrice.text = priceOfCartItems + " $";
    }
}
