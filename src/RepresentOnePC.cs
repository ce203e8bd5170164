/*
 * Draws one PC build by switching on and re-skinning GameObjects in PCParts, indexed by the same
 * slot numbers 0–27 as the Item array PC. BuildPC places every filled slot at once, while
 * InitiateBuildingPCWithAnim starts a chain in which ScheduleBuildPCWithAnim and BuildPCWithAnim
 * Invoke each other to place one slot per delay in PCBuildSteps order. AddedPartToPC chooses its
 * work by slot number: 6 case, 5 CPU, 19 cooler, 3 and 13–17 drives, 1 and 7–11 RAM, 0 and 25–27
 * GPUs, 21–23 fans. RemovePC, RemovedPartFromPC and ResetPC undo that display.
 */
using UnityEngine;
using UnityEngine.UI;

public class RepresentOnePC : MonoBehaviour
{
    public Sprite EmptyCase;
    /// <summary>
    /// One display object per slot index; AddedPartToPC replaces entry 5 and the data-slot entries
    /// at run time, and null entries are skipped where activation is checked.
    /// </summary>
    public GameObject[] PCParts;
    /// <summary>
    /// InsertedCPUs1 holds two CPU objects, [0] shown together with InsertedSocket and [1] without
    /// it; CaseDataSlots1 holds one drive holder per case, picked by the case item's index minus
    /// one.
    /// </summary>
    public GameObject[] InsertedCPUs1, CaseDataSlots1;

    public GameObject InsertedSocket, PCIESlotGroup, CPUSlotGroup, DIMMSlotGroup;
    public GameObject GPUCoolerExtGroup;
    public Sprite Sprites_EkBlock;
    /// <summary>
    /// Slot-indexed parts being shown; set by each public entry point and read by
    /// PartInSlotNotNull, RefreshGPUAndCooler and the data-slot branch.
    /// </summary>
    public Item[] PC;
    /// <summary>
    /// Optional; its onClick listeners are invoked once a whole build is placed, both for the
    /// instant build and at the end of the animated chain.
    /// </summary>
    public Button buildCallbackButton;

    public int[] PCBuildSteps;
    /// <summary>
    /// buildStep counts animated steps from 0; pcBuildStage is the slot that step places, read from
    /// PCBuildSteps.
    /// </summary>
    private int pcBuildStage, buildStep;
    /// <summary>
    /// Delay in seconds between animated steps; 0 selects a random delay of 0.1–0.35 s for each
    /// step instead.
    /// </summary>
    public float buildSpeed;

    public void BuildPC(Item[] PC_temp)
    {
        PC = PC_temp;
        // Slots are placed in index order 0–27; entries past the end of PC, null or with type -1
        // are skipped.
        for (int i = 0; i < 28; i++)
        {

            if (PartInSlotNotNull(i))
            {
                AddedPartToPC(PC[i], i);
            }
        }

        if(buildCallbackButton != null)
        {
            buildCallbackButton.onClick.Invoke();
        }
    }

    /// <summary>
    /// PCBuildSteps lists slot indices in the order the animation places them; it needs at least 28
    /// entries, since the last step places index 27.
    /// </summary>
    public void InitiateBuildingPCWithAnim(Item[] PC_temp)
    {
        PC = PC_temp;
        pcBuildStage = 0;
        buildStep = 0;
        pcBuildStage = PCBuildSteps[buildStep];
        // Run one chain at a time, since every step advances the shared buildStep and pcBuildStage
        // fields.
        ScheduleBuildPCWithAnim();
    }

