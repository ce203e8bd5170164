/*
 * Shows one page of shop items in a pool of ShopItemFrame slots and keeps the page buttons in
 * step. Items per page come from maxItemSlotCount, which is saved in PlayerPrefs under
 * "eshop_MaxItemSlots" and limited to 50–200 by the input handler. Changing it resets to the first
 * page, trims or grows the pool, and redraws from Manager_Eshop's displayed indexes. Slot clicks
 * are forwarded to Manager_Eshop with the item each slot currently shows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class Manager_PartSpawner : MonoBehaviour
{
    public Manager_Eshop EshopManagerScript;

    public RectTransform ItemGrid_content;
    /// <summary>
    /// Becomes true after the first DisplayItems, which sets each grid cell to half the content
    /// width, giving two columns.
    /// </summary>
    bool cellSizeSet = false;
    public Transform Content_ItemSlots;
    public GameObject Prefab_itemSlot;

    public List<ShopItemFrame> SpawnedSlots = new List<ShopItemFrame>();

    [Header("Pages")]
    public int pageID = 0;
    public GameObject Prefab_PageButton;
    public RectTransform PageTransform;
    private List<Button> PageButtons = new List<Button>();

    public TMP_InputField Input_MaxItemsInPage;
    public int maxItemSlotCount = 50;


    // -------------------
    void Start()
    {
        maxItemSlotCount = PlayerPrefs.GetInt("eshop_MaxItemSlots", 50); // 50 - default amount;
    }

    /// <summary>
    /// Destroys slots from the end until only count remain. A count at or above the pool size does
    /// nothing.
    /// </summary>
    public void DestroyUnnecesarySlots(int count)
    {
        for (int i = SpawnedSlots.Count - 1; i >= count; i--)
        { 
            Destroy(SpawnedSlots[i].gameObject);
            SpawnedSlots.RemoveAt(i);
        }
    }
    public void GenerateSlots(int count)
    {
        // Starts at the current pool size, so only the missing slots are created. New slots stay
        // hidden until DisplayItems fills them.
        for (int i = SpawnedSlots.Count; i < count; i++)
        {
            ShopItemFrame slot = Instantiate(Prefab_itemSlot, new Vector3(0, 0, 0), Quaternion.identity, Content_ItemSlots.transform).GetComponent<ShopItemFrame>();
            slot.gameObject.SetActive(false);
            SpawnedSlots.Add(slot);

            // The lambdas capture the slot, not an item, so a click reports whatever item the slot
            // shows at that moment.
            slot.Buy_Button.onClick.AddListener(() => EshopManagerScript.PressedToAddToCart(slot.item));
            slot.LockedButton.onClick.AddListener(() => EshopManagerScript.PressedOnLockedButton(slot.item));
        }
    }
    public void DisplayItems(List<int> indexList, int selectedItemType)
    {
        if (!cellSizeSet)
        {
            Content_ItemSlots.GetComponent<GridLayoutGroup>().cellSize =
                        new Vector2(ItemGrid_content.rect.width / 2f, Content_ItemSlots.GetComponent<GridLayoutGroup>().cellSize.y);
            cellSizeSet = true;
        }
        for (int i = 0; i < SpawnedSlots.Count; i++)
        {
            // Slot i shows entry i + pageID * maxItemSlotCount. With 120 items and 50 per page,
            // page 1 shows entries 50–99 and page 2 shows 100–119, with the last 30 slots hidden.
            if (i + pageID * maxItemSlotCount < indexList.Count)
            {
                SpawnedSlots[i].gameObject.SetActive(true);
                SpawnedSlots[i].item = AllItems.instance.ReturnItem(selectedItemType, indexList[i + pageID * maxItemSlotCount]);
                SpawnedSlots[i].Refresh();
            }
            else
            {
                SpawnedSlots[i].gameObject.SetActive(false);
            }
        }
        RefreshPageButtons(indexList.Count);
    }

    public void OnMaxItemSlotInputFieldValueChanged(TMP_InputField inputField)
    {
        // Text that is not a number (or an empty field) reads as 0, so it goes to the minimum.
        int.TryParse(inputField.text, out int value);
        // The clamped value is written back into the field, so 30 becomes 50 and 500 becomes 200.
        if (value < 50)
        {
            inputField.text = 50.ToString();
            value = 50;
        }
        else if (value > 200)
        {
            inputField.text = 200.ToString();
            value = 200;
        }

        PlayerPrefs.SetInt("eshop_MaxItemSlots", value);
        maxItemSlotCount = value;
        ChangedMaxItemSlotCount();
    }
    private void ChangedMaxItemSlotCount()
    {
        // The page is reset first because the old page number may not exist at the new page size.
        pageID = 0;
        DestroyUnnecesarySlots(maxItemSlotCount);
        GenerateSlots(maxItemSlotCount);
        DisplayItems(EshopManagerScript.DisplayedItems_Indexes, EshopManagerScript.selectedItemType);
        RefreshPageButtons(EshopManagerScript.DisplayedItems_Indexes.Count);

    }
    public void PressedOnPageButton(int page)
    {
        pageID = page;
        // The opened page's button is disabled here. DisplayItems then rebuilds all buttons and
        // disables it again.
        PageButtons[pageID].interactable = false;
        DisplayItems(EshopManagerScript.DisplayedItems_Indexes, EshopManagerScript.selectedItemType);
    }
    private void RefreshPageButtons(int itemCount)
    {
        Debug.Log(itemCount);
        if (itemCount > 0)
        {
            // Example: 120 items at 50 per page gives ceil(2.4) = 3 pages. Buttons are only ever
            // added, never destroyed, and extras are hidden. With zero items this block is skipped
            // and the buttons keep their previous state.
            float PageCount = Mathf.Ceil(((float)itemCount / (float)maxItemSlotCount));

            for (int i = PageButtons.Count; i < PageCount; i++)
            {
                Button BTN = Instantiate(Prefab_PageButton, PageTransform).GetComponent<Button>();
                PageButtons.Add(BTN);
            }

            for (int i = 0; i < PageButtons.Count; i++)
            {
                // With a single page, every button is hidden.
                if (PageCount == 1)
                {
                    PageButtons[i].gameObject.SetActive(false);
                }
                else if (i < PageCount)
                {
                    PageButtons[i].interactable = true;

                    PageButtons[i].onClick.RemoveAllListeners();
                    PageButtons[i].GetComponentInChildren<TextMeshProUGUI>().text = (i + 1).ToString();
                    // The loop index is copied so that each listener keeps its own page number.
                    int iT = i;
                    PageButtons[i].onClick.AddListener(() => PressedOnPageButton(iT));
                    PageButtons[i].gameObject.SetActive(true);
                }
                else
                {
                    PageButtons[i].gameObject.SetActive(false);
                }
            }
            PageButtons[pageID].interactable = false;
        }
    }

    // -------------------
    public void Tutorial_GenerateItemList(List<Item> TutorialItemList)
    {

        // Replaces the available item lists with the tutorial items. Each item is added to the
        // list at its type, so every type must be a valid index into AvailableItems.
        foreach (var itemListOfOneType in AllItems.instance.AvailableItems)
        {
            itemListOfOneType.Clear();
        }
        for (int i = 0; i < TutorialItemList.Count; i++)
        {
            AllItems.instance.AvailableItems[TutorialItemList[i].type].Add(TutorialItemList[i]);
        }
    }
}
