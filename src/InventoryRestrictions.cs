/*
 * Marks which inventory parts may go into the selected PC by setting each Item's insertable flag,
 * then asks every inventory button to redraw. Recheck first reads the parts installed in slots 18,
 * 0 and 2 of that PC into four string fields. It then walks AllItems.instance.ItemsInInventory one
 * category at a time: a base value comes from the matching slot's interactable flag in
 * PCrestrScript, and the GPU, RAM, CPU and bridge categories are then filtered against the
 * installed parts. ConvertGPUArchitectureToBrand supplies the brand strings used to compare GPUs
 * and bridges. The rows of ItemsInInventory must line up with InventoryScript.ItemButtons.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryRestrictions : MonoBehaviour {

    public Inventory InventoryScript;

    public PCRestrictions[] PCrestrScript;

    List<GameObject> ItemButtons;

    /// <summary>
    /// These filter values come from the last Recheck that had a PC selected. string.Empty means
    /// the source slot is empty, so that category is not filtered. With selectedPC -1 they keep
    /// their old values.
    /// </summary>
    string InsertableGPUBrand = string.Empty, InsertableBridgeBrand = string.Empty, InsertableMOBOSlot = string.Empty, InsertableMOBODDRSlot = string.Empty;

	/// <summary>
	/// A selectedPC of -1 means no PC is selected: the insertable flags are left as they are and
	/// only the buttons are redrawn.
	/// </summary>
	public void Recheck (int selectedPC) {
		
        if (selectedPC != -1)
        {
            if (AllItems.instance.PartInSlotNotNull(selectedPC, 18))
            {
                // The part in slot 18 must be a BRIDGE or the cast throws; its Support string
                // becomes the brand that GPUs are filtered by.
                InsertableGPUBrand = ((BRIDGE)AllItems.instance.ItemsInSlots[selectedPC][18]).Support;
            }
            else
            {
                InsertableGPUBrand = string.Empty;
            }
            if (AllItems.instance.PartInSlotNotNull(selectedPC, 0))
            {
                // The installed GPU's architecture is turned into a brand for filtering bridges;
                // an unlisted architecture yields string.Empty, which turns the bridge filter off.
                InsertableBridgeBrand = ConvertGPUArchitectureToBrand(((GPU)AllItems.instance.ItemsInSlots[selectedPC][0]).Architecture);
            }
            else
            {
                InsertableBridgeBrand = string.Empty;
            }
            if (AllItems.instance.PartInSlotNotNull(selectedPC, 2))
            {
                InsertableMOBOSlot = ((MOBO)AllItems.instance.ItemsInSlots[selectedPC][2]).CPUSocket;
                InsertableMOBODDRSlot = ((MOBO)AllItems.instance.ItemsInSlots[selectedPC][2]).DIMMType;
            }
            else
            {
                InsertableMOBOSlot = string.Empty;
                InsertableMOBODDRSlot = string.Empty;
            }
            for (int y = 0; y < AllItems.instance.ItemsInInventory.Count; y++)
            {
                bool appropriateSlot = false;
                // Maps inventory category y to a slot of the selected PC: categories 0 to 6 use
                // the same slot number, and 7 to 12 use slots 12, 18, 19, 20, 21 and 24. Any
                // category outside 0 to 12 keeps false, so its items are never insertable.
                switch (y)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[y].interactable;
                        break;
                    case 7:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[12].interactable;
                        break;
                    case 8:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[18].interactable;
                        break;
                    case 9:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[19].interactable;
                        break;
                    case 10:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[20].interactable;
                        break;
                    case 11:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[21].interactable;
                        break;
                    case 12:
                        appropriateSlot = PCrestrScript[selectedPC].SlotsInfo[24].interactable;
                        break;
                }
                
                // When a filter below is active, it assigns appropriateSlot for every item in its
                // row and replaces the slot-based value from the switch.
                for (int x = 0; x < AllItems.instance.ItemsInInventory[y].Count; x++)
                {
                    // Category 0 holds GPUs and each entry must be a GPU for the cast: with a
                    // bridge installed, only GPUs whose architecture maps to the bridge's Support
                    // string are insertable.
                    if (y == 0 && InsertableGPUBrand != string.Empty)
                    {
                        if (ConvertGPUArchitectureToBrand(((GPU)AllItems.instance.ItemsInInventory[0][x]).Architecture) != InsertableGPUBrand)
                        {
                            appropriateSlot = false;
                        }
                        else
                        {
                            appropriateSlot = true;
                        }
                    }
                    // Category 8 holds bridges: with a GPU installed, a bridge fits only if its
                    // Support equals that GPU's brand.
                    if (y == 8 && InsertableBridgeBrand != string.Empty)
                    {
                        if (((BRIDGE)AllItems.instance.ItemsInInventory[8][x]).Support != InsertableBridgeBrand)
                        {
                            appropriateSlot = false;
                        }
                        else
                        {
                            appropriateSlot = true;
                        }
                    }
                    // Category 5 holds CPUs: besides an exact socket match, four listed pairs are
                    // accepted. Example: an AM2+ board with an AM3 CPU passes the second test,
                    // while an AM3 board with an AM2+ CPU matches no test and is rejected.
                    if (y == 5 && InsertableMOBOSlot != string.Empty)
                    {
                        if (((CPU)AllItems.instance.ItemsInInventory[5][x]).Socket == InsertableMOBOSlot ||
                           (((CPU)AllItems.instance.ItemsInInventory[5][x]).Socket == "AM3" && InsertableMOBOSlot == "AM2+") ||
                           (((CPU)AllItems.instance.ItemsInInventory[5][x]).Socket == "AM2+" && InsertableMOBOSlot == "AM2") ||
                           (((CPU)AllItems.instance.ItemsInInventory[5][x]).Socket == "AM2" && InsertableMOBOSlot == "AM2+") ||
                           (((CPU)AllItems.instance.ItemsInInventory[5][x]).Socket == "AM3+" && InsertableMOBOSlot == "AM3")
                           )
                        {
                            appropriateSlot = true;
                        }
                        else
                        {
                            appropriateSlot = false;
                        }
                    }
                    // Category 1 holds RAM, whose Type must equal the motherboard's DIMMType
                    // exactly.
                    if (y == 1 && InsertableMOBODDRSlot != string.Empty)
                    {
                        if (((RAM)AllItems.instance.ItemsInInventory[1][x]).Type != InsertableMOBODDRSlot)
                        {
                            appropriateSlot = false;
                        }
                        else
                        {
                            appropriateSlot = true;
                        }
                    }

                    // Writes onto the Item shown by the ItemFrame on child 1 of the button;
                    // ItemButtons[y] needs at least as many entries as ItemsInInventory[y], or
                    // this index throws.
                    InventoryScript.ItemButtons[y][x].transform.GetChild(1).GetComponent<ItemFrame>().item.insertable = appropriateSlot;
                }
            }
        }

        // Runs even with no PC selected, so every ItemBox refreshes from the current insertable
        // flags.
        for (int y = 0; y < InventoryScript.ItemButtons.Count; y++)
        {
            for (int x = 0; x < InventoryScript.ItemButtons[y].Count; x++)
            {
                InventoryScript.ItemButtons[y][x].GetComponent<ItemBox>().Recheck();
            }
        }

    }

    /// <summary>
    /// Maps an architecture name to one of two brand strings by exact, case-sensitive match; any
    /// other name, or null, returns string.Empty. Example: "Kepler" gives "RVIDIA" and "GCN2ndGen"
    /// gives "RMD".
    /// </summary>
    public string ConvertGPUArchitectureToBrand(string architecture)
    {
        string rtrv = string.Empty;
        switch (architecture)
        {
            case "TeraScale1":
                rtrv = "RMD";
                break;
            case "Tesla":
                rtrv = "RVIDIA";
                break;
            case "TeslaV2":
                rtrv = "RVIDIA";
                break;
            case "TeraScale2":
                rtrv = "RMD";
                break;
            case "Fermi":
                rtrv = "RVIDIA";
                break;
            case "TeraScale3":
                rtrv = "RMD";
                break;
            case "GCN1stGen":
                rtrv = "RMD";
                break;
            case "GCN2ndGen":
                rtrv = "RMD";
                break;
            case "Kepler":
                rtrv = "RVIDIA";
                break;
            case "GCN3rdGen":
                rtrv = "RMD";
                break;
            case "GCN4thGen":
                rtrv = "RMD";
                break;
            case "Maxwell":
                rtrv = "RVIDIA";
                break;
            case "Pascal":
                rtrv = "RVIDIA";
                break;
            case "GCN5thGen":
                rtrv = "RMD";
                break;
            case "Volta":
                rtrv = "RVIDIA";
                break;
            case "Turing":
                rtrv = "RVIDIA";
                break;
        }
        return rtrv;
    }

    /// <summary>
    /// Compares sockets by exact string only, without the cross-socket pairs that Recheck accepts;
    /// an AM3 CPU on an AM2+ board returns false here.
    /// </summary>
    bool CheckIfCPUInsertable(CPU cpu, MOBO mobo)
    {
        bool rtrv = false;

        if(cpu.Socket == mobo.CPUSocket)
        {
            rtrv = true;
        }

        return rtrv;
    }

}
