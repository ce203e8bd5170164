/*
 * Runs a shop item display with a fixed pool of 50 slot objects made in Awake, a dropdown that
 * picks the product type, and up to 8 page buttons of 50 items each. ItemTypeChanged turns the
 * dropdown value into a type, shows one slot per item up to 50, and fills them, or fills fixed
 * picks while the tutorial runs. GenerateNewPrices sets each item's currentPrice from its release
 * price and age, then asks PartSorting to sort. ShopItems, page, enabledSlotCount and selectedType
 * are shared state across these methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewPartSpawner : MonoBehaviour
{
    public GameObject placeToSpawn;
    public Dropdown ProductType;

    public GameObject itemSlot;

    public List<GameObject> SpawnedSlots;
    public PartSorting partSortingScript;

    public GameObject slt;

    public TutorialManager tutorial;

    int visible = 0;
    public int page = 0;
    public int enabledSlotCount;

    public GameObject[] PageButtons;
    List<Item> ShopItems;

    /// <summary>
    /// Starting at -1 makes the first ItemTypeChanged always count as a new type, since no dropdown
    /// value equals -1.
    /// </summary>
    int selectedType = -1;

    void Awake()
    {
        // The pool size of 50 matches the page size used by the paging code below.
        for (int i = 0; i < 50; i++)
        {
            GameObject go = Instantiate(itemSlot, new Vector3(0, 0, 0), Quaternion.identity, placeToSpawn.transform);
            go.SetActive(false);
            SpawnedSlots.Add(go);
        }
    }
    private void Start()
    {
        // Parts must exist before GenerateNewPrices can price and sort them.
        AllItems.instance.GenerateAvailableParts();

        GenerateNewPrices();

        // The grid cell copies the size of the slt template, which is then destroyed.
        placeToSpawn.GetComponent<GridLayoutGroup>().cellSize = new Vector2(slt.GetComponent<RectTransform>().rect.width, slt.GetComponent<RectTransform>().rect.height);
        Destroy(slt);
    }
    public void ItemTypeChanged()
    {
        bool isItypeDifferent = false;
        // Dropdown values above 6 map to type value + 1, so a stored type above 6 is compared with
        // value + 1. Example: dropdown 7 gives type 8, and choosing 7 again finds 8 == 7 + 1,
        // which is not a new type.
        if (selectedType <= 6 && selectedType != ProductType.value)
        {
            isItypeDifferent = true;
        }
        else if (selectedType > 6 && selectedType != (ProductType.value + 1))
        {
            isItypeDifferent = true;
        }

        // The raw dropdown value is stored and shifted the same way, whether or not the type
        // changed, so selectedType always holds the real type.
        selectedType = ProductType.value;
        if (selectedType > 6)
            selectedType += 1;

        if (isItypeDifferent)
        {
            ShopItems = AllItems.instance.AvailableItems[selectedType];

            int slotCount = ShopItems.Count < 50 ? ShopItems.Count : 50;

            for (int i = 0; i < 50; i++)
            {
                // Only slots whose state must change are toggled.
                if (i <= slotCount - 1 && SpawnedSlots[i].activeSelf == false)
                {
                    SpawnedSlots[i].SetActive(true);
                }
                else if (i > slotCount - 1 && SpawnedSlots[i].activeSelf == true)
                {
                    SpawnedSlots[i].SetActive(false);
                }
            }

            enabledSlotCount = slotCount;

            // Page i is shown when i < count / 50. So 120 items (2.4) show pages 0–2 and 100 items
            // (2.0) show pages 0–1, with at most 8 buttons.
            double DcListCount = (ShopItems.Count / 50D); // convert to dobule
            for (int i = 0; i < 8; i++)
            {
                if (i < DcListCount)
                {
                    PageButtons[i].SetActive(true);
                }
                else
                {
                    PageButtons[i].SetActive(false);
                }

            }
            // The first page button stays visible even when the type has no items.
            PageButtons[0].SetActive(true);

        }
        // At tutStage -1, page 0 of ShopItems is drawn and the sorter is told the type. Otherwise
        // the fixed tutorial picks are used.
        if (tutorial.tutStage == -1)
        {
            SpawnPartsOfType(selectedType, 0);
            partSortingScript.ItemTypeSelected(selectedType);
        }
        else
        {
            TUTORIAL_SpawnPartsOfType(selectedType);
        }

    }

    public void GenerateNewPrices()
    {
        // Counts months as year * 12 + month, so two dates can be compared by subtraction.
        int currentMonthID = AllItems.instance.otherData.year * 12 + AllItems.instance.otherData.month;

        for (int i = 0; i < AllItems.instance.AvailableItems.Count; i++)
        {
            for (int j = 0; j < AllItems.instance.AvailableItems[i].Count; j++)
            {
                Item loadedItem = AllItems.instance.AvailableItems[i][j];

                double price = loadedItem.releasePrice;
                // Adds 20% to the release price and rounds to cents.
                price = price + price * 0.2;
                price = Mathf.Round((float)price * 100f) / 100f;

                // Reads releaseDate as YYYYMMDD digits, so 20210315 gives year 2021 and month 3.
                int year = loadedItem.releaseDate / 10000;
                int month = (loadedItem.releaseDate / 100) % 100;

                // Whole six-month periods since release, using integer division, capped at 4
                // below. Example: a release price of 100 becomes 120, and at 14 months old with
                // discountAmmount 0.05 that is 2 periods, so 120 − 120 × 0.10 = 108. At 30 months
                // the 5 periods are capped to 4, giving 96.
                int monthID = (currentMonthID - (year * 12 + month)) / 6;

                if (monthID >= 4)
                {
                    price -= price * (loadedItem.discountAmmount * 4D);
                }
                else
                {
                    price -= price * (loadedItem.discountAmmount * monthID);
                }

                price = Mathf.Round((float)price * 100f) / 100f;

                loadedItem.currentPrice = price;
            }
        }
        partSortingScript.Sort();
    }

    /// <summary>
    /// Puts ShopItems[page * 50 + i] into slot i and refreshes it. Slots past the end of the list
    /// keep their old item, since the visibility code hides them.
    /// </summary>
    public void SpawnPartsOfType(int type, int page)
    {
        int id = 0;
        for (int i = 0; i < 50; i++)
        {
            id = page * 50 + i;
            if (ShopItems.Count > id)
            {
                SpawnedSlots[i].GetComponent<ShopItemFrame>().item = ShopItems[id];
                SpawnedSlots[i].GetComponent<ShopItemFrame>().Refresh();
            }
        }

    }
    public void PageOpened(int pg)
    {
        page = pg;

        int slotCount = 0;

        // The last page shows only the remainder. With 120 items, page 2 gives 150 > 120, so 20
        // slots are shown.
        if ((50 * (page + 1)) > ShopItems.Count)
        {
            slotCount = ShopItems.Count - (50 * page);
        }
        else
        {
            slotCount = 50;
        }
        Debug.Log(slotCount);

        for (int i = 0; i < 50; i++)
        {
            if (i < slotCount && SpawnedSlots[i].activeSelf == false)
            {
                SpawnedSlots[i].SetActive(true);
            }
            else if (i >= slotCount && SpawnedSlots[i].activeSelf == true)
            {
                SpawnedSlots[i].SetActive(false);
            }
        }

        enabledSlotCount = slotCount;

        SpawnPartsOfType(selectedType, page);
    }
    /// <summary>
    /// Takes a new list, such as a sorted or filtered one, updates the page buttons as
    /// ItemTypeChanged does, and redraws from page 0.
    /// </summary>
    public void RefreshPages(List<Item> Tmp_ShopItems)
    {
        ShopItems = Tmp_ShopItems;

        double DcListCount = (ShopItems.Count / 50D); // convert to dobule
        for (int i = 0; i < 8; i++)
        {
            if (i < DcListCount)
            {
                PageButtons[i].SetActive(true);
            }
            else
            {
                PageButtons[i].SetActive(false);
            }

        }
        PageButtons[0].SetActive(true);

        PageOpened(0);
    }
    public void TUTORIAL_SpawnPartsOfType(int type)
    {

        // Types other than 1, 2 and 5 show 3 slots.
        int slotCount = 3;
        switch (type)
        {
            case 1: slotCount = 4; break;
            case 2: slotCount = 3; break;
            case 5: slotCount = 6; break;
        }


        // An empty pool is filled with one slot per available type-5 item, and each one is counted
        // as enabled.
        if (SpawnedSlots.Count == 0)
        {
            for (int i = 0; i < AllItems.instance.AvailableItems[5].Count; i++)
            {
                GameObject go = Instantiate(itemSlot, new Vector3(0, 0, 0), Quaternion.identity, placeToSpawn.transform);
                SpawnedSlots.Add(go);
                enabledSlotCount++;
            }
        }
        else if (enabledSlotCount < slotCount)
        {
            for (int i = enabledSlotCount; i < slotCount; i++)
            {
                SpawnedSlots[i].SetActive(true);
                enabledSlotCount++;
            }
        }

        // Types 1, 2 and 5 take fixed entries from allItems. For any other type, the first slots
        // keep their current items and are only refreshed.
        for (int i = 0; i < slotCount; i++)
        {
            switch (type)
            {
                case 1:
                    slotCount = 4;
                    if (i == 0)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][8];
                    }
                    else if (i == 1)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][0];
                    }
                    else if (i == 2)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][4];
                    }
                    else if (i == 3)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][3];
                    }
                    break;
                case 2:
                    slotCount = 3;
                    if (i == 0)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][1];
                    }
                    else if (i == 1)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][26];
                    }
                    else if (i == 2)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][30];
                    }
                    break;

                case 5:
                    slotCount = 6;
                    if (i == 0)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][0];
                    }
                    else if (i == 1)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][3];
                    }
                    else if (i == 2)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][125];
                    }
                    else if (i == 3)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][267];
                    }
                    else if (i == 4)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][276];
                    }
                    else if (i == 5)
                    {
                        SpawnedSlots[i].GetComponent<ShopItemFrame>().item = AllItems.instance.allItems[type][324];
                    }
                    break;
            }
            SpawnedSlots[i].GetComponent<ShopItemFrame>().Refresh();
        }
        // Hides pooled slots beyond slotCount; the pool holds 50 slots, or one per available type 5 item
        // when it was made here.
        if (SpawnedSlots.Count > slotCount)
        {
            // enabledSlotCount ends equal to slotCount: the total minus one for each slot hidden.
            enabledSlotCount = SpawnedSlots.Count;
            for (int i = slotCount; i < SpawnedSlots.Count; i++)
            {
                SpawnedSlots[i].SetActive(false);
                enabledSlotCount--;
            }
        }
    }
}
