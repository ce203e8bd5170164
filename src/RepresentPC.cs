/*
 * Draws up to three PC builds, PCID 0–2, with the same slot-number rules as the single-PC view,
 * but reads parts from AllItems.instance.ItemsInSlots[PCID] instead of a passed array. Awake
 * gathers the three per-PC object arrays into the jagged PCParts, and the socket, slot-group and
 * extension arrays are indexed by PCID too. BuildPC places every filled slot of one PC; RemovePC
 * clears the PC shown before and remembers the new one in benchPrevPC. RefreshGPUAndCooler
 * recomputes GPU sprites and water-block extensions from stored data, so it can rerun after any
 * add or remove.
 */
using UnityEngine;
using UnityEngine.UI;

public class RepresentPC : MonoBehaviour
{
    public Sprite EmptyCase;
    /// <summary>
    /// The object arrays for PC 0, 1 and 2, each slot-indexed like the item slots and combined into
    /// PCParts in Awake.
    /// </summary>
    public GameObject[] PCOneParts, PCTwoParts, PCThreeParts;
    /// <summary>
    /// Indexed as PCParts[PCID][slot]; empty until Awake runs, and AddedPartToPC replaces entry 5
    /// and the data-slot entries at run time.
    /// </summary>
    public GameObject[][] PCParts;

    /// <summary>
    /// The numbered arrays belong to PC 0, 1 and 2; each InsertedCPUs array holds [0] shown with
    /// the socket and [1] without, and each CaseDataSlots array one drive holder per case index
    /// minus one.
    /// </summary>
    public GameObject[] InsertedCPUs1, InsertedCPUs2, InsertedCPUs3, CaseDataSlots1, CaseDataSlots2, CaseDataSlots3;

    /// <summary>
    /// One object per PCID.
    /// </summary>
    public GameObject[] InsertedSocket, PCIESlotGroup, DIMMSlotGroup, CPUSlotGroup;
    public GameObject[] GPUCoolerExtGroup;
    public Sprite Sprites_EkBlock;

    private void Awake()
    {
        RefreshPCParts();
    }
    /// <summary>
    /// The PC whose display RemovePC clears next; it starts at 0.
    /// </summary>
    int benchPrevPC;
    public void BuildPC (int selectedPC)
    {
        for (int i = 0; i < 28; i++)
        {
            // AllItems decides which slots are empty, and parts are placed in slot order 0–27.
            if (AllItems.instance.PartInSlotNotNull(selectedPC, i))
            {
                AddedPartToPC(AllItems.instance.ItemsInSlots[selectedPC][i], i, selectedPC);
            }
        }
    }
    public void RemovePC(int selectedPC)
    {
        for (int i = 0; i < 28; i++)
        {
            // Parts are read from AllItems for benchPrevPC, so slots already emptied there are
            // skipped and their display stays as it was.
            if (AllItems.instance.PartInSlotNotNull(benchPrevPC, i))
            {
                // Removal clears benchPrevPC's own display; the selectedPC argument is only
                // stored for next time.
                RemovedPartFromPC(AllItems.instance.ItemsInSlots[benchPrevPC][i], i, benchPrevPC);
            }
        }
        benchPrevPC = selectedPC;
    }

