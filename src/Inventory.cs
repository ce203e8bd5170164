using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves parts between the inventory (AllItems.ItemsInInventory) and the three PCs
/// (AllItems.ItemsInSlots), and keeps the inventory buttons, the slot buttons and the room view in
/// step with them. ItemButtons[type][i] is the button of ItemsInInventory[type][i].
/// </summary>
public class Inventory : MonoBehaviour
{
    public int selectedPC = -1;
    public int selectedSlot;

    public GameObject ItemButtonPrefab;
    public Transform ItemButtonsContent;

    public PCRestrictions[] PCRestr;
    public RepresentPC PCRepr;
    public InventoryRestrictions InvRestr;
    public BitcoinManager BitcoinScript;
    public TutorialManager tutorial;

    public GameObject[][] PCSlots;
    public List<List<GameObject>> ItemButtons = new List<List<GameObject>>();

    /// <summary>
    /// PCSlots[pc][slot] are the slot buttons that PCRestr[pc] checks.
    /// </summary>
    void Awake()
    {
        PCSlots = new GameObject[PCRestr.Length][];
        for (int pc = 0; pc < PCRestr.Length; pc++)
        {
            PCSlots[pc] = new GameObject[PCRestr[pc].SlotsInfo.Length];
            for (int i = 0; i < PCSlots[pc].Length; i++)
            {
                PCSlots[pc][i] = PCRestr[pc].SlotsInfo[i].gameObject;
            }
        }
    }

    void Start()
    {
        for (int type = 0; type < AllItems.instance.ItemsInInventory.Count; type++)
        {
            ItemButtons.Add(new List<GameObject>());
            for (int i = 0; i < AllItems.instance.ItemsInInventory[type].Count; i++)
            {
                SpawnOneItem(type, i);
            }
        }
        for (int pc = 0; pc < PCSlots.Length; pc++)
        {
            SyncPC(pc);
            PCRepr.BuildPC(pc);
        }
    }

    public void SpawnOneItem(int type, int index)
    {
        GameObject button = Instantiate(ItemButtonPrefab, ItemButtonsContent);
        ItemFrame frame = button.transform.GetChild(1).GetComponent<ItemFrame>();
        frame.item = AllItems.instance.ItemsInInventory[type][index];
        frame.Recheck();
        ItemButtons[type].Insert(index, button);
        button.GetComponent<ItemBox>().Recheck();
    }

    /// <summary>
    /// The type dropdown's handler: entry 0 shows every item button, entry type + 1 only that type's.
    /// </summary>
    public void ShowItemType(int entry)
    {
        for (int type = 0; type < ItemButtons.Count; type++)
        {
            foreach (GameObject button in ItemButtons[type])
            {
                button.SetActive(entry == 0 || entry == type + 1);
            }
        }
    }

    /// <summary>
    /// Puts the part of an inventory button into the empty slot selectedSlot of selectedPC.
    /// </summary>
    public void InsertPartToSlot(GameObject itemButton)
    {
        Item item = itemButton.transform.GetChild(1).GetComponent<ItemFrame>().item;
        AllItems.instance.ItemsInSlots[selectedPC][selectedSlot] = item;
        AllItems.instance.ItemsInInventory[item.type].Remove(item);
        ItemButtons[item.type].Remove(itemButton);
        Destroy(itemButton);
        PCRepr.AddedPartToPC(item, selectedSlot, selectedPC);
        PCChanged(selectedPC);
        // On the next frame: a finished tutorial step may close the PC, which the insert handler
        // that called this still refreshes.
        StartCoroutine(PartInserted(item.type));
    }

    IEnumerator PartInserted(int type)
    {
        yield return null;
        tutorial.TUT_PartInserted(type);
    }

    public void ReplacePartInSlot(GameObject itemButton)
    {
        ReturnPartToInventory(selectedPC, selectedSlot);
        InsertPartToSlot(itemButton);
    }

    public void RemovePartFromSlot(GameObject pcSlot)
    {
        ReturnPartToInventory(selectedPC, pcSlot.GetComponent<SlotInfo>().SlotIndex);
        PCChanged(selectedPC);
    }

    /// <summary>
    /// Redraws the slot buttons of a PC from AllItems.ItemsInSlots, rechecks its restrictions and
    /// sums its power draw (every part but the PSU) and its budget (what its parts were bought for).
    /// </summary>
    public void SyncPC(int pc)
    {
        int power = 0;
        double budget = 0;
        for (int i = 0; i < PCSlots[pc].Length; i++)
        {
            ItemFrame frame = PCSlots[pc][i].transform.GetChild(0).GetComponent<ItemFrame>();
            frame.item = AllItems.instance.PartInSlotNotNull(pc, i) ? AllItems.instance.ItemsInSlots[pc][i] : null;
            if (frame.item != null)
            {
                budget += frame.item.boughtPrice;
                if (i != 4)
                {
                    power += frame.item.power;
                }
            }
            if (frame.item == null && i == 6)
            {
                for (int c = 0; c < 2; c++)
                {
                    frame.transform.GetChild(c).GetComponent<Image>().sprite = null;
                    frame.transform.GetChild(c).GetComponent<DeactivateSelf>().Recheck();
                }
            }
            // Child 2 with an Image is the enhanced marker that ItemFrame only sets for a part.
            if (frame.item == null && PCSlots[pc][i].transform.childCount > 2 && PCSlots[pc][i].transform.GetChild(2).GetComponent<Image>() != null)
            {
                PCSlots[pc][i].transform.GetChild(2).gameObject.SetActive(false);
            }
            frame.Recheck();
            frame.GetComponent<DeactivateSelf>().Recheck();
        }
        AllItems.instance.otherData.buildPower[pc] = power;
        AllItems.instance.otherData.buildBudget[pc] = (int)budget;
        PCRestr[pc].Recheck();
    }

    /// <summary>
    /// Runs after AllItems.ResetProgress: the slot frames still hold the old parts, so the room
    /// view can take them out before everything is redrawn empty.
    /// </summary>
    public void ResetProgress()
    {
        foreach (List<GameObject> row in ItemButtons)
        {
            foreach (GameObject button in row)
            {
                Destroy(button);
            }
            row.Clear();
        }
        for (int pc = 0; pc < PCSlots.Length; pc++)
        {
            for (int i = 0; i < PCSlots[pc].Length; i++)
            {
                Item item = PCSlots[pc][i].transform.GetChild(0).GetComponent<ItemFrame>().item;
                if (item != null)
                {
                    PCRepr.RemovedPartFromPC(item, i, pc);
                }
            }
            SyncPC(pc);
        }
    }

    /// <summary>
    /// The slot is emptied in AllItems before the room view is told, because RepresentPC reads it.
    /// </summary>
    void ReturnPartToInventory(int pc, int slot)
    {
        Item item = AllItems.instance.ItemsInSlots[pc][slot];
        AllItems.instance.ItemsInSlots[pc][slot] = null;
        PCRepr.RemovedPartFromPC(item, slot, pc);
        AllItems.instance.ItemsInInventory[item.type].Add(item);
        SpawnOneItem(item.type, AllItems.instance.ItemsInInventory[item.type].Count - 1);
    }

    void PCChanged(int pc)
    {
        SyncPC(pc);
        InvRestr.Recheck(pc);
        BitcoinScript.RecheckPC(pc);
        AllItems.instance.SaveItemSlots();
        AllItems.instance.SaveItemInventory();
        AllItems.instance.SaveOtherData();
    }
}