    /// <summary>
    /// Invoke by method name calls the private step later; each call schedules exactly one next
    /// step, so the chain keeps going only while BuildPCWithAnim schedules again.
    /// </summary>
    private void ScheduleBuildPCWithAnim()
    {
        if (buildSpeed == 0)
        {
            Invoke("BuildPCWithAnim", Random.Range(0.1f, 0.35f));
        }
        else
        {
            Invoke("BuildPCWithAnim", buildSpeed);
        }
        
    }
    private void BuildPCWithAnim ()
    {
        
        if (PartInSlotNotNull(pcBuildStage))
        {
            AddedPartToPC(PC[pcBuildStage], pcBuildStage);
            
        }
        // The case object's Obj_2, which AddedPartToPC gave the case's spritePanel, is hidden
        // during the animation; this runs even when slot 6 is empty.
        if(pcBuildStage == 6)
        {
            PCParts[6].GetComponent<AsignGameObjects>().Obj_2.SetActive(false);
        }

        // Steps 0 to 27 are placed, 28 in all; the next slot is read only while one is left.
        buildStep++;

        if (buildStep < 28)
        {
            pcBuildStage = PCBuildSteps[buildStep];
            ScheduleBuildPCWithAnim();
        }
        else
        {
            
            if (buildCallbackButton != null)
            {
                buildCallbackButton.onClick.Invoke();
            }
        }
        
        
    }