    private void RefreshPCParts()
    {
        // The arrays are assigned by reference, so changes AddedPartToPC makes through PCParts
        // also show in PCOneParts, PCTwoParts and PCThreeParts.
        PCParts = new GameObject[3][];
        PCParts[0] = PCOneParts;
        PCParts[1] = PCTwoParts;
        PCParts[2] = PCThreeParts;
    }
    public void AddedPartToPC(Item Part, int slot, int PCID)
    {
        // PCID values outside 0–2 keep the CaseDataSlots1 default.
        GameObject[] CaseDataSlots = CaseDataSlots1;
        switch (PCID)
        {
            case 0:
                CaseDataSlots = CaseDataSlots1;
                break;
            case 1:
                CaseDataSlots = CaseDataSlots2;
                break;
            case 2:
                CaseDataSlots = CaseDataSlots3;
                break;
        }
        if (slot == 6) //Case
        {
            PCCASE pccase = (PCCASE)Part;
            PCParts[PCID][6].GetComponent<Image>().sprite = Part.sprite;
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_1.gameObject.GetComponent<Image>().sprite = pccase.spriteFront;
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_1.gameObject.GetComponent<DeactivateSelf>().Recheck();
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<Image>().sprite = pccase.spritePanel;
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<DeactivateSelf>().Recheck();
        }

        if (slot == 5) //cpu
        {
            // The CPU object is chosen by name prefix and PCID: [0] of that PC's InsertedCPUs
            // array with its socket shown, otherwise [1].
            if (Part.name.StartsWith("Kintel") || Part.name.StartsWith("kintel"))
            {
                InsertedSocket[PCID].SetActive(true);
                switch (PCID)
                {
                    case 0:
                        PCParts[PCID][5] = InsertedCPUs1[0];
                        break;
                    case 1:
                        PCParts[PCID][5] = InsertedCPUs2[0];
                        break;
                    case 2:
                        PCParts[PCID][5] = InsertedCPUs3[0];
                        break;
                }
            }
            else
            {
                switch (PCID)
                {
                    case 0:
                        PCParts[PCID][5] = InsertedCPUs1[1];
                        break;
                    case 1:
                        PCParts[PCID][5] = InsertedCPUs2[1];
                        break;
                    case 2:
                        PCParts[PCID][5] = InsertedCPUs3[1];
                        break;
                }
            }
        }

        if (slot == 3 || slot == 13 || slot == 14 || slot == 15 || slot == 16 || slot == 17) // data
        {
            int slotGroupID = 0;
            // Maps data slots to holder children: 3→0, 13→1, 14→2, 15→3, 16→4, 17→5.
            switch (slot)
            {
                case 3:
                    slotGroupID = 0;
                    break;
                case 13:
                    slotGroupID = 1;
                    break;
                case 14:
                    slotGroupID = 2;
                    break;
                case 15:
                    slotGroupID = 3;
                    break;
                case 16:
                    slotGroupID = 4;
                    break;
                case 17:
                    slotGroupID = 5;
                    break;
            }

            // Reads the case from AllItems for this PC, so its slot 6 must hold a case with index
            // 1 or more; case index 3 with slot 3 shows CaseDataSlots[2], child 0.
            int CaseID = AllItems.instance.ItemsInSlots[PCID][6].index;
            foreach (GameObject obj in CaseDataSlots)
            {
                obj.SetActive(false);
            }
            CaseDataSlots[CaseID - 1].SetActive(true);
            PCParts[PCID][slot] = CaseDataSlots[CaseID - 1].transform.GetChild(slotGroupID).gameObject;
        }

        if (Part.type == (int)ItemType.mobo) // Mobo
        {
            MOBO mobo = (MOBO)Part;
            int DIMM_Number = -1;
            // 4 DIMMs opens child 0 and 6 opens children 0 and 1; other counts leave the bound at
            // -1 and open none.
            switch (mobo.DIMMs)
            {
                case 4:
                    DIMM_Number = 0;
                    break;
                case 6:
                    DIMM_Number = 1;
                    break;
            }

            for (int i = 0; i <= DIMM_Number; i++)
            {
                DIMMSlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(true);
                DIMMSlotGroup[PCID].transform.GetChild(i).GetComponent<Image>().sprite = mobo.spriteDIMM;
            }

            int PCI_Number = -1;
            // PCIx of 2, 3 or 4 opens children 0, 0–1 or 0–2 after every child is cleared; other
            // values open none.
            switch (mobo.PCIx)
            {
                case 2:
                    PCI_Number = 0;
                    break;
                case 3:
                    PCI_Number = 1;
                    break;
                case 4:
                    PCI_Number = 2;
                    break;
            }
            for (int i = 0; i < PCIESlotGroup[PCID].transform.childCount; i++)
            {
                PCIESlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i <= PCI_Number; i++)
            {
                PCIESlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(true);
                PCIESlotGroup[PCID].transform.GetChild(i).GetComponent<Image>().sprite = mobo.spritePCI;
            }
            // manufacturer is 1-based: manufacturer 1 opens child 0.
            CPUSlotGroup[PCID].transform.GetChild(mobo.manufacturer - 1).gameObject.SetActive(true);
        }

        if (slot == 19) //Cooler
        {
            COOLER cooler = (COOLER)Part;
            // Child 1 is the water cooler view, child 0 the air cooler view.
            if (cooler.WaterCooler)
            {
                PCParts[PCID][slot].transform.GetChild(1).gameObject.SetActive(true);
                PCParts[PCID][slot].transform.GetChild(1).GetComponent<Image>().sprite = Part.sprite;
            }
            else
            {
                PCParts[PCID][slot].transform.GetChild(0).gameObject.SetActive(true);
                PCParts[PCID][slot].transform.GetChild(0).GetComponent<Image>().sprite = Part.sprite;
            }
        }

        // Activated after the slot-specific branches so a repointed CPU or drive object is the one
        // shown.
        if (PCParts[PCID][slot] != null)
        {
            PCParts[PCID][slot].SetActive(true);
        }


        // These slots show the item's own sprite; the branches below use the typed item's second
        // view sprite.
        if (slot == 2 || slot == 4 || slot == 5 || slot == 12 || slot == 18 || slot == 20)
        {
            PCParts[PCID][slot].GetComponent<Image>().sprite = Part.sprite;
        }
        if (slot == 6)
        {
            PCParts[PCID][slot].GetComponent<AsignGameObjects>().Obj_1.SetActive(true);
            PCParts[PCID][slot].GetComponent<AsignGameObjects>().Obj_2.SetActive(true);
        }
        else if (slot == 1 || slot == 7 || slot == 8 || slot == 9 || slot == 10 || slot == 11) //RAM
        {
            RAM ram = (RAM)Part;
            PCParts[PCID][slot].GetComponent<Image>().sprite = ram.OtherViewSprite;



        }
        else if (slot == 3 || slot == 13 || slot == 14 || slot == 15 || slot == 16 || slot == 17) //Data
        {
            DATA data = (DATA)Part;
            PCParts[PCID][slot].GetComponent<Image>().sprite = data.OtherViewSprite;
        }
        else if (slot == 0 || slot == 25 || slot == 26 || slot == 27) //GPU
        {
            GPU gpu = (GPU)Part;
            PCParts[PCID][slot].GetComponent<Image>().sprite = gpu.OtherViewSprite;
            // Run after OtherViewSprite is set so a filled slot 20 can swap in the water-block
            // sprite.
            RefreshGPUAndCooler(PCID);
        }
        else if(slot == 20) //Cooler Liquid Connector
        {
            // Slot 20 refreshes too, so placing the cooler connector after the GPUs still turns
            // the GPUs already shown into water blocks.
            RefreshGPUAndCooler(PCID);
        }
        else if (slot == 21 || slot == 22 || slot == 23) //Fans
        {
            COOLER cooler = (COOLER)Part;
            PCParts[PCID][slot].GetComponent<Image>().sprite = cooler.SecondViewSprite;
        }
    }

