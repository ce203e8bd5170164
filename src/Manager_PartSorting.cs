/*
 * Sorts and filters lists of shop item indexes, reading each item's data through
 * AllItems.instance.ReturnItem with the stored selectedItemType. Filtering runs in two stages that
 * share the public fields: FilterByToggles drops items that fail any toggle category, then
 * FilterByInputFields narrows the same list with typed string, int and float criteria.
 * FilterByToggles points itemList_Indexes and itemListFiltered_Indexes at the caller's list
 * object, so removals change that list directly. Every filter decision comes down to
 * CheckIfItemHasThisSpec, which compares a filter value with the spec returned by
 * AllItems.GetItemSpec.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Manager_PartSorting : MonoBehaviour
{
    /// <summary>
    /// Item type used by SortBy_CurrentPrice and all filtering lookups; it must be set before those
    /// run, because index lists alone do not say which type they belong to.
    /// </summary>
    public int selectedItemType;

    public List<int> itemList_Indexes = new List<int> { };
    public List<int> itemListFiltered_Indexes = new List<int> { };
    public Dictionary<FilterType, AllItems.PassableFilterInfo> allInputFieldFilters = new Dictionary<FilterType, AllItems.PassableFilterInfo>();
    /// <summary>
    /// Maps each toggle category to its accepted values. It has no initializer, so
    /// HasAllFilterSpecs needs FilterByToggles to have assigned it first.
    /// </summary>
    public Dictionary<FilterType, List<string>> allToggleFilters;


    // ----------------------------------
    #region SortFunctions:
    public List<AllItems.ItemInfo_Generalised> SortBy_ShippingTime(List<AllItems.ItemInfo_Generalised> ItemList)
    {
        // Sorts in place by ascending shipmentTime, using each entry's own type. itemB tracks the
        // smallest time seen for slot i, and any later smaller item is swapped in. For times
        // [5,3,1]: at i=0 the list goes to [3,5,1] and then [1,5,3], and at i=1 it becomes
        // [1,3,5]. Equal times are not swapped, and the same list object is returned.
        Item itemA, itemB;
        AllItems.ItemInfo_Generalised tempIndex;
        for (int i = 0; i < ItemList.Count - 1; i++)
        {
            itemB = AllItems.instance.ReturnItem(ItemList[i].type, ItemList[i].index);
            for (int j = i; j < ItemList.Count; j++)
            {
                itemA = AllItems.instance.ReturnItem(ItemList[j].type, ItemList[j].index);

                if (itemB.shipmentTime > itemA.shipmentTime)
                {
                    tempIndex = ItemList[i];
                    ItemList[i] = ItemList[j];
                    ItemList[j] = tempIndex;
                    itemB = itemA;
                }
            }
        }
        return ItemList;
    }
    /// <summary>
    /// Sorts the indexes in place by ascending currentPrice. Both prices are read again on every
    /// inner step because slot i can change after a swap. For prices [30,10,20]: at i=0 the list
    /// becomes [10,30,20], and at i=1 it becomes [10,20,30].
    /// </summary>
    public List<int> SortBy_CurrentPrice(List<int> IndexList)
    {
        double priceA, priceB;
        int tempIndex;
        for (int i = 0; i < IndexList.Count - 1; i++)
        {
            for (int j = i + 1; j < IndexList.Count; j++)
            {
                priceB = AllItems.instance.ReturnItem(selectedItemType, IndexList[j]).currentPrice;
                priceA = AllItems.instance.ReturnItem(selectedItemType, IndexList[i]).currentPrice;

                // The comparison is made in float, so prices that differ only beyond float
                // precision count as equal and stay in their order.
                if ((float)priceA > (float)priceB)
                {
                    tempIndex = IndexList[i];
                    IndexList[i] = IndexList[j];
                    IndexList[j] = tempIndex;
                }
            }
        }
        return IndexList;
    }
    #endregion
    // ----------------------------------
    #region Get Indexes functions:
    public List<int> GetItemIndexes_NewItems(List<Item> itemList)
    {
        // Collects item.index for each item flagged isItNew and keeps the input order. An empty
        // input gives an empty list.
        List<int> newItemIndexes = new List<int>();
        foreach (var item in itemList)
        {
            if (item.isItNew) { newItemIndexes.Add(item.index); }
        }
        return newItemIndexes;
    }
    #endregion
    // ----------------------------------
    #region Filter Functions:
    public void FilterByAllFilters(
    List<int> _itemList,
    Dictionary<FilterType, List<string>> _allToggleFilters,
    Dictionary<FilterType, AllItems.PassableFilterInfo> _allInputFieldFilters
    )
    {
        // Toggles run first and input fields then narrow the same list. FilterType.not_specified
        // is passed as the category to skip, so all toggle categories keyed by other types are
        // checked.
        FilterByToggles(_itemList, _allToggleFilters, FilterType.not_specified);
        FilterByInputFields(_itemList, _allInputFieldFilters);
    }
    /// <summary>
    /// Removes from the caller's list every item that fails HasAllFilterSpecs, skipping the
    /// DontFilterBy category during the check.
    /// </summary>
    public void FilterByToggles(List<int> _itemList, Dictionary<FilterType, List<string>> _allToggleFilters, FilterType DontFilterBy)
    {
        Debug.Log("public void FilterByToggles" + DontFilterBy.ToString());

        // After these three assignments, both index fields and the argument are one list object,
        // so removing from itemListFiltered_Indexes also shortens itemList_Indexes.
        itemList_Indexes = _itemList;
        // This field must be assigned before the loop, because HasAllFilterSpecs reads
        // allToggleFilters for every item.
        allToggleFilters = _allToggleFilters;
        itemListFiltered_Indexes = itemList_Indexes;

        AllItems.passString tmp_passString = new AllItems.passString();
        List<string> templist;

        // The loop walks backward because it removes from the same list it indexes.
        for (int i = itemList_Indexes.Count - 1; i >= 0; i--)
        {
            Item item = AllItems.instance.ReturnItem(selectedItemType, itemList_Indexes[i]);

            if (!HasAllFilterSpecs(CompareType.isEqual, item, DontFilterBy))
            {
                itemListFiltered_Indexes.Remove(item.index);
            }
        }

        foreach (var fieldInfo in allToggleFilters)
        {

            if (fieldInfo.Key.ToString() != DontFilterBy.ToString())
            {
                templist = fieldInfo.Value;
                for (int j = 0; j < templist.Count; j++)
                {
                    tmp_passString.value = templist[j];
                }

            }
        }
        return;
    }
    /// <summary>
    /// Applies AND across categories and OR within a category. A category that is skipped, or that
    /// has an empty value list, counts as matched. Otherwise it matches if any of its values passes
    /// CheckIfItemHasThisSpec. Example: for {brand:["A","B"], socket:[]} and an item of brand B,
    /// slot 0 turns true on "B" and slot 1 is true, so the method returns true. With no categories
    /// it returns true.
    /// </summary>
    public bool HasAllFilterSpecs(CompareType compareType, Item item, FilterType DontFilterBy)
    {

        AllItems.passString tmp_passString = new AllItems.passString();

        List<string> templist;
        bool[] allSpecsMatch = new bool[allToggleFilters.Count];
        int index = 0;

        allSpecsMatch = new bool[allToggleFilters.Count];

        foreach (KeyValuePair<FilterType, List<string>> fieldInfo in allToggleFilters)
        {
            if (fieldInfo.Key != DontFilterBy)
            {
                templist = fieldInfo.Value;
                if (templist.Count == 0)
                {
                    allSpecsMatch[index] = true;
                }
                else
                {
                    for (int j = 0; j < templist.Count; j++)
                    {
                        tmp_passString.value = templist[j];
                        // The method checks values only until one matches. On the next pass the
                        // slot reads true and the else branch ends the loop by moving j to the
                        // end.
                        if (allSpecsMatch[index] == false)
                        {
                            allSpecsMatch[index] = CheckIfItemHasThisSpec(fieldInfo.Key, compareType, item, tmp_passString);
                        }

                        else
                        {
                            // we have found a match!
                            j = templist.Count;
                        }
                    }

                }
            }
            else
            {
                allSpecsMatch[index] = true;
            }
            // index advances for every category, skipped ones included, so each category keeps its
            // own slot in allSpecsMatch.
            index++;
        }

        // One unmatched category is enough to reject the item.
        bool allMatch = true;
        foreach (var specMatch in allSpecsMatch)
        {
            if (specMatch == false)
            {
                allMatch = false;
                break;
            }
        }
        return allMatch;
    }
    /// <summary>
    /// Applies each input-field filter as a removal from itemListFiltered_Indexes, so all entries
    /// combine as AND.
    /// </summary>
    public void FilterByInputFields(List<int> _itemList, Dictionary<FilterType, AllItems.PassableFilterInfo> _allInputFieldFilters)
    {
        itemList_Indexes = _itemList;
        allInputFieldFilters = _allInputFieldFilters;
        // When the filtered list is empty, it is pointed at itemList_Indexes, so the FilterBy
        // calls below remove from that list.
        if (itemListFiltered_Indexes.Count == 0)
        {
            itemListFiltered_Indexes = itemList_Indexes;
        }

        AllItems.passString tmp_passString = new AllItems.passString();
        AllItems.passInt tmp_passInt = new AllItems.passInt();
        AllItems.passFloat tmp_passFloat = new AllItems.passFloat();


        // Dispatches on infoType, and the casts rely on it matching the runtime class. String
        // filters are always tested for equality, while int and float filters use the compareType
        // they carry.
        foreach (var fieldInfo in allInputFieldFilters)
        {
            switch (fieldInfo.Value.infoType)
            {
                case AllItems.PassableFilterInfo.InfoType._string:
                    tmp_passString = (AllItems.passString)fieldInfo.Value;
                    FilterBy(fieldInfo.Key, CompareType.isEqual, tmp_passString, false);
                    break;
                case AllItems.PassableFilterInfo.InfoType._int:
                    tmp_passInt = (AllItems.passInt)fieldInfo.Value;
                    FilterBy(fieldInfo.Key, tmp_passInt.compareType, tmp_passInt, false);
                    break;
                case AllItems.PassableFilterInfo.InfoType._float:
                    tmp_passFloat = (AllItems.passFloat)fieldInfo.Value;
                    FilterBy(fieldInfo.Key, tmp_passFloat.compareType, tmp_passFloat, false);
                    break;

            }
        }


    }

    /// <summary>
    /// Walks itemList_Indexes backward, since that list may be the same object as the one being
    /// edited. With AddToList, the index of each matching item is appended even if it is already
    /// present. Otherwise, the first occurrence of each failing item's index is removed.
    /// </summary>
    public void FilterBy(FilterType filterBy, CompareType compareType, AllItems.PassableFilterInfo compareWithThisInfo, bool AddToList)
    {
        for (int i = itemList_Indexes.Count - 1; i >= 0; i--)
        {
            Item loadedItem = AllItems.instance.ReturnItem(selectedItemType, itemList_Indexes[i]);

            if (AddToList)
            {
                if (CheckIfItemHasThisSpec(filterBy, compareType, loadedItem, compareWithThisInfo))
                {
                    Debug.Log("AddItem: " + loadedItem.name);
                    itemListFiltered_Indexes.Add(loadedItem.index);
                }
            }
            else
            {

                if (!CheckIfItemHasThisSpec(filterBy, compareType, loadedItem, compareWithThisInfo))
                {
                    itemListFiltered_Indexes.Remove(loadedItem.index);
                }

            }
        }
    }
    /// <summary>
    /// Returns false unless the item's spec for filterBy passes the comparison. An unknown
    /// compareType also leaves the result false.
    /// </summary>
    private bool CheckIfItemHasThisSpec(FilterType filterBy, CompareType compareType, Item item, AllItems.PassableFilterInfo compareWithThisInfo)
    {

        bool hasSpec = false;
        AllItems.PassableFilterInfo itemSpec = AllItems.instance.GetItemSpec(filterBy, item);
        // A type mismatch is logged and counts as a failed match, so FilterBy removes that item.
        if (compareWithThisInfo.infoType != itemSpec.infoType) { Debug.LogError("compareWithThisInfo.infoType != itemSpec.infoType"); return false; }
        switch (itemSpec.infoType)
        {
            case AllItems.PassableFilterInfo.InfoType._string:
                // A name filter matches when the lowercased item name contains the filter text, so
                // "Fast Drive" matches "drive". Every other string spec needs exact equality.
                if (filterBy == FilterType.item_name)
                {
                    if (((AllItems.passString)itemSpec).value.ToLower().Contains(((AllItems.passString)compareWithThisInfo).value))
                    {
                        hasSpec = true;
                    }
                }
                else if (((AllItems.passString)itemSpec).value == ((AllItems.passString)compareWithThisInfo).value)
                {
                    hasSpec = true;
                }
                break;

            case AllItems.PassableFilterInfo.InfoType._int:
                switch (compareType)
                {
                    case CompareType.isEqual:
                        if (((AllItems.passInt)itemSpec).value == ((AllItems.passInt)compareWithThisInfo).value)
                        {
                            hasSpec = true;
                        }
                        break;
                    // isMore and isLess are strict, so a value equal to the filter passes neither.
                    case CompareType.isMore:
                        if (((AllItems.passInt)itemSpec).value > ((AllItems.passInt)compareWithThisInfo).value)
                        {
                            hasSpec = true;
                        }
                        break;
                    case CompareType.isLess:
                        if (((AllItems.passInt)itemSpec).value < ((AllItems.passInt)compareWithThisInfo).value)
                        {
                            hasSpec = true;
                        }
                        break;
                }
                break;

            case AllItems.PassableFilterInfo.InfoType._float:
                // The airflow item value sits on a scale 100 times smaller than the filter value.
                // For item 0.45 and filter 45, isEqual compares 45 with 45 through
                // Mathf.Approximately. For filter 40, isMore compares 0.45 > 0.40, which is true.
                if (filterBy == FilterType.cpuCooler_airFlow
                || filterBy == FilterType.gpuCooler_airFlow
                || filterBy == FilterType.pcCaseCooler_airFlow
                || filterBy == FilterType.pcCase_airFlow)
                {
                    switch (compareType)
                    {
                        case CompareType.isEqual:
                            Debug.Log(((AllItems.passFloat)itemSpec).value * 100f + " = " + ((AllItems.passFloat)compareWithThisInfo).value);
                            if (Mathf.Approximately(((AllItems.passFloat)itemSpec).value * 100f, ((AllItems.passFloat)compareWithThisInfo).value))
                            {
                                hasSpec = true;
                            }
                            break;
                        case CompareType.isMore:
                            if (((AllItems.passFloat)itemSpec).value > ((AllItems.passFloat)compareWithThisInfo).value / 100f)
                            {
                                hasSpec = true;
                            }
                            break;
                        case CompareType.isLess:
                            if (((AllItems.passFloat)itemSpec).value < ((AllItems.passFloat)compareWithThisInfo).value / 100f)
                            {
                                hasSpec = true;
                            }
                            break;
                    }
                }
                else
                {
                    switch (compareType)
                    {
                        case CompareType.isEqual:
                            // Other floats are tested with plain ==, so equality needs an exactly
                            // identical value.
                            if (((AllItems.passFloat)itemSpec).value == ((AllItems.passFloat)compareWithThisInfo).value)
                            {
                                hasSpec = true;
                            }
                            break;
                        case CompareType.isMore:
                            if (((AllItems.passFloat)itemSpec).value > ((AllItems.passFloat)compareWithThisInfo).value)
                            {
                                hasSpec = true;
                            }
                            break;
                        case CompareType.isLess:
                            if (((AllItems.passFloat)itemSpec).value < ((AllItems.passFloat)compareWithThisInfo).value)
                            {
                                hasSpec = true;
                            }
                            break;
                    }
                }
                break;
        }

        return hasSpec;
    }
    #endregion
    // ----------------------------------
}
