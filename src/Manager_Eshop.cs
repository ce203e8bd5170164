/*
 * Runs the e-shop screen: it loads the catalogue and its prices, keeps DisplayedItems_Indexes as
 * the item indexes shown for the selected category, and holds the shopping cart. Category changes,
 * leaving the filter window and the filter manager's refreshes all rebuild that list from the full
 * category through ResetItems and then narrow it through the sorting manager. The cart moves to
 * and from AllItems between screens, and buying turns cart entries into item copies in the
 * shipment list. Tutorial stages advance on certain cart actions.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class Manager_Eshop : MonoBehaviour
{
    /// <summary>
    /// Index of the current category in AllItems.instance.AvailableItems; it is also passed to the
    /// sorting and spawning managers.
    /// </summary>
    public int selectedItemType = 0;

    public List<AllItems.ItemInfo_Generalised> ItemsInCart_Gen;

    public Eshop_CartUIManager UIManager_Cart;//manages the size raport in shopping cart window etc
    public Eshop_FilterUIManager UIManager_Filter;//filter manager
    public Manager_PartSpawner partSpawnerManager;//Class that spawns objects on screen when page is swaped
    public Manager_PartSorting itemSortingManager;//sorting manager(by name, price, etc..)
    public UI_Eshop_ItemReminderBar UIManager_ItemReminderBar;
    public ShopAdManager UIManager_AdvancedAd;
    public TutorialManager Manager_Tutorial;
    public GameObject Canvas_Tutorial;


    [Header("UI Objects")]
    public TextMeshProUGUI Text_cartItemCount;
    public Cash cashIcon1;//cash Icon in the selection menu
    public Cash cashIcon2;//cash icon after pressing back from filters
    public RectTransform AdvertisementContent;
    public GameObject Prefab_AdSlot;
    public GameObject Window_CartLoadConfirm;
    public TextMeshProUGUI Text_LoadableCartItemCount;
    public CanvasGroup CanvasGroup_ItemSelection;

    //DISPLAYED ITEMS INDEX LIST
    public List<int> DisplayedItems_Indexes = new List<int>();

    /// <summary>
    /// Prices are refreshed before the ad slots are built, and item slots are generated only when
    /// none exist yet. The tutorial canvas shows only for a saved stage from 1 to 15; stage 0, the
    /// default when the key is missing, and 16 or higher leave it hidden.
    /// </summary>
    public void Start()
    {
        AllItems.instance.GenerateAvailableParts();
        foreach (var e in AllItems.instance.AvailableItems) 
        {
            foreach (var item in e)
            {
                item.GetNewerPrice_Eshop();
            }
        }
        SpawnNewItemsAd();
        if (partSpawnerManager.SpawnedSlots.Count == 0)
        {
            partSpawnerManager.GenerateSlots(partSpawnerManager.maxItemSlotCount);
        }
        OpenCartLoadWindow();

        if(Manager_Tutorial != null)
        {
            var tutStage = PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "tutStage", 0);
            if (tutStage > 0 && tutStage < 16)
            {
                Canvas_Tutorial.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Refills the existing list object with every index in the selected category, then orders it
    /// by current price.
    /// </summary>
    public void ResetItems()
    {
        DisplayedItems_Indexes.Clear();
        foreach (Item item in  AllItems.instance.AvailableItems[selectedItemType]) 
        {
            DisplayedItems_Indexes.Add(item.index);
        }

        itemSortingManager.SortBy_CurrentPrice(DisplayedItems_Indexes);
    }

    //this is how program gets informed on which category of item is selected
    public void SelectItemType(int type)
    {
        selectedItemType = type;
        itemSortingManager.selectedItemType = selectedItemType;

        ResetItems();

        // Filter dictionaries are emptied before ResetFilters, so the refresh that ResetFilters
        // ends with runs without the previous category's selections.
        UIManager_Filter.allToggleFilters.Clear();
        UIManager_Filter.allInputFieldFilters.Clear();
        // A toggle page left open (the filter window closed by the back key) is closed too, so
        // ResetFilters turning its toggles off never filters this type by another type's page.
        UIManager_Filter.CloseWindow();

        UIManager_Filter.ResetFilters();

        // A new category always starts on the first page.
        partSpawnerManager.pageID = 0;
        //spawn items based on sorting and filtering
        partSpawnerManager.DisplayItems(DisplayedItems_Indexes, selectedItemType);
    }

    /// <summary>
    /// Opens the ad window only when the item is locked, locking is switched on globally, and the
    /// item's index is not yet unlocked for its type; otherwise the press does nothing.
    /// </summary>
    public void PressedOnLockedButton(Item item)
    {
        if (item.Locked && AllItems.instance.Lock && !AllItems.instance.UnlockedList[item.type].Contains(item.index))
        {
            UIManager_AdvancedAd.OpenAdWindow(item);
        }
    }
    #region Cart
    /// <summary>
    /// The cart stores a generalised record of the item rather than the item itself; the count text
    /// and reminder bars are refreshed after each add.
    /// </summary>
    public void PressedToAddToCart(Item item)
    {
        ItemsInCart_Gen.Add(new AllItems.ItemInfo_Generalised(item));
        Text_cartItemCount.text = ItemsInCart_Gen.Count.ToString();
        UIManager_ItemReminderBar.RefreshBars(ItemsInCart_Gen);

        //TUTORIAL EVENTS
        if(Manager_Tutorial != null)
        {
            switch (item.type)
            {
                case (int)ItemType.mobo:
                    // Any stage from 6 to 9 is forced to 9 before NextStage, so adding a board early
                    // or late still ends the tutorial on the same next stage.
                    if(Manager_Tutorial.tutStage == 6 || Manager_Tutorial.tutStage == 7 || Manager_Tutorial.tutStage == 8 || Manager_Tutorial.tutStage == 9)
                    {
                        Manager_Tutorial.tutStage = 9;
                        Manager_Tutorial.NextStage();
                    }
                    break;
                case (int)ItemType.cpu:
                    // Follows the board case: for a CPU, stage 10 or 11 becomes 11 before
                    // advancing, and for RAM below, stage 12 or 13 becomes 13.
                    if(Manager_Tutorial.tutStage == 10 || Manager_Tutorial.tutStage == 11)
                    {
                        Manager_Tutorial.tutStage = 11;
                        Manager_Tutorial.NextStage();
                    }
                    break;
                case (int)ItemType.ram:
                    if(Manager_Tutorial.tutStage == 12 || Manager_Tutorial.tutStage == 13)
                    {
                        Manager_Tutorial.tutStage = 13;
                        Manager_Tutorial.NextStage();
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// index is a position in the cart list, so an out-of-range value throws; the cart window is
    /// redrawn afterwards.
    /// </summary>
    public void PressedToRemoveFromCart(int index)
    {
        ItemsInCart_Gen.RemoveAt(index);
        Text_cartItemCount.text = ItemsInCart_Gen.Count.ToString();
        UIManager_ItemReminderBar.RefreshBars(ItemsInCart_Gen);
        PressedToOpenCart();
    }
    public void PressedToOpenCart()
    {
        UIManager_Cart.DisplayCartItems(ItemsInCart_Gen);
    }
    /// <summary>
    /// Nothing happens when the cart UI's total is more than the player's money. Otherwise entries
    /// are ordered by shipping time, each becomes a fresh copy of its catalogue item dated from
    /// otherData with its re-fetched price as boughtPrice, and the cart UI's total is deducted
    /// before saving.
    /// </summary>
    public void PressedToBuyAllCartItems()
    {
        if (UIManager_Cart.priceOfCartItems <= AllItems.instance.money)
        {
            ItemsInCart_Gen = itemSortingManager.SortBy_ShippingTime(ItemsInCart_Gen);

            Item item;
            foreach (var e in ItemsInCart_Gen)
            {
                // Instantiate clones the catalogue item, so the price and date written below go on
                // the shipment copy, not on the shop's item.
                item = Instantiate(AllItems.instance.ReturnItem(e.type, e.index)); 
                item.GetNewerPrice_Eshop();
                item.boughtPrice = item.currentPrice;
                item.buyDate = AllItems.instance.FormatDate(AllItems.instance.otherData.year, AllItems.instance.otherData.month, AllItems.instance.otherData.day);
                AllItems.instance.ItemsInShippment.Add(item);
            }
            //pay for the items
            AllItems.instance.money -= (float)UIManager_Cart.priceOfCartItems;
            AllItems.instance.SaveAll();

            ItemsInCart_Gen.Clear();
            PressedToOpenCart();
            Text_cartItemCount.text = ItemsInCart_Gen.Count.ToString();
            UIManager_ItemReminderBar.RefreshBars(ItemsInCart_Gen);
            cashIcon1.RefreshCash();
            cashIcon2.RefreshCash();

            // The tutorial advances only at stage 14, after a purchase goes through.
            if(Manager_Tutorial!=null && Manager_Tutorial.tutStage == 14)
            {
                Manager_Tutorial.NextStage();
            }
        }
    }
    #endregion
    #region Filtering and Sorting
    //this gets executed when transitioning into filter window
    public void PressedToOpenFilters()
    {
        UIManager_Filter.OpenFilterWindow((ItemType)selectedItemType);
    }
    //this gets executed when transitioning out of filter window
    public void PressedBackFromFilters()
    {
        // Closing the window sets the toggle page to not_specified before filtering. Toggles are
        // applied here before input fields, the reverse of RefreshFilter, and the result is copied
        // so the shown list is separate from the sorting manager's.
        ResetItems();
        UIManager_Filter.CloseWindow();

        Filter_ByToggles();
        Filter_ByInputFields();

        partSpawnerManager.pageID = 0;

        DisplayedItems_Indexes = new List<int>(itemSortingManager.itemListFiltered_Indexes);
        RefreshItemsDisplay();//just spawns
    }
    /// <summary>
    /// Takes a copy of the sorting manager's result, then orders it by price.
    /// </summary>
    public void Filter_ByInputFields()
    {
        itemSortingManager.FilterByInputFields(DisplayedItems_Indexes, UIManager_Filter.allInputFieldFilters);
        DisplayedItems_Indexes = new List<int>(itemSortingManager.itemListFiltered_Indexes);
        itemSortingManager.SortBy_CurrentPrice(DisplayedItems_Indexes);
    }
    /// <summary>
    /// Unlike Filter_ByInputFields, this keeps the sorting manager's own list instead of a copy, so
    /// both refer to one list until a later copy replaces it.
    /// </summary>
    public void Filter_ByToggles()
    {
        itemSortingManager.FilterByToggles(DisplayedItems_Indexes, UIManager_Filter.allToggleFilters, UIManager_Filter.CurrentlySelected_TogglePageType);
        DisplayedItems_Indexes = itemSortingManager.itemListFiltered_Indexes;
        itemSortingManager.SortBy_CurrentPrice(DisplayedItems_Indexes);
    }

    public void RefreshItemsDisplay() //my best Idea for not duplicating (new list with same items) because this method changes nothing -=> just spawns the items
    {
        Debug.Log("refreshItems");
        partSpawnerManager.DisplayItems(DisplayedItems_Indexes, selectedItemType);
    }
    #endregion
    /// <summary>
    /// Category i reads AvailableItems[i] for each i below allItems.Count, so the two collections
    /// must have the same number of categories; one ad slot is spawned for each index the sorting
    /// manager reports as new.
    /// </summary>
    public void SpawnNewItemsAd()
    {
        AllItems.instance.GenerateAvailableParts_LatestItems(15);

        var newItemsIndexes = new List<int>();
        GameObject slot;
        for (int i = 0; i < AllItems.instance.allItems.Count; i++)
        {
            newItemsIndexes = itemSortingManager.GetItemIndexes_NewItems(AllItems.instance.AvailableItems[i]);
            for (int j = 0; j < newItemsIndexes.Count; j++)
            {
                slot = Instantiate(Prefab_AdSlot, AdvertisementContent);
                slot.GetComponentInChildren<ItemFrame>().item = AllItems.instance.ReturnItem(i, newItemsIndexes[j]);
            }
        }
    }

    /// <summary>
    /// Hands over the list reference, not a copy.
    /// </summary>
    public void TransferCartInfo()
    {
        AllItems.instance.ItemsInCart_Generalised = ItemsInCart_Gen;
    }

    /// <summary>
    /// Only a non-empty saved cart shows the prompt; until it is answered, the item selection is
    /// dimmed to 0.2 alpha and blocked.
    /// </summary>
    public void OpenCartLoadWindow()
    {
        if(AllItems.instance.ItemsInCart_Generalised.Count > 0)
        {
            Window_CartLoadConfirm.SetActive(true);
            CanvasGroup_ItemSelection.alpha = 0.2f;
            CanvasGroup_ItemSelection.interactable = false;
            Text_LoadableCartItemCount.text = AllItems.instance.ItemsInCart_Generalised.Count.ToString();
        }
    }
    /// <summary>
    /// Adopts the saved list; CloseCartLoadWindow then gives AllItems a new empty list, so AllItems
    /// no longer refers to the adopted one.
    /// </summary>
    public void ConfirmCartLoad()
    {
        ItemsInCart_Gen = AllItems.instance.ItemsInCart_Generalised;
        Text_cartItemCount.text = ItemsInCart_Gen.Count.ToString();
        CloseCartLoadWindow();
    }
    /// <summary>
    /// Declining also discards the saved cart, because AllItems' list is replaced either way.
    /// </summary>
    public void CloseCartLoadWindow()
    {
        AllItems.instance.ItemsInCart_Generalised = new List<AllItems.ItemInfo_Generalised>();
        Window_CartLoadConfirm.SetActive(false);
        CanvasGroup_ItemSelection.alpha = 1;
        CanvasGroup_ItemSelection.interactable = true;
    }
}