    /// <summary>
    /// Recomputes from stored data, not from the screen: hides extension children 0–2 and restores
    /// each filled GPU slot's OtherViewSprite, then, if slot 20 is filled, swaps in Sprites_EkBlock
    /// and shows the matching extension child with cooler 20's SecondViewSprite. With slots 0, 26
    /// and 20 filled, slots 0 and 26 get the block sprite and only extension child 1 is shown.
    /// </summary>
    public void RefreshGPUAndCooler(int PCID)
    {
        for (int i = 0; i < 3; i++)
        {
            GPUCoolerExtGroup[PCID].transform.GetChild(i).gameObject.SetActive(false);
        }

        if (AllItems.instance.PartInSlotNotNull(PCID, 0))
        {
            PCParts[PCID][0].GetComponent<Image>().sprite = ((GPU)AllItems.instance.ItemsInSlots[PCID][0]).OtherViewSprite;
        }

        if (AllItems.instance.PartInSlotNotNull(PCID, 25))
        {
            PCParts[PCID][25].GetComponent<Image>().sprite = ((GPU)AllItems.instance.ItemsInSlots[PCID][25]).OtherViewSprite;
        }

        if (AllItems.instance.PartInSlotNotNull(PCID, 26))
        {
            PCParts[PCID][26].GetComponent<Image>().sprite = ((GPU)AllItems.instance.ItemsInSlots[PCID][26]).OtherViewSprite;
        }

        if (AllItems.instance.PartInSlotNotNull(PCID, 27))
        {
            PCParts[PCID][27].GetComponent<Image>().sprite = ((GPU)AllItems.instance.ItemsInSlots[PCID][27]).OtherViewSprite;
        }

        if (AllItems.instance.PartInSlotNotNull(PCID, 20))
        {
            
            // Slot 0 gets the block sprite but no extension child; slots 25, 26 and 27 map to
            // children 0, 1 and 2.
            if (AllItems.instance.PartInSlotNotNull(PCID, 0))
            {
                PCParts[PCID][0].GetComponent<Image>().sprite = Sprites_EkBlock;
            }
            if (AllItems.instance.PartInSlotNotNull(PCID, 25))
            {
                PCParts[PCID][25].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup[PCID].transform.GetChild(0).gameObject.SetActive(true);
                GPUCoolerExtGroup[PCID].transform.GetChild(0).GetComponent<Image>().sprite = ((COOLER)AllItems.instance.ItemsInSlots[PCID][20]).SecondViewSprite;

            }
            if (AllItems.instance.PartInSlotNotNull(PCID, 26))
            {
                PCParts[PCID][26].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup[PCID].transform.GetChild(1).gameObject.SetActive(true);
                GPUCoolerExtGroup[PCID].transform.GetChild(1).GetComponent<Image>().sprite = ((COOLER)AllItems.instance.ItemsInSlots[PCID][20]).SecondViewSprite;

            }

            if (AllItems.instance.PartInSlotNotNull(PCID, 27))
            {
                PCParts[PCID][27].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup[PCID].transform.GetChild(2).gameObject.SetActive(true);
                GPUCoolerExtGroup[PCID].transform.GetChild(2).GetComponent<Image>().sprite = ((COOLER)AllItems.instance.ItemsInSlots[PCID][20]).SecondViewSprite;

            }
        }
    }
    /// <summary>
    /// Undoes AddedPartToPC for one slot of one PC; the refresh at the start reads AllItems, so its
    /// result depends on whether the slot has already been emptied there.
    /// </summary>
    public void RemovedPartFromPC(Item Part, int slot, int PCID)
    {
        Debug.Log("Removinam: "+Part.name + " "+slot + " "+ PCID);

        if (slot == 0 || slot == 25 || slot == 26 || slot == 27 || slot == 20)
        {
            RefreshGPUAndCooler(PCID);
        }

        // Every DIMM, PCIe and CPU socket child of this PC is hidden whatever the mobo's counts
        // were.
        if (Part.type == (int)ItemType.mobo)
        {
            for (int i = 0; i < DIMMSlotGroup[PCID].transform.childCount; i++)
            {
                DIMMSlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < PCIESlotGroup[PCID].transform.childCount; i++)
            {
                PCIESlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < CPUSlotGroup[PCID].transform.childCount; i++)
            {
                CPUSlotGroup[PCID].transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Both cooler variants are hidden since either may be the one shown.
        if (slot == 19)
        {
            PCParts[PCID][slot].transform.GetChild(1).gameObject.SetActive(false);
            PCParts[PCID][slot].transform.GetChild(0).gameObject.SetActive(false);
        }
        // The case keeps its object and falls back to EmptyCase with no front or panel sprite.
        if (slot == 6)
        {
            PCParts[PCID][6].GetComponent<Image>().sprite = EmptyCase;

            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<Image>().sprite = null;
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<DeactivateSelf>().Recheck();
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<Image>().sprite = null;
            PCParts[PCID][6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<DeactivateSelf>().Recheck();

        }
        else if (slot == 5)
        {
            // Every CPU variant of this PC is hidden along with its socket.
            InsertedSocket[PCID].SetActive(false);

            switch (PCID)
            {
                case 0:
                    foreach (GameObject obj in InsertedCPUs1)
                    {
                        obj.SetActive(false);
                    }
                    break;
                case 1:
                    foreach (GameObject obj in InsertedCPUs2)
                    {
                        obj.SetActive(false);
                    }
                    break;
                case 2:
                    foreach (GameObject obj in InsertedCPUs3)
                    {
                        obj.SetActive(false);
                    }
                    break;
            }

        }

        // Every slot but the case has its object hidden last; for slot 5 that is the CPU object
        // PCParts[PCID][5] points to, already hidden above.
        if (slot != 6 && PCParts[PCID][slot] != null)
        {
            PCParts[PCID][slot].SetActive(false);
        }
    }


}
