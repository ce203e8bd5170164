/*
 * Represents one part in the inventory list and highlights where it can go in the selected PC.
 * Recheck reads the part from child 1's ItemFrame, stores whether it is insertable and colors the
 * box red or green when a PC is selected, normal otherwise; ReplacePart relies on that stored
 * value, so Recheck must run first. ReplacePart colors this box orange, returns the previously
 * chosen box to its Recheck color, clears every slot state of the selected PC, then for an
 * insertable part shows one slot group and marks the fitting slots. Static fields are shared by
 * every box.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBox : MonoBehaviour
{
    public GameObject test;

    /// <summary>
    /// These are static and looked up once by GameObject name, so every box shares the same
    /// UIManager and Inventory; the scene must hold objects named "UIManager" and
    /// "InventoryManager".
    /// </summary>
    static Inventory InventoryScript;
    static UIManager UiScript;

    int SelectedSlot;

    public int placeIndex;

    public GameObject ButtonPref;

    /// <summary>
    /// Static, so it holds the last button passed to ReplacePart by any box.
    /// </summary>
    public static GameObject Button;
    public static GameObject Part;

    static bool SellingPartFromSlot;
    static AudioSource Sound;
    static AudioSource ClickSound;

    /// <summary>
    /// Set only by Recheck, and false until Recheck has run for this box.
    /// </summary>
    bool insertable;

    /// <summary>
    /// RedColor and GreenColor mark parts that can't or can be inserted while a PC is selected,
    /// NormalColor is used when no PC is selected, and OrangeColor marks the box just chosen.
    /// </summary>
    public Color RedColor;
    public Color NormalColor;
    public Color GreenColor;
    public Color OrangeColor;

    /// <summary>
    /// The box chosen last by any instance; ReplacePart calls its Recheck to take away the orange
    /// before this box replaces it.
    /// </summary>
    static GameObject previouslyChosenButton;

    public void ReplacePart(GameObject Button_temp)
    {
        Button = Button_temp;

            if (UiScript == null)
            {
                UiScript = GameObject.Find("UIManager").GetComponent<UIManager>();
            }

            if (InventoryScript == null)
            {
                InventoryScript = GameObject.Find("InventoryManager").GetComponent<Inventory>();
            }

            // The part is read from the button argument's child 1, not from this box.
            Item item = Button.transform.GetChild(1).GetComponent<ItemFrame>().item;

            GetComponent<Image>().color = OrangeColor;

            if (previouslyChosenButton != null)
            {
                // Restores the earlier box's red, green or normal color.
                previouslyChosenButton.GetComponent<ItemBox>().Recheck();
            }
            previouslyChosenButton = gameObject;



            // A selectedPC of -1 means no PC is chosen; otherwise every slot of that PC is reset
            // to state 0 before any new marking, even when the part turns out not to be
            // insertable.
            if (InventoryScript.selectedPC != -1)
            {
                foreach (GameObject slot in InventoryScript.PCSlots[InventoryScript.selectedPC])
                {
                    slot.GetComponent<SlotInfo>().state = 0;
                }
            }

            // With no PC selected this branch is skipped and the unable-to-insert info opens, even
            // for an insertable part.
            if (insertable && InventoryScript.selectedPC != -1)
            {
                // Every slot group of the PC is hidden first, so at most one group is visible
                // afterward; group 0 is never shown here.
                foreach (var slotGroup in InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups)
            {
                slotGroup.SetActive(false);
            }
            // mobo, psu, pcCase, skin and caseCooler share group 1; cpu, cpuCooler and
            // thermalPaste use group 2; gpu, bridge and gpuCooler group 3; ram 4; data 5. A type
            // with no case leaves every group hidden.
            switch (item.type)
            {
                case (int)ItemType.mobo:
                case (int)ItemType.psu:
                case (int)ItemType.pcCase:
                case (int)ItemType.skin:
                case (int)ItemType.caseCooler:
                    InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[1].SetActive(true);
                    break;
                case (int)ItemType.cpu:
                case (int)ItemType.cpuCooler:
                case (int)ItemType.thermalPaste:
                    InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[2].SetActive(true);
                    break;
                case (int)ItemType.gpu:
                case (int)ItemType.bridge:
                case (int)ItemType.gpuCooler:
                    InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[3].SetActive(true);
                    break;
                case (int)ItemType.ram:
                    InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[4].SetActive(true);
                    break;
                case (int)ItemType.data:
                    InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[5].SetActive(true);
                    break;

            }

            // Shown after the group is switched on and before any slots are marked.
            UiScript.ShowPartInfoInInventory(gameObject);

                       

                // Marks each slot that can take this part with state 1, only if that slot is
                // interactable, then recolors it; slots that aren't interactable keep the state 0
                // set above and show that color.
                switch (item.type)
                {
                    case (int)ItemType.mobo:
                    case (int)ItemType.psu:
                    case (int)ItemType.cpu:
                    case (int)ItemType.pcCase:
                        // These four types index PCSlots by their own ItemType value, so each of
                        // those values also serves as the slot position.
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][item.type].GetComponent<SlotInfo>().interactable)
                        {
                        InventoryScript.PCSlots[InventoryScript.selectedPC][item.type].GetComponent<SlotInfo>().state = 1;
                    }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][item.type].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    // RAM can go in slot 1 or slots 7 through 11; each is checked on its own, so
                    // several can be marked at once.
                    case (int)ItemType.ram:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][1].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][1].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][7].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][7].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][8].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][8].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][9].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][9].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][10].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][10].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][11].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][11].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][1].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][7].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][8].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][9].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][10].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][11].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    // Data drives use slot 3 and slots 13 through 17.
                    case (int)ItemType.data:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][3].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][3].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][13].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][13].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][14].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][14].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][15].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][15].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][16].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][16].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][17].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][17].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][3].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][13].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][14].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][15].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][16].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][17].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    // GPUs use slot 0 and slots 25 through 27.
                    case (int)ItemType.gpu:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][0].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][0].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][25].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][25].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][26].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][26].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][27].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][27].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][0].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][25].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][26].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][27].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    // Case coolers use slots 21 through 23.
                    case (int)ItemType.caseCooler:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][21].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][21].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][22].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][22].GetComponent<SlotInfo>().state = 1;
                        }
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][23].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][23].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][21].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][22].GetComponent<SlotInfo>().RefreshColor();
                        InventoryScript.PCSlots[InventoryScript.selectedPC][23].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    // The remaining types each have a single slot: skin 12, bridge 18, cpuCooler
                    // 19, gpuCooler 20 and thermalPaste 24. A type with no case marks nothing.
                    case (int)ItemType.skin:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][12].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][12].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][12].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    case (int)ItemType.bridge:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][18].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][18].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][18].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    case (int)ItemType.cpuCooler:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][19].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][19].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][19].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    case (int)ItemType.gpuCooler:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][20].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][20].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][20].GetComponent<SlotInfo>().RefreshColor();
                        break;
                    case (int)ItemType.thermalPaste:
                        if (InventoryScript.PCSlots[InventoryScript.selectedPC][24].GetComponent<SlotInfo>().interactable)
                        {
                            InventoryScript.PCSlots[InventoryScript.selectedPC][24].GetComponent<SlotInfo>().state = 1;
                        }
                        InventoryScript.PCSlots[InventoryScript.selectedPC][24].GetComponent<SlotInfo>().RefreshColor();
                        break;
                }


                // Clears whatever slot the UI had chosen, so no slot stays selected from an
                // earlier part.
                UiScript.ChosenSlot = null;

                // ClickSound is static, and the click is skipped while it is null.
                if (ClickSound != null) ClickSound.Play();

            }
            else
            {
                // Reached when the part isn't insertable or no PC is selected; the orange color
                // and the slot reset above still apply.
                UiScript.OpenUnableToInsertInfo(Button_temp);
            }    
    }

    public void Recheck()
    {
       

        // Recheck can run before any ReplacePart, so it does its own lazy lookup of the Inventory.
        if (InventoryScript == null)
        {
            InventoryScript = GameObject.Find("InventoryManager").GetComponent<Inventory>();
        }

        // Recheck expects child 1 to hold an ItemFrame with a non-null item, child 2 a Text and
        // child 3 the marker.
        insertable = transform.GetChild(1).GetComponent<ItemFrame>().item.insertable;


        // Red or green appears only while a PC is selected; with none, every box is NormalColor
        // whatever its part.
        if (InventoryScript.selectedPC != -1)
        {
            if (!insertable)
            {
                GetComponent<Image>().color = RedColor;
            }
            else
            {
                GetComponent<Image>().color = GreenColor;
            }
        }
        else
        {
            GetComponent<Image>().color = NormalColor;
        }

        transform.GetChild(2).GetComponent<Text>().text = transform.GetChild(1).GetComponent<ItemFrame>().item.name;

        // Child 3 is the enhanced marker, shown only for an enhanced part.
        if (transform.GetChild(1).GetComponent<ItemFrame>().item.Enhanced)
        {
            transform.GetChild(3).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(3).gameObject.SetActive(false);
        }
    }

    public void ConfirmReplacingPart(bool realyReplacing)
    {
        // Only logs a fixed message, and only when the AllItems debug flag is set; realyReplacing
        // is not read.
        if (AllItems.instance.debug)
        {
            Debug.Log("Patvirtina krc perdejima");
        }
    }
}
