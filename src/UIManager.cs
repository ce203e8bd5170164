/*
 * Runs the main screen's UI. It opens one of three builds, lets the player pick a slot and move
 * parts between the inventory and that build's slots, checks whether a build is complete, and
 * drives the save, load, backup and reset buttons. The selected build and slot live on Inventory
 * (selectedPC, selectedSlot), and part placement is passed to Inventory's insert, replace and
 * remove methods. The game data and prefs writes go through the AllItems.instance singleton. Most
 * actions that switch, load or reset a save finish by reloading scene 0, so the new data is shown
 * from a fresh scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Methods here share state across button clicks. Inventory.selectedPC and selectedSlot name the
/// target slot. SelectedItemSlot names the inventory part being placed, and ChosenSlot is the last
/// slot clicked. A handler that reads them depends on an earlier handler having set them.
/// </summary>
public class UIManager: MonoBehaviour
{
    public UnboxManager unboxScript;

    public InventoryRestrictions InvRestr;

    public SellManager SellScript;

    public Inventory InventoryScript;

    /// <summary>
    /// PCRMoveScale and PCPanelMove are indexed by build number, so PCSelected(1) animates entry 1
    /// of each.
    /// </summary>
    public MoveScaleAnchored[] PCRMoveScale;

    public xyScaleAnim[] PCPanelMove;

    /// <summary>
    /// PCSlotsParents holds one slot panel per build, also indexed by build number. PCSelected
    /// leaves only the opened build's panel active.
    /// </summary>
    public GameObject[] PCSlotsParents, ItemWindows;

    public MoveTowards PCSlotMover;

    public GameObject PartSpecsWindow, PCSpecsWindow, CompareSpecsWindowAnim;

    public SpecsManager PartSpecsScript;

    public OverclockManager OCScript;

    public xyScaleAnim[] AdditionalRamAnim;

    public MoveTowards BuildInfo;

    /// <summary>
    /// UnableToInsertPart starts as the Inspector object but is replaced by the clicked inventory
    /// entry in OpenUnableToInsertInfo and ShowPartInfoInInventory. SellPartFromInv then sells the
    /// ItemFrame on that entry's child 1.
    /// </summary>
    public GameObject UnableToInsertPart, LoadBackupConfirm;

    /// <summary>
    /// ChosenSlot is the slot clicked last in SlotSelected. Clicking the same slot again removes
    /// its part.
    /// </summary>
    public GameObject ChosenSlot;

    public InputField PCName;

    public Text BTCMinedSpec;
    public Text HighScoreSpec;

    public Button BackgroundButton;

    public Text LoadBackupTxt;

    public xyScaleAnim InventoryWindow;

    public Dropdown InvItemSelection;

    bool opened;

    public BitcoinManager BitcoinScript;


    public GameObject[] AdditionalSlots;

    /// <summary>
    /// SelectedItemSlot is the ItemFrame on child 1 of the inventory entry shown last. Its parent,
    /// the entry itself, is what gets passed to the Inventory insert and replace calls.
    /// </summary>
    public ItemFrame SelectedItemSlot;

    /// <summary>
    /// SlotSelection is a set of choice entries filled by ChooseSlotToInsertPart. The first six are
    /// hidden on each call. Each entry's SlotInfo.SlotIndex is overwritten with the real build slot
    /// it stands for.
    /// </summary>
    public GameObject[] SlotSelection;

    public MuteUnmute MuteScript;

    public GameObject WarningWindow;
    public Text WarningText;

    public GameObject ScrollWindow;

    public GameObject[] SlotContent0, SlotContent1, SlotContent2;

    /// <summary>
    /// SlotContent is built in Start from the three Inspector arrays, so SlotContent[k] is
    /// SlotContentk.
    /// </summary>
    GameObject[][] SlotContent;

    public Text versionTxt;

    /// <summary>
    /// Position k in SaveFilesTxt and SaveFilesImg stands for the save named "PCS" + (k+1) + "_".
    /// For example, entry 0 shows PCS1_.
    /// </summary>
    public Text[] SaveFilesTxt;
    public Image[] SaveFilesImg;
    public Color SaveSelectedColor, SaveNeutralColor;

    public GameObject Blur;

    //CONTINUE GAME STUFF//
    public GameObject GameStartWindow;
    public GameObject SandboxStuff;

    /// <summary>
    /// gameMode is changed only by GameModeChanged and is stored per save by ContinueFromGameSetup.
    /// </summary>
    int gameMode = 0; //0 - normal, 1 = sandbox

    public InputField yearField, monthField, dayField;

    public CalendarScript DateScript;
    /// <summary>
    /// openedPC is -1 while no build is open, otherwise the open build's index. The start_* values
    /// hold the setup window's chosen date until ContinueFromGameSetup writes them into otherData.
    /// </summary>
    int openedPC = -1, start_day = 1, start_month = 1, start_year = 2009;

    //CONTINUE GAME STUFF//

    //MORE INFO BUTTON STUFF//
    public Button MoreInfo_ConfirmButton;
    public GameObject MoreInfo_ConfirmWindow;
    public Text MoreInfo_ConfirmText;
    //MORE INFO BUTTON STUFF//
    public GameObject Window_AdvancedWelcome;

    /// <summary>
    /// Start decides whether to show the new-game setup window, wires SlotContent, refreshes the
    /// version label and the save bar, and may show the welcome window.
    /// </summary>
    void Start()
    {
        // The setup window shows only for a save that has no setupCompleted flag and whose date is
        // still the default start date of 1/1 of the normal-mode start year.
        if(PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "setupCompleted", 0) == 0 && AllItems.instance.otherData.day == 1 && AllItems.instance.otherData.month == 1 && AllItems.instance.otherData.year == 2009)
        {
            GameStartWindow.SetActive(true);
        }
        else if(PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "setupCompleted", 0) == 0) //already initalized player from before update - set everything to default
        {
            // A save without the flag whose date has moved past the default start has already been
            // played. It is marked as set up in normal mode (0) without showing the window.
            PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "setupCompleted", 1);
            PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "gameMode", 0);
        }

        MuteScript.RecheckMute();

        SlotContent = new GameObject[3][];

        SlotContent[0] = SlotContent0;
        SlotContent[1] = SlotContent1;
        SlotContent[2] = SlotContent2;

        RefreshVersionText();

        RefreshSaveBarStatus();
        // The welcome window shows only when Lock is false and the player has not closed it
        // before. Its flag is global, not tied to a save.
        if(AllItems.instance.Lock == false)
        {
            if (PlayerPrefs.GetInt("AdvancedWelcome", 0) == 0 && Window_AdvancedWelcome != null)
            {
                Window_AdvancedWelcome.SetActive(true);
            }
        }

    }
    /// <summary>
    /// Stores the global flag that Start checks, so the welcome window stays closed from then on.
    /// The window is hidden only if it is assigned.
    /// </summary>
    public void CloseAdvancedWelcomeWindow()
    {

            PlayerPrefs.SetInt("AdvancedWelcome", 1);
            if (Window_AdvancedWelcome != null)
            {
                Window_AdvancedWelcome.SetActive(false);
            }

    }
    
    void Update()
    {
        // Escape first returns to the first slot group of the selected build. Only when that group
        // is already showing does it close the build view. With no build open it does nothing.
        if (Input.GetKeyDown(KeyCode.Escape) && openedPC != -1)
        {
            if (!InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[0].activeInHierarchy)
            {
                foreach (GameObject SlotGroup in InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups)
                {
                    SlotGroup.SetActive(false);
                }
                InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[0].SetActive(true);
            }
            else
            {
                BackgroundPressed();
            }
        }
    }

    /// <summary>
    /// Adds catalogue entry allItems[0][123] to the unopened boxes and refreshes the unbox view. It
    /// then sets the save-scoped christmasGiftReceived flag and saves both prefs and game data.
    /// </summary>
    public void GetChistmasPresent()
    {
        AllItems.instance.ItemsInBoxes.Add(AllItems.instance.allItems[0][123]);
        unboxScript.RecheckItemsInBoxes();
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "christmasGiftReceived", 1);
        AllItems.instance.SavePlayerPrefs(AllItems.instance.currentSaveName);
        AllItems.instance.SaveAll();
    }
    
    /// <summary>
    /// Fills build 0 and build 1 with fixed catalogue parts. Each slot gets its own Instantiate
    /// clone, not the catalogue object. Build 0 gets every slot from 0 to 27 except 12. Build 1
    /// gets only the listed slots, and its other slots keep what they held. Slot indices match
    /// those used in CheckIfPCWorks and ChooseSlotToInsertPart.
    /// </summary>
    public void HACK_GENERATEPC()
    {
        AllItems.instance.ItemsInSlots[0][0] = Instantiate(AllItems.instance.allItems[0][138]);
        AllItems.instance.ItemsInSlots[0][1] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][2] = Instantiate(AllItems.instance.allItems[2][44]);
        AllItems.instance.ItemsInSlots[0][3] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][4] = Instantiate(AllItems.instance.allItems[4][8]);
        AllItems.instance.ItemsInSlots[0][5] = Instantiate(AllItems.instance.allItems[5][342]);
        AllItems.instance.ItemsInSlots[0][6] = Instantiate(AllItems.instance.allItems[6][7]);
        AllItems.instance.ItemsInSlots[0][7] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][8] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][9] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][10] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][11] = Instantiate(AllItems.instance.allItems[1][11]);
        AllItems.instance.ItemsInSlots[0][13] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][14] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][15] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][16] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][17] = Instantiate(AllItems.instance.allItems[3][20]);
        AllItems.instance.ItemsInSlots[0][18] = Instantiate(AllItems.instance.allItems[8][5]);
        AllItems.instance.ItemsInSlots[0][19] = Instantiate(AllItems.instance.allItems[9][5]);
        AllItems.instance.ItemsInSlots[0][20] = Instantiate(AllItems.instance.allItems[10][2]);
        AllItems.instance.ItemsInSlots[0][21] = Instantiate(AllItems.instance.allItems[11][0]);
        AllItems.instance.ItemsInSlots[0][22] = Instantiate(AllItems.instance.allItems[11][0]);
        AllItems.instance.ItemsInSlots[0][23] = Instantiate(AllItems.instance.allItems[11][0]);
        AllItems.instance.ItemsInSlots[0][24] = Instantiate(AllItems.instance.allItems[12][0]);
        AllItems.instance.ItemsInSlots[0][25] = Instantiate(AllItems.instance.allItems[0][138]);
        AllItems.instance.ItemsInSlots[0][26] = Instantiate(AllItems.instance.allItems[0][138]);
        AllItems.instance.ItemsInSlots[0][27] = Instantiate(AllItems.instance.allItems[0][138]);

        AllItems.instance.ItemsInSlots[1][0] = Instantiate(AllItems.instance.allItems[0][0]);
        AllItems.instance.ItemsInSlots[1][1] = Instantiate(AllItems.instance.allItems[1][0]);
        AllItems.instance.ItemsInSlots[1][2] = Instantiate(AllItems.instance.allItems[2][0]);
        AllItems.instance.ItemsInSlots[1][3] = Instantiate(AllItems.instance.allItems[3][0]);
        AllItems.instance.ItemsInSlots[1][4] = Instantiate(AllItems.instance.allItems[4][0]);
        AllItems.instance.ItemsInSlots[1][5] = Instantiate(AllItems.instance.allItems[5][13]);
        AllItems.instance.ItemsInSlots[1][6] = Instantiate(AllItems.instance.allItems[6][0]);
        AllItems.instance.ItemsInSlots[1][7] = Instantiate(AllItems.instance.allItems[1][0]);
        AllItems.instance.ItemsInSlots[1][19] = Instantiate(AllItems.instance.allItems[9][0]);
        AllItems.instance.ItemsInSlots[1][24] = Instantiate(AllItems.instance.allItems[12][0]);
        
        AllItems.instance.SaveAll();
    }

    /// <summary>
    /// Adds the amount to money as given, so a negative value subtracts, and then saves everything.
    /// </summary>
    public void HACK_GIVEMONEY(int money)
    {
        AllItems.instance.money += money;
        AllItems.instance.SaveAll();
    }

    /// <summary>
    /// Clears the Bitcoin balance, saves it, and reloads scene 0 so every view reads the new value.
    /// </summary>
    public void ResetBitcoins()
    {
        AllItems.instance.Bitcoins = 0;
        AllItems.instance.SaveBitcoins();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Moves to the next build in the cycle 0 to 1 to 2 to 0. It fires the click handler of the
    /// button that is the parent of element 12 in the next build's part list, so switching runs the
    /// same path as a real click. With selectedPC at -1, no case matches and nothing happens.
    /// </summary>
    public void NextPC()
    {
        switch (InventoryScript.selectedPC)
        {
            case 0:
                InventoryScript.PCRepr.PCTwoParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
            case 1:
                InventoryScript.PCRepr.PCThreeParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
            case 2:
                InventoryScript.PCRepr.PCOneParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
        }
    }

    /// <summary>
    /// Moves to the previous build in the reverse cycle 0 to 2 to 1 to 0, using the same
    /// button-invoke method as NextPC.
    /// </summary>
    public void PreviousPC()
    {
        switch (InventoryScript.selectedPC)
        {
            case 0:
                InventoryScript.PCRepr.PCThreeParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
            case 1:
                InventoryScript.PCRepr.PCOneParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
            case 2:
                InventoryScript.PCRepr.PCTwoParts[12].transform.parent.GetComponent<Button>().onClick.Invoke();
                break;
        }
    }

    /// <summary>
    /// Uses the CheckIfPCWorks code. Code 1 overclocks the part in the selected slot. Code 0 shows
    /// the missing-parts warning and code 2 the power warning.
    /// </summary>
    public void Overclock()
    {
        switch (CheckIfPCWorks())
        {
            case 0:
                WarningWindow.SetActive(true);
                WarningText.text = "You need a fully working pc to be able to overclock. \n Your PC doesn't have all necessary parts";

                break;
            case 1:
                OCScript.Overclock(AllItems.instance.ItemsInSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot]);

                break;
            case 2:
                WarningWindow.SetActive(true);
                WarningText.text = "You need a fully working pc to be able to overclock. \n Your PSU doesn't supply enough power";

                break;
        }
    }

    /// <summary>
    /// Checks the selected build. It returns 1 if it runs, 0 if a needed part is missing, and 2 if
    /// the PSU's power is lower than the build's buildPower. A code-2 result replaces any 0 or 1,
    /// because the power check runs last. So a build that lacks a part and also exceeds its PSU
    /// reports 2.
    /// </summary>
    public int CheckIfPCWorks()
    {
        int hasGPU = 0, hasIGP = 0, hasRAM = 0, works = 1;

        // Walks slot indices 0 to 27 and groups them. Slots 2, 4, 5 and 6 are each required. Slot
        // 1 or 7 to 11 counts as RAM. Slot 0 or 25 to 27 counts as a GPU. Slot 3 or 13 to 17 sets
        // hasIGP.
        for (int i = 0; i < 28; i++)
        {
            if (i == 2 || i == 4 || i == 5 || i == 6)
            {
                if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, i) == true)
                {

                }
                else
                {
                    // The first missing required slot ends the loop. The flags after that slot are
                    // never set, but works is already 0, so they do not matter.
                    works = 0;
                    break;
                }
            }
            else if (i == 1 || i == 7 || i == 8 || i == 9 || i == 10 || i == 11)
            {
                if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, i) == true)
                {
                    hasRAM = 1;
                }
            }
            else if (i == 0 || i == 25 || i == 26 || i == 27)
            {
                if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, i) == true)
                {
                    hasGPU = 1;
                }
            }

            // A CPU in slot 5 with integratedGraphics also counts as a GPU. This check is made
            // only on GPU slot indices, and i is 0 on the first pass, so it runs before slot 5's
            // own required check.
            if (i == 0 || i == 25 || i == 26 || i == 27)
            {
                if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, 5) == true && (((CPU)AllItems.instance.ItemsInSlots[InventoryScript.selectedPC][5]).integratedGraphics == true))
                {
                    hasGPU = 1;
                }
            }

            if (i == 3 || i == 13 || i == 14 || i == 15 || i == 16 || i == 17)
            {
                if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, i) == true)
                {
                    hasIGP = 1;
                }
            }
        }

        // Each group must have at least one part. For example, with RAM and GPU present but
        // nothing in slot 3 or 13 to 17, works ends as hasIGP, which is 0.
        if (works == 1)
        {
            works = hasRAM;
        }

        if (works == 1)
        {
            works = hasGPU;
        }

        if (works == 1)
        {
            works = hasIGP;
        }

        // The power check runs only when slot 4 has a PSU. For example, buildPower 500 against a
        // PSU power of 450 gives 2.
        if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, 4))
        {
            if (AllItems.instance.otherData.buildPower[InventoryScript.selectedPC] > ((PSU)AllItems.instance.ItemsInSlots[InventoryScript.selectedPC][4]).power)
            {
                works = 2;
            }
        }

        return works;
    }

    /// <summary>
    /// A slot counts as empty when it is null or holds a placeholder item of type -1.
    /// CheckIfPCWorks uses AllItems' method of the same name.
    /// </summary>
    public bool PartInSlotNotNull(int pcID, int slotID)
    {
        return (AllItems.instance.ItemsInSlots[pcID][slotID] != null && AllItems.instance.ItemsInSlots[pcID][slotID].type != -1);
    }

    /// <summary>
    /// Hides the part window, then sells the part shown in the selected slot of the selected build.
    /// The slot's child 0 carries the ItemFrame.
    /// </summary>
    public void SellPartFromWindow()
    {
        PartSpecsWindow.SetActive(false);
        SellScript.SellPartWindow(InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].transform.GetChild(0).GetComponent<ItemFrame>(), true);
    }

    public void SellPartFromInv()
    {
        PartSpecsWindow.SetActive(false);
        SellScript.SellPartWindow(UnableToInsertPart.transform.GetChild(1).GetComponent<ItemFrame>(), false);
    }

    /// <summary>
    /// A nonzero BckpYear pref means a backup exists for the current save. Year, month and day are
    /// then shown joined by dashes, for example 3, 4 and 1 as "3-4-1".
    /// </summary>
    public void LoadBackupConfirmation()
    {
        if(PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "BckpYear", 0) != 0)
        {
            LoadBackupConfirm.SetActive(true);

            LoadBackupTxt.text = "Do you want to load a backup of: " +
                PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "BckpYear", 0) + '-'
                + PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "BckpMonth", 0) + '-'
                + PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "BckpDay", 0) + " (you will lose your progress that you got after that date)";
        }
        else
        {
            // With no backup, the confirm button is hidden so only the explanation text shows.
            LoadBackupConfirm.SetActive(false);
            LoadBackupTxt.text = "You don't have a backup yet. Backups are done every 1st day of the month";
        }


    }

    /// <summary>
    /// AllItems restores the backup, and then scene 0 is reloaded so every view reads the restored
    /// data.
    /// </summary>
    public void LoadBackup()
    {
        AllItems.instance.LoadBackup();
        SceneManager.LoadScene(0);
    }


    /// <summary>
    /// Writes the field's text as the selected build's name and saves it. selectedPC must not be -1
    /// here.
    /// </summary>
    public void ChangedPCName()
    {
        AllItems.instance.otherData.PCName[InventoryScript.selectedPC] = PCName.text;

        AllItems.instance.SaveOtherData();
    }



    /// <summary>
    /// Changes only the target that the part window's MoveTowards slides to. The move itself is
    /// done by that component.
    /// </summary>
    public void ReplaceButtonPressed()
    {
        PartSpecsWindow.GetComponent<MoveTowards>().movePosition = new Vector2(-657f, 0);
    }

    /// <summary>
    /// Opens the part window for an inventory item that could not be placed, keeping the entry for
    /// SellPartFromInv. The last PartSpecs argument is true only while a build is open.
    /// </summary>
    public void OpenUnableToInsertInfo(GameObject itemButton)
    {
        BuildInfo.gameObject.SetActive(true);
        BuildInfo.MoveForward();
        UnableToInsertPart = itemButton;
        
        PartSpecsWindow.SetActive(true);

        PCSpecsWindow.SetActive(false);
        if(openedPC != -1)
        {
            PartSpecsScript.PartSpecs(itemButton, false, true, true);
        }
        else
        {
            PartSpecsScript.PartSpecs(itemButton, false, true, false);
        }


    }

    /// <summary>
    /// Handles a click on a build slot. If the slot is armed (state 1) and an inventory part is
    /// selected, it first inserts or replaces that part here. Then it resets every slot's state,
    /// restores the old chosen slot's look, removes the part on a second click of the same slot,
    /// marks this slot chosen, and points the inventory filter at this slot's item type.
    /// </summary>
    public void SlotSelected(GameObject slot)
    {
        if(slot.GetComponent<SlotInfo>().state == 1 && SelectedItemSlot != null)
        {
            InventoryScript.selectedSlot = slot.GetComponent<SlotInfo>().SlotIndex;
            if (slot.transform.GetChild(0).GetComponent<ItemFrame>().item == null)
            {
                InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            else
            {
                InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
            }

            
        }
        
        // Every slot in the selected build goes back to state 0 and refreshes, which clears any
        // armed highlight from an earlier part selection.
        foreach(GameObject pcslot in InventoryScript.PCSlots[InventoryScript.selectedPC])
        {
            pcslot.GetComponent<SlotInfo>().state = 0;
            pcslot.GetComponent<SlotInfo>().RefreshSlotStatus();
        }

        if (ChosenSlot != null)
        {
            SlotInfo chosenInfo = ChosenSlot.GetComponent<SlotInfo>();
            if(chosenInfo.interactable == true)
            {
                ChosenSlot.GetComponent<SlotInfo>().state = 0;
                ChosenSlot.GetComponent<SlotInfo>().RefreshColor();
            }
            else
            {
                // A non-interactable slot whose label still equals its slot name is empty, so it
                // gets state 2. A filled non-interactable slot gets 0.
                if(chosenInfo.NameText.text == chosenInfo.Name) //empty slot
                {
                    ChosenSlot.GetComponent<SlotInfo>().state = 2;
                    ChosenSlot.GetComponent<SlotInfo>().RefreshColor();
                }
                else
                {
                    ChosenSlot.GetComponent<SlotInfo>().state = 0;
                    ChosenSlot.GetComponent<SlotInfo>().RefreshColor();
                }
            }
            
        }
        
        // A second click on the chosen slot removes its part, but only if the slot is interactable
        // and holds an item.
        if(ChosenSlot == slot)
        {
            
            InventoryScript.selectedSlot = slot.GetComponent<SlotInfo>().SlotIndex;
            if(ChosenSlot.GetComponent<SlotInfo>().interactable == true && ChosenSlot.GetComponentInChildren<ItemFrame>().item != null)
            {
                InventoryScript.RemovePartFromSlot(ChosenSlot);
            }
            
        }

        // The clicked slot becomes ChosenSlot with state 3 and its SelectedColor, so the next call
        // can restore it.
        ChosenSlot = slot;
        slot.GetComponent<Image>().color = slot.GetComponent<SlotInfo>().SelectedColor;
        slot.GetComponent<SlotInfo>().state = 3;


        BuildInfo.gameObject.SetActive(true);
        BuildInfo.MoveForward();

        SlotInfo slotInfo = slot.GetComponent<SlotInfo>();
        InventoryScript.selectedSlot = slotInfo.SlotIndex;
        InventoryWindow.GoBack();
       

        // Extra slots are folded into their part's item type. For example, slot 9 is extra RAM,
        // giving type 1, and slot 22 is a case cooler, giving type 11. Slots without a case, such
        // as 5, keep their own index as the type.
        int ItemType = slotInfo.SlotIndex;
        switch (slotInfo.SlotIndex)
        {
            case 25: case 26: case 27:
                ItemType = 0;
                break;
            case 7: case 8: case 9: case 10: case 11:
                ItemType = 1;
                break;
            case 12:
                ItemType = 7;
                break;
            case 13: case 14: case 15: case 16: case 17:
                ItemType = 3;
                break;
            case 18:
                ItemType = 8;
                break;
            case 19:
                ItemType = 9;
                break;
            case 20:
                ItemType = 10;
                break;
            case 21: case 22: case 23:
                ItemType = 11;
                break;
            case 24:
                ItemType = 12;
                break;
        }

        // The dropdown's options are one place past the item types, so type 1 selects option 2.
        // The inventory window is sent back and then forward so it replays its animation with the
        // new filter.
        InvItemSelection.value = ItemType+1;

        InventoryWindow.GoForward();

        // The part window opens only when the slot holds an item. Otherwise the build view stays
        // on whatever was showing.
        if (slot.transform.GetChild(0).GetComponent<ItemFrame>().item != null)
        {

            PartSpecsWindow.SetActive(true);
            PCSpecsWindow.SetActive(false);
            PartSpecsScript.PartSpecs(slot, true, false, true);
        }

        BitcoinScript.CloseMiningButtons();

    }

    /// <summary>
    /// Shows an inventory part's details and records the entry as UnableToInsertPart. It also sets
    /// SelectedItemSlot from child 1, which InsertPart, ConfirmSlot and SlotSelected then place.
    /// </summary>
    public void ShowPartInfoInInventory(GameObject slot)
    {
        BuildInfo.gameObject.SetActive(true);
        BuildInfo.MoveForward();
        UnableToInsertPart = slot;
        SelectedItemSlot = slot.transform.GetChild(1).GetComponent<ItemFrame>();
        PartSpecsWindow.SetActive(true);
        PCSpecsWindow.SetActive(false);
        if (openedPC != -1)
        {
            PartSpecsScript.PartSpecs(slot, true, true, true);
        }
        else
        {
            PartSpecsScript.PartSpecs(slot, true, true, false);
        }
    }

    /// <summary>
    /// Places SelectedItemSlot's part into the selected build. Types with a fixed single slot are
    /// mapped explicitly. Any other type uses its type number as the slot index, for example type 5
    /// goes to slot 5. Types with more than one slot land in their first slot here, and ConfirmSlot
    /// covers the others.
    /// </summary>
    public void InsertPart()
    {
        if(SelectedItemSlot.item.type == (int)ItemType.skin)
        {
            InventoryScript.selectedSlot = 12;
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.bridge)
        {
            InventoryScript.selectedSlot = 18;
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.cpuCooler)
        {
            InventoryScript.selectedSlot = 19;
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.gpuCooler)
        {
            InventoryScript.selectedSlot = 20;
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.caseCooler)
        {
            InventoryScript.selectedSlot = 21;
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.thermalPaste)
        {
            InventoryScript.selectedSlot = 24;
        }
        else
        {
            InventoryScript.selectedSlot = SelectedItemSlot.item.type;
        }

        // A slot is treated as occupied only when it holds a real item, not null and not type -1.
        // An occupied slot takes the replace path so the old part goes back to Inventory.
        if (InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].GetComponentInChildren<ItemFrame>().item != null && InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].GetComponentInChildren<ItemFrame>().item.type != -1) //slotas uzimtas
        {
            InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
        }
        else
        {
            InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
        }

        // The part window is refreshed from the slot just filled, so it shows the installed part.
        PartSpecsScript.PartSpecs(InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot], true, false, true);

    }

    public void CloseAdditionalSlots()
    {
        foreach(GameObject slot in AdditionalSlots)
        {
            slot.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the open build. openedPC and selectedPC both become -1 before Recheck, so the
    /// restriction check runs for no build. Then every build panel, part list, slot panel and side
    /// window animates away.
    /// </summary>
    public void BackgroundPressed()
    {
        openedPC = -1;
        InventoryScript.selectedPC = openedPC;
        InvRestr.Recheck(openedPC);

        foreach(xyScaleAnim PC in PCPanelMove)
        {
            PC.GoBack();
        }
        MovePRRsBack();
        MovePCSlotsBack();
        
        
        
        BuildInfo.MoveBackward();
        CloseAdditionalSlots();
        InventoryWindow.GoBack();

    }

    /// <summary>
    /// Opens build selectedPC. selectedPC is set on Inventory before Recheck and SyncPC, because
    /// both work on the selected build.
    /// </summary>
    public void PCSelected(int selectedPC)
    {
        // Moving the panel to the last sibling index draws it above the other build panels in the
        // UI.
        PCRMoveScale[selectedPC].transform.SetSiblingIndex(PCRMoveScale.Length);
        opened = true;
        PCPanelMove[selectedPC].GoForward();
        InventoryWindow.GoForward();
        openedPC = selectedPC;
        InventoryScript.selectedPC = selectedPC;
        InvRestr.Recheck(selectedPC);
        InventoryScript.SyncPC(selectedPC);

        foreach (GameObject PCSlots in PCSlotsParents)
        {
            PCSlots.SetActive(false);
        }

        // Only the opened build's slot panel stays active. The others are hidden first, so
        // switching builds never leaves two panels showing.
        PCSlotsParents[selectedPC].SetActive(true);
        PCSlotMover.gameObject.SetActive(true);
        PCSlotMover.MoveForward();
        BuildInfo.gameObject.SetActive(true);
        BuildInfo.MoveForward();

        BitcoinScript.RecheckBitcoinMiningButton();

        //specs info
        PartSpecsWindow.SetActive(false);
        PCSpecsWindow.SetActive(true);
        PCName.text = AllItems.instance.otherData.PCName[InventoryScript.selectedPC];

        BTCMinedSpec.text = AllItems.instance.otherData.build_stat_btc[openedPC].ToString();

        HighScoreSpec.text = AllItems.instance.otherData.build_stat_highscore[openedPC].ToString();
        //specs info


        //activating PC slot groups
        foreach(GameObject SlotGroup in InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups)
        {
            // The build view always opens on its first slot group. That is the state the Escape
            // handler in Update checks.
            SlotGroup.SetActive(false);
        }

        InventoryScript.PCRestr[InventoryScript.selectedPC].SlotGroups[0].SetActive(true);
    }

    /// <summary>
    /// Clears the name and stat fields in the view, then wipes and saves the open build's stored
    /// name, Bitcoin-mined count and high score.
    /// </summary>
    public void ResetPCSpecs()
    {
        PCName.text = string.Empty;
        BTCMinedSpec.text = "0";
        HighScoreSpec.text = "0";

        // Only the open build's stats are reset; with no build open there are none to reset.
        if (openedPC != -1)
        for (int i = 0; i < 3; i++)
        {
            AllItems.instance.otherData.PCName[openedPC] = string.Empty;
            AllItems.instance.otherData.build_stat_btc[openedPC] = 0;
            AllItems.instance.otherData.build_stat_highscore[openedPC] = 0;
            AllItems.instance.SaveOtherData();
        }
    }

    /// <summary>
    /// Slides the slot mover away and hides all three slot panels.
    /// </summary>
    private void MovePCSlotsBack()
    {
        PCSlotMover.MoveBackward();
        foreach (GameObject PCSlots in PCSlotsParents)
        {
            PCSlots.SetActive(false);
        }
    }

    /// <summary>
    /// Each ItemWindows entry must carry a MoveTowards component.
    /// </summary>
    public void MoveItemWindowsBack()
    {
        foreach(GameObject Windows in ItemWindows)
        {
            Windows.GetComponent<MoveTowards>().MoveBackward();
        }
    }

    public void MovePRRsBack()
    {
        foreach (MoveScaleAnchored PCR in PCRMoveScale)
        {
            PCR.GoBack();
        }
    }

    /// <summary>
    /// Resets both AllItems and Inventory progress and sets a global Reset pref, not one tied to a
    /// save.
    /// </summary>
    public void ResetProgress()
    {
        AllItems.instance.ResetProgress();
        InventoryScript.ResetProgress();
        PlayerPrefs.SetInt("Reset", 1);
    }

    /// <summary>
    /// RemoveAllListeners is needed because the same confirm button also serves
    /// ResetAllPressedNeedConfirm. Without it, one click would run every action added earlier, such
    /// as both delete and override.
    /// </summary>
    public void SaveOverrideNeedConfirm(string SaveName)
    {
        MoreInfo_ConfirmText.text = "Are you sure that you want to override this save?";
        MoreInfo_ConfirmWindow.SetActive(true);
        MoreInfo_ConfirmButton.onClick.RemoveAllListeners();
        MoreInfo_ConfirmButton.onClick.AddListener(() => SaveAllPressed(SaveName));
    }

    /// <summary>
    /// Saving to the active save, or to a save never set up, happens at once. Saving over another
    /// save that has setupCompleted 1 asks for confirmation first.
    /// </summary>
    public void SavePressed(string SaveName)
    {
        if(SaveName == AllItems.instance.currentSaveName)
        {
            SaveAllPressed(SaveName);
        }
        else
        {

            if (PlayerPrefs.GetInt(SaveName + "setupCompleted", 0) == 1) //already used save
            {
                //create window asking for confirmation to override save
                SaveOverrideNeedConfirm(SaveName);

            }
            else //new save
            {
                SaveAllPressed(SaveName);
            }
        }

    }

    /// <summary>
    /// Writes the current game under SaveName and makes it the active save, both in memory and in
    /// the currentSaveName pref. When SaveName was a different save, the data is then reloaded from
    /// it through PrepareForLoad and LoadAll before scene 0 reloads.
    /// </summary>
    public void SaveAllPressed(string SaveName)
    {
        bool ReSave = false;
        if (SaveName != AllItems.instance.currentSaveName) //ano not saving - just loading
        {
            ReSave = true;
        }

        AllItems.instance.SavePlayerPrefs(SaveName);
        AllItems.instance.currentSaveName = SaveName;
        PlayerPrefs.SetString("currentSaveName", SaveName);
        AllItems.instance.SaveAll();

        if (ReSave)
        {
            AllItems.instance.PrepareForLoad();
            AllItems.instance.LoadAll();
        }

        SceneManager.LoadScene(0);
    }

    public void SaveOtherDataOnly()
    {
        AllItems.instance.SaveOtherData();
        RefreshSaveBarStatus();
    }

    /// <summary>
    /// Switches the active save without writing the current game first, so unsaved progress on the
    /// old save is dropped. It then loads that save and reloads scene 0.
    /// </summary>
    public void LoadAllPressed(string SaveName)
    {
        AllItems.instance.currentSaveName = SaveName;

        PlayerPrefs.SetString("currentSaveName", SaveName);
        AllItems.instance.PrepareForLoad();
        AllItems.instance.LoadAll();
        SceneManager.LoadScene(0);
    }

    public void ResetAllPressedNeedConfirm(string SaveName)
    {
        MoreInfo_ConfirmText.text = "Are you sure that you want to delete this save?";
        MoreInfo_ConfirmWindow.SetActive(true);
        MoreInfo_ConfirmButton.onClick.RemoveAllListeners();
        MoreInfo_ConfirmButton.onClick.AddListener(() => ResetAllPressed(SaveName));
    }

    /// <summary>
    /// Deletes SaveName by making it current and resetting it, then loads whichever save the
    /// currentSaveName pref still names. For example, deleting PCS2_ while PCS1_ is active reloads
    /// PCS1_. Deleting the active save reloads that now-empty save.
    /// </summary>
    public void ResetAllPressed(string SaveName)
    {
        AllItems.instance.currentSaveName = SaveName;
        AllItems.instance.ResetProgress();
        // SaveName is reused here to hold the save that was active before the delete. Only
        // currentSaveName was changed in memory; the pref was not.
        SaveName = PlayerPrefs.GetString("currentSaveName", "PCS1_");

        // With Lock set, the active save is forced back to PCS1_. LoadScene does not finish until
        // the next frame, so the code below it still runs.
        if (AllItems.instance.Lock)
        {
            AllItems.instance.currentSaveName = "PCS1_";
            PlayerPrefs.SetString("currentSaveName", "PCS1_");
            AllItems.instance.SavePlayerPrefs("PCS1_");
            LoadAllPressed("PCS1_");
        }

        if (SaveName != AllItems.instance.currentSaveName)
        {
            AllItems.instance.currentSaveName = PlayerPrefs.GetString("currentSaveName", "PCS1_");
            LoadAllPressed(AllItems.instance.currentSaveName);
            
        }
        else
        {
            LoadAllPressed(SaveName);
        }

        RefreshSaveBarStatus();
    }

    /// <summary>
    /// Labels each save button with its stored date pref, or with the empty-save text. Then it
    /// colours only the active save's image with SaveSelectedColor. A save name other than the
    /// three known ones leaves every image neutral.
    /// </summary>
    public void RefreshSaveBarStatus()
    {
        // The counter starts at 1 because the keys are numbered from one: text entry 0 reads
        // PCS1__DATE.
        int i = 1;
        foreach(Text SaveFileTxt in SaveFilesTxt)
        {
            string saveDate = PlayerPrefs.GetString("PCS" + i + "_DATE", string.Empty);
            if(saveDate == string.Empty)
            {
                SaveFileTxt.text = "Empty Save File";
            }
            else
            {
                SaveFileTxt.text = saveDate;
            }
            
            i++;
        }

        foreach(Image SaveFileImg in SaveFilesImg)
        {
            SaveFileImg.color = SaveNeutralColor;
        }

        switch (AllItems.instance.currentSaveName)
        {
            case "PCS1_":
                SaveFilesImg[0].color = SaveSelectedColor;
                break;
            case "PCS2_":
                SaveFilesImg[1].color = SaveSelectedColor;
                break;
            case "PCS3_":
                SaveFilesImg[2].color = SaveSelectedColor;
                break;
        }
    }

    /// <summary>
    /// The window is activated before GoForward so its scale animation can run on an active object.
    /// </summary>
    public void OpenWindowWithScaleAnim(GameObject window)
    {
        window.SetActive(true);
        window.GetComponent<xyScaleAnim>().GoForward();
    }

    /// <summary>
    /// The window plays its shrink animation and is turned off one second later. Turning it off at
    /// once would cut the animation.
    /// </summary>
    public void CloseWindowWithScaleAnim(GameObject window)
    {
        window.GetComponent<xyScaleAnim>().GoBack();
        StartCoroutine(DisableGameObjectAfterDelay(window, 1f));
    }

    IEnumerator DisableGameObjectAfterDelay(GameObject window, float delay)
    {
        yield return new WaitForSeconds(delay);
        DisableGameObject(window);
    }

    /// <summary>
    /// Shows the choice entries for a part type that fits more than one slot, as many as the build
    /// allows. The build must have a motherboard in slot 2 and a case in slot 6, because both are
    /// cast and read here.
    /// </summary>
    public void ChooseSlotToInsertPart(int index)
    {//index: 0 - VGA; 1 - RAM; 3 - SATA; 11 - case coolers;

        MOBO mobo = (MOBO)InventoryScript.PCSlots[InventoryScript.selectedPC][2].transform.GetComponentInChildren<ItemFrame>().item;
        PCCASE pccase = (PCCASE)InventoryScript.PCSlots[InventoryScript.selectedPC][6].transform.GetComponentInChildren<ItemFrame>().item;

        int itMany = 0;

        switch (index)
        {
            case 0:
                // The number of GPU slots is capped by the bridge in slot 18. For example, a
                // motherboard PCIx of 4 with a 2-way bridge gives 2, and with no bridge only one
                // slot is offered.
                if (InventoryScript.PCSlots[InventoryScript.selectedPC][18].transform.GetComponentInChildren<ItemFrame>().item != null && InventoryScript.PCSlots[InventoryScript.selectedPC][18].transform.GetComponentInChildren<ItemFrame>().item.type != -1)
                {
                    BRIDGE br = (BRIDGE)InventoryScript.PCSlots[InventoryScript.selectedPC][18].transform.GetComponentInChildren<ItemFrame>().item;
                    if (mobo.PCIx > br.Ways)
                    {
                        itMany = br.Ways;
                    }
                    else
                    {
                        itMany = mobo.PCIx;
                    }
                }
                else
                {
                    itMany = 1;
                }
                break;
            case 1:
                itMany = mobo.DIMMs;
                break;
            case 3:
                // The number of storage slots is the smaller of the case's and the motherboard's
                // counts. For example, 6 from the case and 4 from the motherboard gives 4.
                if (pccase.supportedDATACount > mobo.SATACount)
                {
                    itMany = mobo.SATACount;
                }
                else
                {
                    itMany = pccase.supportedDATACount;
                }
                break;
            case 11:
                itMany = 3;
                break;
        }

        // All six choice entries are hidden first, so entries from a previous type with more slots
        // do not stay visible.
        for (int i = 0; i < 6; i++)
        {
            SlotSelection[i].SetActive(false);
        }

        // Choice i maps to a build slot. RAM uses 1, then 7 to 11. Storage uses 3, then 13 to 17.
        // GPU uses 0, then 25 to 27. Case coolers use 21 to 23.
        for (int i = 0; i < itMany; i++)
        {
            // The manager's own GameObject is kept as a marker for "no slot". A case without a
            // cooler spot at position i leaves the marker, so that choice stays hidden.
            GameObject slot = this.gameObject;
            switch (index)
            {
                case 1:
                    if (i == 0)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][1];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = 1;
                    }
                    else
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 6];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 6;
                    }
                    break;
                case 3:
                    if (i == 0)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][3];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = 3;
                    }
                    else
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 12];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 12;
                    }
                    break;
                case 0:
                    if (i == 0)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][0];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = 0;
                    }
                    else
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 24];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 24;
                    }
                    break;
                case 11:
                    if(AllItems.instance.debug == true)
                        Debug.Log("TIKRINAM");
                    if(i == 0 && pccase.backCooler == true)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 21];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 21;
                    }
                    else if(i == 1 && pccase.frontCooler == true)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 21];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 21;
                    }
                    else if(i == 2 && pccase.topCooler == true)
                    {
                        slot = InventoryScript.PCSlots[InventoryScript.selectedPC][i + 21];
                        SlotSelection[i].transform.GetComponent<SlotInfo>().SlotIndex = i + 21;
                    }
                    break;
            }

            // The choice entry copies the build slot's empty sprite and current item. This lets
            // the player see what is already fitted before picking.
            if(slot != this.gameObject)
            {
                if(AllItems.instance.debug == true)
                    Debug.Log(slot.transform.name);
                SlotSelection[i].transform.GetChild(0).GetComponent<ItemFrame>().emptySprite = slot.transform.GetChild(0).GetComponent<ItemFrame>().emptySprite;
                SlotSelection[i].transform.GetChild(0).GetComponent<ItemFrame>().item = slot.transform.GetChild(0).GetComponent<ItemFrame>().item;
                SlotSelection[i].transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
                SlotSelection[i].transform.GetComponent<SlotInfo>().RefreshSlotStatus();
                SlotSelection[i].SetActive(true);
            }
            
        }
    }

    /// <summary>
    /// Places SelectedItemSlot's part into the slot picked from the choice entries. It reads the
    /// real build slot from the entry's SlotIndex, then sets that field back to the type's index.
    /// For other item types it only refreshes the part window for the slot already selected.
    /// </summary>
    public void ConfirmSlot(SlotInfo slot)
    {

        if (SelectedItemSlot.item.type == (int)ItemType.ram) //RAM
        {
            InventoryScript.selectedSlot = slot.SlotIndex;
            slot.SlotIndex = 1;

            // The RAM branch treats a type -1 placeholder as empty, while the other branches check
            // only for null.
            if (AllItems.instance.PartInSlotNotNull(InventoryScript.selectedPC, InventoryScript.selectedSlot) == false)
            {
                InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            else
            {
                InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            slot.transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
            slot.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.data) //SATA
        {
            InventoryScript.selectedSlot = slot.SlotIndex;
            slot.SlotIndex = 3;
            if (InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].transform.GetChild(0).GetComponent<ItemFrame>().item == null)
            {
                InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            else
            {
                InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            slot.transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
            slot.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.gpu) //VGA
        {
            InventoryScript.selectedSlot = slot.SlotIndex;
            slot.SlotIndex = 0;
            if (InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].transform.GetChild(0).GetComponent<ItemFrame>().item == null)
            {
                InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            else
            {
                InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            slot.transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
            slot.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
        }
        else if (SelectedItemSlot.item.type == (int)ItemType.caseCooler) //case cooler
        {
            InventoryScript.selectedSlot = slot.SlotIndex;
            slot.SlotIndex = 11;
            if (InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot].transform.GetChild(0).GetComponent<ItemFrame>().item == null)
            {
                InventoryScript.InsertPartToSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            else
            {
                InventoryScript.ReplacePartInSlot(SelectedItemSlot.transform.parent.gameObject);
            }
            slot.transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
            slot.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
        }


        // The part window is refreshed from the build slot just changed.
        PartSpecsScript.PartSpecs(InventoryScript.PCSlots[InventoryScript.selectedPC][InventoryScript.selectedSlot], true, false, true);
    }


    void DisableGameObject(GameObject gameObject)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens one of two store pages depending on Lock.
    /// </summary>
    public void Rate()
    {
        if(AllItems.instance.Lock == true)
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.game");
        }
        else
        {
            Application.OpenURL("https://store.example/apps/details?id=com.example.gameadvanced");
        }
        
    }

    public void GoToBlogTutorial()
    {
        Application.OpenURL("https://game.example/save-backup-guide/");
    }

    public void GoToYTTutorial()
    {
        Application.OpenURL("https://video.example/watch?v=example");
    }

    public void GoToFacebook()
    {
        Application.OpenURL("https://social.example/studio/");
    }

    public void GoToTALNEZOWebsite()
    {
        Application.OpenURL("http://studio.example/");
    }

    public void GoToInstagram()
    {
        Application.OpenURL("https://photos.example/studio/");
    }

    public void GoToYoutube()
    {
        Application.OpenURL("https://video.example/channel/studio");
    }

    public void GoToPCArchitectWebsite()
    {
        Application.OpenURL("http://game.example/");
    }

    public void GoToDiscord()
    {
        Application.OpenURL("https://chat.example/invite/studio");
    }

    /// <summary>
    /// The version label's text depends on Lock, followed by Application.version.
    /// </summary>
    public void RefreshVersionText()
    {
        if(AllItems.instance.Lock == true)
        {
            versionTxt.text = "PC Architect version: " + Application.version;
        }
        else
        {

            versionTxt.text = "PC Architect Advanced version: " + Application.version;
        }
        
    }


    //CONTINUE GAME

    public void GameModeChanged(Dropdown dropdown)
    {
        // While Lock is set, the dropdown is forced back to 0 and gameMode keeps its earlier
        // value, so normal mode is the only choice then.
        if (AllItems.instance.Lock == false)
        {
            gameMode = dropdown.value;
        }
        else
        {
            dropdown.value = 0;
        }

            
        // Choosing a mode resets the start date to that mode's default and writes it into the
        // three input fields. Sandbox starts in its own later year and also shows SandboxStuff.
        if (gameMode == 1) //sandbox
        {
            SandboxStuff.SetActive(true);
            start_year = 2020;
            start_day = 1;
            start_month = 1;
        }
        else //normal
        {
            SandboxStuff.SetActive(false);
            start_year = 2009;
            start_day = 1;
            start_month = 1;
        }
        yearField.text = start_year.ToString();
        monthField.text = start_month.ToString();
        dayField.text = start_day.ToString();
    }

    public void ChangedTutorialMode(Toggle toggle)
    {

        // Stores 1 for tutorial on and -1 for off, under the current save's tutStage key.
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "tutStage", toggle.isOn ? 1 : -1);
    }

    public void ChangedYear(InputField inp)
    {

        // Empty text falls back to the normal start year. Other text goes through int.Parse, which
        // throws a FormatException on text that is not an integer. The year is then clamped to the
        // allowed range.
        start_year = string.IsNullOrEmpty(inp.text) ? 2009 : int.Parse(inp.text);
        if (start_year > 2050)
            start_year = 2050;

        else if (start_year < 2009)
            start_year = 2009;

        // If the current day is past the month's length in monthDayTemplate (29 in a leap-year
        // February), the day is pulled back to that length.
        if (DateScript.monthDayTemplate[this.start_month] < this.start_day)
        {
            // A year divisible by 4 allows day 29 in month 2. If monthDayTemplate gives 30 for a
            // month and the day is 31, the day becomes 30.
            if (this.start_year % 4 == 0 && this.start_month == 2)
                this.start_day = 29;
            else this.start_day = DateScript.monthDayTemplate[this.start_month];

            dayField.text = this.start_day.ToString();
        }
        yearField.text = this.start_year.ToString(); //apsauga nuo not app focus update
    }

    public void ChangedMonth(InputField inp)
    {

        // Empty text means month 1. The clamp must come before the monthDayTemplate lookup below,
        // because month 13 would read beyond the months.
        start_month = string.IsNullOrEmpty(inp.text) ? 1 : int.Parse(inp.text);


        // The month is clamped to 1 to 12 before it is used to index monthDayTemplate.
        if (start_month > 12)
            start_month = 12;

        else if (start_month < 1)
            start_month = 1;

        if (DateScript.monthDayTemplate[this.start_month] < this.start_day)
        {
            if (this.start_year % 4 == 0 && this.start_month == 2)
                this.start_day = 29;
            else this.start_day = DateScript.monthDayTemplate[this.start_month];

            dayField.text = this.start_day.ToString();
        }
        monthField.text = this.start_month.ToString();
    }

    public void ChangedDay(InputField inp)
    {

        // Empty text means day 1. A day longer than the month is pulled back as in ChangedYear,
        // for example 40 becomes 31 in a month of 31. A day below 1, such as 0, becomes 1.
        this.start_day = string.IsNullOrEmpty(inp.text) ? 1 : int.Parse(inp.text);

        if (DateScript.monthDayTemplate[this.start_month] < this.start_day)
        {
            if (this.start_year % 4 == 0 && this.start_month == 2)
                this.start_day = 29;
            else this.start_day = DateScript.monthDayTemplate[this.start_month];

            dayField.text = this.start_day.ToString();
        }

        else if (start_day < 1)
            start_day = 1;

        dayField.text = this.start_day.ToString();
    }

    /// <summary>
    /// Finishes new-game setup. It hides the window, marks the save as set up in the chosen mode,
    /// and writes the start date into otherData before SaveOtherData stores it. It then stores an
    /// empty item-release list, builds new shop stock, empties the cart and reloads scene 0.
    /// </summary>
    public void ContinueFromGameSetup()
    {
        GameStartWindow.SetActive(false);
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "setupCompleted", 1);
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "gameMode", this.gameMode);
        AllItems.instance.otherData.day = start_day;
        AllItems.instance.otherData.month = start_month;
        AllItems.instance.otherData.year = start_year;
        AllItems.instance.SaveAllItemReleaseInfo(new List<Event_ItemRelease>());
        AllItems.instance.SaveOtherData();
        AllItems.instance.GenerateItemStockParts();
        AllItems.instance.ItemsInCart_Generalised.Clear();
        SceneManager.LoadScene(0);
    }

}