    /// <summary>
    /// Only the slot-specific extras are undone here; the part objects in PCParts stay active, and
    /// ResetPC is what hides them all.
    /// </summary>
    public void RemovePC(Item[] PC_temp)
    {
        PC = PC_temp;
        for (int i = 0; i < 28; i++)
        {
            
            if (PartInSlotNotNull(i))
            {
                RemovedPartFromPC(PC[i], i);
            }
        }
    }
    /// <summary>
    /// Returns the display to an empty case: every non-null PCParts entry, mobo group child, cooler
    /// variant and inserted CPU is hidden, and the case is shown again with EmptyCase and no front
    /// or panel sprite. The closing RefreshGPUAndCooler still reads PC, so GPU sprites follow the
    /// last array passed in.
    /// </summary>
    public void ResetPC(int PCID)
    {
        for(int i = 0; i < PCParts.Length; i++)
        {
            if (PCParts[i] != null)
            {
                PCParts[i].SetActive(false);
            }
            
        }

        for (int i = 0; i < DIMMSlotGroup.transform.childCount; i++)
        {
            DIMMSlotGroup.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < PCIESlotGroup.transform.childCount; i++)
        {
            PCIESlotGroup.transform.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < CPUSlotGroup.transform.childCount; i++)
        {
            CPUSlotGroup.transform.GetChild(i).gameObject.SetActive(false);
        }

        // Child 1 of the cooler object is the water cooler view and child 0 the air cooler view,
        // as AddedPartToPC sets them.
        PCParts[19].transform.GetChild(1).gameObject.SetActive(false);
        PCParts[19].transform.GetChild(0).gameObject.SetActive(false);
        PCParts[6].GetComponent<Image>().sprite = EmptyCase;

        
        PCParts[6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<Image>().sprite = null;
        PCParts[6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<DeactivateSelf>().Recheck();
        PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<Image>().sprite = null;
        PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<DeactivateSelf>().Recheck();
        // The case was hidden by the PCParts loop above and is switched back on so the empty case
        // stays visible.
        PCParts[6].SetActive(true);

        InsertedSocket.SetActive(false);
        foreach(GameObject obj in InsertedCPUs1)
        {
            obj.SetActive(false);
        }

        RefreshGPUAndCooler();
    }
    /// <summary>
    /// Steps run in order: the slot 5 and data-slot branches repoint PCParts[slot] before it is
    /// activated and skinned below, so the sprite lands on the object chosen for this CPU or case.
    /// </summary>
    public void AddedPartToPC(Item Part, int slot)
    {
        GameObject[] CaseDataSlots = CaseDataSlots1;
      
        if (slot == 6) //Case
        {
            PCCASE pccase = (PCCASE)Part;
            PCParts[6].GetComponent<Image>().sprite = Part.sprite;
            PCParts[6].GetComponent<AsignGameObjects>().Obj_1.gameObject.GetComponent<Image>().sprite = pccase.spriteFront;
            PCParts[6].GetComponent<AsignGameObjects>().Obj_1.gameObject.GetComponent<DeactivateSelf>().Recheck();
            PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<Image>().sprite = pccase.spritePanel;
            PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<DeactivateSelf>().Recheck();
            
        }

        if (slot == 5) //cpu
        {
            // The name prefix picks the CPU object: InsertedCPUs1[0] with the socket overlay,
            // otherwise [1]; slot 5 also receives Part.sprite further down.
            if (Part.name.StartsWith("Kintel") || Part.name.StartsWith("kintel"))
            {
                InsertedSocket.SetActive(true);
                PCParts[5] = InsertedCPUs1[0];
            }
            else
            {
                PCParts[5] = InsertedCPUs1[1];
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

            // Reads the case straight from PC, so slot 6 must hold a case with index 1 or more
            // even though slot 3 is placed before it; case index 2 with slot 14 shows
            // CaseDataSlots1[1], child 2.
            int CaseID = PC[6].index;
            // Every holder is hidden first so only the current case's holder is visible.
            foreach(GameObject obj in CaseDataSlots)
            {
                obj.SetActive(false);
            }
            CaseDataSlots[CaseID-1].SetActive(true);
            PCParts[slot] = CaseDataSlots[CaseID-1].transform.GetChild(slotGroupID).gameObject;
        }

        // Tested on the item type, not the slot number, so it runs for a mobo in any slot.
        if (Part.type == (int)ItemType.mobo) // Mobo
        {
            MOBO mobo = (MOBO)Part;
            int DIMM_Number = -1;
            // 4 DIMMs opens child 0 only and 6 opens children 0 and 1; any other count opens none
            // because the loop bound stays -1.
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
                DIMMSlotGroup.transform.GetChild(i).gameObject.SetActive(true);
                DIMMSlotGroup.transform.GetChild(i).GetComponent<Image>().sprite = mobo.spriteDIMM;
            }

            int PCI_Number = -1;
            // PCIx of 2, 3 or 4 opens children 0, 0–1 or 0–2; other values leave every PCIe child
            // hidden after the clear below.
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
            for (int i = 0; i < PCIESlotGroup.transform.childCount; i++)
            {
                PCIESlotGroup.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i <= PCI_Number; i++)
            {
                PCIESlotGroup.transform.GetChild(i).gameObject.SetActive(true);
                PCIESlotGroup.transform.GetChild(i).GetComponent<Image>().sprite = mobo.spritePCI;
            }
            // manufacturer is 1-based, so manufacturer 1 opens CPU socket child 0.
            CPUSlotGroup.transform.GetChild(mobo.manufacturer-1).gameObject.SetActive(true);
        }

        if (slot == 19) //Cooler
        {
            COOLER cooler = (COOLER)Part;
            if (cooler.WaterCooler)
            {
                PCParts[slot].transform.GetChild(1).gameObject.SetActive(true);
                PCParts[slot].transform.GetChild(1).GetComponent<Image>().sprite = Part.sprite;
            }
            else
            {
                PCParts[slot].transform.GetChild(0).gameObject.SetActive(true);
                PCParts[slot].transform.GetChild(0).GetComponent<Image>().sprite = Part.sprite;
            }
        }

        // The parent is activated after any variant child so the chosen cooler, CPU or drive
        // becomes visible.
        if(PCParts[slot] != null)
        {
            PCParts[slot].SetActive(true);
        }
        

        // These slots show the item's own sprite; the branches below use a second view sprite from
        // the typed item instead.
        if (slot == 2 || slot == 4 || slot == 5 || slot == 12 || slot == 18 || slot == 20)
        {
            PCParts[slot].GetComponent<Image>().sprite = Part.sprite;
        }
        if (slot == 6)
        {
            PCParts[slot].GetComponent<AsignGameObjects>().Obj_1.SetActive(true);
            PCParts[slot].GetComponent<AsignGameObjects>().Obj_2.SetActive(true);
        }
        else if (slot == 1 || slot == 7 || slot == 8 || slot == 9 || slot == 10 || slot == 11)
        {
            RAM ram = (RAM)Part;
            PCParts[slot].GetComponent<Image>().sprite = ram.OtherViewSprite;



        }
        else if (slot == 3 || slot == 13 || slot == 14 || slot == 15 || slot == 16 || slot == 17)
        {
            DATA data = (DATA)Part;
            PCParts[slot].GetComponent<Image>().sprite = data.OtherViewSprite;
        }
        else if (slot == 0 || slot == 25 || slot == 26 || slot == 27)
        {
            GPU gpu = (GPU)Part;
            PCParts[slot].GetComponent<Image>().sprite = gpu.OtherViewSprite;
            // Runs after the GPU sprite is set so a filled slot 20 can replace it with the
            // water-block sprite.
            RefreshGPUAndCooler();
        }
        else if (slot == 21 || slot == 22 || slot == 23)
        {
            COOLER cooler = (COOLER)Part;
            PCParts[slot].GetComponent<Image>().sprite = cooler.SecondViewSprite;
        }
    }

    /// <summary>
    /// Type -1 marks an empty slot; a PC array shorter than 28 makes the missing slots read as
    /// empty, so length 20 leaves slots 20–27 empty.
    /// </summary>
    private bool PartInSlotNotNull(int slotID)
    {
        if (PC.Length > slotID && PC[slotID] != null && PC[slotID].type != -1)
        {
            return (true);
        }
        else
        {
            return (false);
        }
    }

    /// <summary>
    /// Hides the first three extension children; only when slot 20 is filled does each filled GPU
    /// slot get Sprites_EkBlock and slots 25–27 show extension child 0. With slot 20 empty the GPU
    /// sprites are left as they are.
    /// </summary>
    public void RefreshGPUAndCooler()
    {
        for (int i = 0; i < 3; i++)
        {
            GPUCoolerExtGroup.transform.GetChild(i).gameObject.SetActive(false);
            
        }

        if (PartInSlotNotNull(20))
        {
            if (PartInSlotNotNull(0))
            {
                PCParts[0].GetComponent<Image>().sprite = Sprites_EkBlock;
            }
            if (PartInSlotNotNull(25))
            {
                PCParts[25].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup.transform.GetChild(0).gameObject.SetActive(true);
            }
            if (PartInSlotNotNull(26))
            {
                PCParts[26].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup.transform.GetChild(0).gameObject.SetActive(true);

            }
            if (PartInSlotNotNull(27))
            {
                PCParts[27].GetComponent<Image>().sprite = Sprites_EkBlock;
                GPUCoolerExtGroup.transform.GetChild(0).gameObject.SetActive(true);

            }
        }
    }
    public void RemovedPartFromPC(Item Part, int slot)
    {
        
        // RefreshGPUAndCooler reads PC, so its result depends on whether the caller has already
        // emptied this slot in the array.
        if(slot == 0 || slot == 25 || slot == 26 || slot == 27 || slot == 20)
        {
            RefreshGPUAndCooler();
        }


        // Every DIMM, PCIe and CPU socket child is hidden whatever the mobo's counts were.
        if (Part.type == (int)ItemType.mobo)
        {
            for (int i = 0; i < DIMMSlotGroup.transform.childCount; i++)
            {
                DIMMSlotGroup.transform.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < PCIESlotGroup.transform.childCount; i++)
            {
                PCIESlotGroup.transform.GetChild(i).gameObject.SetActive(false);
            }

            for (int i = 0; i < CPUSlotGroup.transform.childCount; i++)
            {
                CPUSlotGroup.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (slot == 19)
        {
            PCParts[slot].transform.GetChild(1).gameObject.SetActive(false);
            PCParts[slot].transform.GetChild(0).gameObject.SetActive(false);
    
        }

        // The case keeps its object active and falls back to EmptyCase instead of being hidden.
        if (slot == 6)
        {
            PCParts[6].GetComponent<Image>().sprite = EmptyCase;

            PCParts[6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<Image>().sprite = null;
            PCParts[6].GetComponent<AsignGameObjects>().Obj_1.GetComponent<DeactivateSelf>().Recheck();
            PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<Image>().sprite = null;
            PCParts[6].GetComponent<AsignGameObjects>().Obj_2.GetComponent<DeactivateSelf>().Recheck();

        }else if(slot == 5)
        {
            // Both CPU variants are hidden since either may be the one shown.
            InsertedSocket.SetActive(false);
            foreach (GameObject obj in InsertedCPUs1)
            {
                obj.SetActive(false);
            }

        }
    }


}
