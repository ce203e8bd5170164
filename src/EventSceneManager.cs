/*
 * Lists upcoming releases of one item type in a reusable pool of slots. DisplayItems clears the
 * list and every slot, keeps visible items released after today and at most howFarToDisplay days
 * ahead, sorts them by date, then fills slots in order, instantiating the prefab under
 * Parent_ItemSlots when the pool is short. Slots past the end of the list keep a null item, so
 * RefreshAllItemSlots hides them; slots are never destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class EventSceneManager : MonoBehaviour
{
    public GameObject Prefab_ItemSlot;
    public Transform Parent_ItemSlots;

    public List<Events_ItemSlot> List_ItemSlots;
    public int howFarToDisplay;

    public List<Item> List_DisplayableItems;

    public void DisplayItems(int itemType)
    {
        ClearAllItemSlots();


        int compressedItemDate = 0;
        // Day count of the calendar, used only for comparing dates and measuring distance between
        // them.
        int today = (new System.DateTime(AllItems.instance.otherData.year, AllItems.instance.otherData.month, AllItems.instance.otherData.day) - System.DateTime.MinValue).Days;

        Item item;
        for (int Indx = 0; Indx < AllItems.instance.allItems[itemType].Length; Indx++)
        {
            item = AllItems.instance.allItems[itemType][Indx];

            if (item.Invisible == false)
            {
                // Same day count of the packed YYYYMMDD date, so 20240301 is one day after 20240229.
                compressedItemDate = (new System.DateTime(item.releaseDate / 10000, item.releaseDate / 100 % 100, item.releaseDate % 100) - System.DateTime.MinValue).Days;
                // Only items strictly in the future and no more than howFarToDisplay days ahead are
                // listed; today's releases are left out.
                if (compressedItemDate > today)
                {
                    // With howFarToDisplay at 30, an item 30 days out is listed and one 31 days
                    // out is not; 0 or a negative value lists nothing.
                    if (compressedItemDate - today <= howFarToDisplay)
                    {
                        List_DisplayableItems.Add(item);
                    }
                }
            }
        }

        SortItemsByDate();


        for (int Indx = 0; Indx < List_DisplayableItems.Count; Indx++)
        {
            if (List_ItemSlots.Count <= Indx)
            {
                // The pool only grows: a slot is added just when the index reaches its current
                // size.
                List_ItemSlots.Add(Instantiate(Prefab_ItemSlot, Parent_ItemSlots).GetComponent<Events_ItemSlot>());
            }

            List_ItemSlots[Indx].item = List_DisplayableItems[Indx];
        }

        RefreshAllItemSlots();
    }


    public void ClearAllItemSlots()
    {
        List_DisplayableItems.Clear();

        for (int Indx = 0; Indx < List_ItemSlots.Count; Indx++)
        {
            List_ItemSlots[Indx].item = null;
        }
    }


    public void SortItemsByDate()
    {
        Item temp;
        // Exchange sort in place, O(n²): each outer pass leaves the earliest remaining date at
        // index1. Packed YYYYMMDD values compare in calendar order, so a plain integer comparison
        // is enough.
        for (int index1 = 0; index1 < List_DisplayableItems.Count - 1; index1++)
        {
            for (int index2 = index1 + 1; index2 < List_DisplayableItems.Count; index2++)
            {
                if (List_DisplayableItems[index1].releaseDate > List_DisplayableItems[index2].releaseDate)
                {
                    temp = List_DisplayableItems[index1];
                    List_DisplayableItems[index1] = List_DisplayableItems[index2];
                    List_DisplayableItems[index2] = temp;
                }
            }
        }
    }


    public void RefreshAllItemSlots()
    {
        for (int Indx = 0; Indx < List_ItemSlots.Count; Indx++)
        {
            List_ItemSlots[Indx].RefreshSlot();
        }
    }

}
