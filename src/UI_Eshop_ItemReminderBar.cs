/*
 * Shows a short summary bar for each cart item whose type has configured info fields, reusing
 * pre-made ItemReminderSlot objects. RefreshBars disables every slot and then fills them in order
 * through DisplayBar. DisplayBar joins the item's spec values, each followed by its suffix from
 * showItemInfoAddition, with "; " between them. Items whose type is outside ItemTypeInfoList or
 * has no fields get no bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Eshop_ItemReminderBar : MonoBehaviour
{
    public RectTransform Content;
    public GameObject Prefab_Slot;

    [Serializable]
    public class ItemTypeInfo
    {
        public string name;
        public FilterType[] showItemInfo;
        public string[] showItemInfoAddition;
        public Sprite icon;
    }

    public ItemTypeInfo[] ItemTypeInfoList;
    public int maxCountOfBars = 10;
    public List<ItemReminderSlot> SlotList = new List<ItemReminderSlot>();

    // ------------------------
    public void DisplayBar(int slotIndex, AllItems.ItemInfo_Generalised itemInfo, ItemTypeInfo itemTypeInfo)
    {
        // Bars beyond the number of slots are ignored.
        if (slotIndex < SlotList.Count)
        {
            ItemReminderSlot SLT = SlotList[slotIndex];

            if (itemTypeInfo.showItemInfo.Length > 0)
            {
                AllItems.PassableFilterInfo info;
                string toDisplay = string.Empty;
                SLT.text.text = string.Empty;
                for (int k = 0; k < itemTypeInfo.showItemInfo.Length; k++)
                {
                    // Two fields with values 650 and AM4 and suffixes " W" and "" produce "650 W;
                    // AM4".
                    if (k > 0) { SLT.text.text += "; "; }
                    info = AllItems.instance.GetItemSpec(itemTypeInfo.showItemInfo[k], AllItems.instance.ReturnItem(itemInfo.type, itemInfo.index));

                    switch (info.infoType)
                    {
                        case AllItems.PassableFilterInfo.InfoType._float:
                            toDisplay = ((AllItems.passFloat)info).value.ToString();
                            break;
                        case AllItems.PassableFilterInfo.InfoType._int:
                            toDisplay = ((AllItems.passInt)info).value.ToString();
                            break;
                        case AllItems.PassableFilterInfo.InfoType._string:
                            toDisplay = ((AllItems.passString)info).value;
                            break;
                    }


                    SLT.text.text += toDisplay;
                    // showItemInfoAddition needs at least as many entries as showItemInfo.
                    SLT.text.text += itemTypeInfo.showItemInfoAddition[k];
                }
            }

            if (itemTypeInfo.icon != null)
            {
                SLT.image.sprite = itemTypeInfo.icon;
            }

            SLT.Enable();
        }
    }
    public void RefreshBars(List<AllItems.ItemInfo_Generalised> ItemsInCart_Gen)
    {
        foreach (var SLT in SlotList)
        {
            SLT.Disable();
        }

        // Starts at -1 so the first shown item gets slot 0. Skipped items do not use up a slot.
        int slotIndex = -1;
        for (int i = 0; i < ItemsInCart_Gen.Count; i++)
        {
            if (ItemsInCart_Gen[i].type < ItemTypeInfoList.Length)
            {
                if (ItemTypeInfoList[ItemsInCart_Gen[i].type].showItemInfo.Length > 0)
                {
                    slotIndex++;
                    DisplayBar(slotIndex, ItemsInCart_Gen[i], ItemTypeInfoList[ItemsInCart_Gen[i].type]);
                }
            }
        }
    }
}
