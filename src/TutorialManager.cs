/*
 * Runs a step-by-step tutorial whose progress is one integer, tutStage, saved in PlayerPrefs under
 * the current save name so it survives scene loads. Start reads the saved stage and calls
 * RefreshStage, which shows that stage's windows and texts only when the active scene's build
 * index matches. The same stage can show different content in different scenes. NextStage
 * increments, saves and refreshes; TUT_StageCompleted and TUT_PartInserted call it only when the
 * current stage and game state match. CloseTutorial sets the stage to -1, which no case handles,
 * so later refreshes show nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Thirteen markers read by stage 19. It lists six of them (indices 6, 0, 3, 4, 12 and 9) next
    /// to part names and advances once all six are '+'. They are reset to '-' only when Start runs
    /// in scene 1.
    /// </summary>
    public char[] PartList = new char[13];
    /// <summary>
    /// Saved stage number. It is -1 once the tutorial is closed; otherwise it selects the case
    /// RefreshStage shows, and values past 46 match no case.
    /// </summary>
    public int tutStage;
    /// <summary>
    /// Highlight windows. Their active states carry over between stages, so a stage must hide an
    /// earlier highlight itself when it no longer applies.
    /// </summary>
    public GameObject[] TutWindows;
    public GameObject blur;
    public Dropdown1 dropdown;
    public Text txt_Title;
    public Text txt_Text;
    public GameObject ButtonNext;
    public MoveScaleAnchored Anim;
    public Text animButtonTxt;
    public Button Button_OpenMOBO;
    public Button Button_OpenCPU;
    public Button Button_OpenRAM;
    public UIManagmentSystem Manager_UI;
    public Manager_PartSpawner partSpawner;
    public Manager_Eshop manager_eshop;
    /// <summary>
    /// Passed to partSpawner in stages 6, 10 and 12 to rebuild the shop list.
    /// </summary>
    public List<Item> TutorialItemList;
    /// <summary>
    /// Its selectedPC is the build whose slots stages 28 and 29 inspect.
    /// </summary>
    public Inventory invScript;
    /// <summary>
    /// Clicked from code when stage 29's slot check passes.
    /// </summary>
    public Button backgroundButton;
    /// <summary>
    /// Optional; used only by stage 30 in scene 2.
    /// </summary>
    public MoreInfo moreInfo;
    // Start is called before the first frame update
    public void Start()
    {
        // Only the scene with build index 1 clears the markers, so entering it starts stage 19's
        // checklist with '-' for every part.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            for (int i = 0; i < 13; i++)
            {
                PartList[i] = '-';
            }
        }
        // AllItems.instance must be ready before this Start. The key is the save name plus
        // "tutStage", so each save keeps its own progress, and a missing key means stage 0.
        tutStage = PlayerPrefs.GetInt(AllItems.instance.currentSaveName + "tutStage", 0);
        // Stage 0 opens the first window and blur in any scene, while RefreshStage's case 0
        // repeats this only in scene 0.
        if (tutStage == 0)
        {
            TutWindows[0].SetActive(true);
            blur.SetActive(true);
        }
        RefreshStage();
    }
    /// <summary>
    /// Called at stage 0 this moves to stage 1; at any other stage it simply advances one step.
    /// </summary>
    public void StartTutorial()
    {
        NextStage();
    }
    /// <summary>
    /// Pairs GoForward with the "?" label. SwitchMinimisation and RefreshStage keep the same
    /// pairing, with GoBack shown as "-".
    /// </summary>
    public void Minimise()
    {
        Anim.GoForward();
        animButtonTxt.text = "?";
    }
    public void SwitchMinimisation()
    {
        Anim.Switch();
        // The label follows the state after the switch: open shows "?", closed shows "-".
        if (Anim.isOpen)
        {
            animButtonTxt.text = "?";
        }
        else
        {
            animButtonTxt.text = "-";
        }
    }
    public void RefreshStage()
    {
        // Every refresh first returns the panel to its GoBack state. If Anim is unassigned, the
        // panel state and label are left alone.
        if (Anim != null)
        {
            Anim.GoBack();
            animButtonTxt.text = "-";
        }   
        // Each case acts only in the scenes its checks name. In other scenes the stage is kept but
        // nothing changes until a matching scene runs Start and refreshes again.
        switch (tutStage)
        { 
            case 0:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[tutStage].SetActive(true);
                    blur.SetActive(true);
                }
                break;
            case 1:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    // Reuses window 1 as the text panel and hides the start window 0.
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Starting out";
                    txt_Text.text = "At first you will need to get a PC.";
                    TutWindows[0].SetActive(false);
                }
                break;
            // Opens the scene dropdown and turns off the blur left from stages 0 and 1.
            case 2:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Scene Navigation";
                    txt_Text.text = "Here you can access different scenes.";
                    dropdown.Open();
                    blur.SetActive(false);
                }
                break;
            // Stage 3 spans three scenes. In scene 0 it opens the dropdown only if closed and
            // hides ButtonNext, so moving on needs another call. In scenes 3 and 4, tutStage - 3
            // is 0, so window 0 is the panel there.
            case 3:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    txt_Text.text = "Go to Eshop to find compatible parts for your first PC.";
                    TutWindows[1].SetActive(true);
                    TutWindows[2].SetActive(true);
                    if (!dropdown.isOpen)
                    {
                        dropdown.Open();
                    }
                    ButtonNext.SetActive(false);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 3)
                {
                    TutWindows[tutStage - 3].SetActive(true);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    TutWindows[tutStage - 3].SetActive(true);
                    blur.SetActive(true);
                    txt_Title.text = "Eshop";
                    txt_Text.text = "Here parts are more expensive than in local store but you will find what you need easier.";
                }
                break;
            // tutStage - 4 is 0 here, the same window stage 3 uses in scene 4.
            case 4:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "Eshop";
                    txt_Text.text = "For tutorial purposes you will see very simplified list of parts to make it easier for you to choose";
                    TutWindows[tutStage - 4].SetActive(true);
                }
                break;
            case 5:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "Compatibility";
                    txt_Text.text = "There are 3 parts that need to be compatible with each other or your PC won't work.";
                    TutWindows[0].SetActive(true);
                }
                break;
            // Stages 6, 10 and 12 rebuild the shop from TutorialItemList, switch to the
            // "ShopInventory" window and select a type. A refresh after a reload in scene 4
            // therefore restores the same list.
            case 6:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "1. Motherboard";
                    txt_Text.text = "Motherboard dictates what parts you will be able to use in your PC.";
                    TutWindows[0].SetActive(true);
                    partSpawner.Tutorial_GenerateItemList(TutorialItemList);
                    Manager_UI.SwitchWindows("ShopInventory");
                    manager_eshop.SelectItemType(2);
                    blur.SetActive(false);
                }
                break;
            case 7:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "1. Motherboard";
                    txt_Text.text = "CPU Socket dictates what types of CPUs will be compatible.";
                    TutWindows[0].SetActive(true);
                    blur.SetActive(false);
                }
                break;
            case 8:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "1. Motherboard";
                    txt_Text.text = "DIMM Type dictates what type of RAM you will be able to use.";
                    TutWindows[0].SetActive(true);
                    blur.SetActive(false);
                }
                break;
            // The add-to-cart stages 9, 11, 13 and 14 hide ButtonNext. The advance then comes from
            // another call, such as TUT_StageCompleted with the matching id.
            case 9:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "1. Motherboard";
                    txt_Text.text = "Add motherboard to your cart now";
                    TutWindows[0].SetActive(true);
                    blur.SetActive(false);
                    ButtonNext.SetActive(false);
                }
                break;
            case 10:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "2. CPU";
                    txt_Text.text = "Make sure that your CPU socket is the same as on your motherboard.";
                    TutWindows[0].SetActive(true);
                    TutWindows[1].SetActive(true);
                    blur.SetActive(false);
                    ButtonNext.SetActive(true);
                    partSpawner.Tutorial_GenerateItemList(TutorialItemList);
                    Manager_UI.SwitchWindows("ShopInventory");
                    manager_eshop.SelectItemType(5);
                }
                break;
            case 11:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "2. CPU";
                    txt_Text.text = "Add CPU to your cart now";
                    TutWindows[0].SetActive(true);
                    // Window 1, shown by stage 10, is hidden again once the player is asked to add
                    // the part.
                    TutWindows[1].SetActive(false);
                    blur.SetActive(false);
                    ButtonNext.SetActive(false);
                }
                break;
            case 12:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "3. RAM";
                    txt_Text.text = "Make sure that your RAM DIMM Type is the same as on your motherboard.";
                    TutWindows[0].SetActive(true);
                    TutWindows[1].SetActive(true);
                    blur.SetActive(false);
                    ButtonNext.SetActive(true);
                    partSpawner.Tutorial_GenerateItemList(TutorialItemList);
                    manager_eshop.SelectItemType(1);
                    Manager_UI.SwitchWindows("ShopInventory");
                }
                break;
            case 13:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "3. RAM";
                    txt_Text.text = "Add RAM to your cart now.";
                    TutWindows[0].SetActive(true);
                    TutWindows[1].SetActive(false);
                    blur.SetActive(false);
                    ButtonNext.SetActive(false);
                }
                break;
            case 14:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "BUY";
                    txt_Text.text = "Open your cart and buy the items";
                    TutWindows[0].SetActive(true);
                    TutWindows[1].SetActive(false);
                    blur.SetActive(false);
                    ButtonNext.SetActive(false);
                }
                break;
            // Stage 15 shows one prompt in scene 4 and another in scene 0, because the stage
            // carries over when the scene changes.
            case 15:
                if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    txt_Title.text = "Next step";
                    txt_Text.text = "Great, now let's go home";
                    TutWindows[0].SetActive(true);
                    blur.SetActive(false);
                    ButtonNext.SetActive(false);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Unboxing";
                    txt_Text.text = "Your parts haven't arrived yet, let's skip some days by pressing ''Next day'' ";
                    ButtonNext.SetActive(false);
                }
                break;
            case 16:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Unboxing";
                    txt_Text.text = "Unbox your parts (You can unbox all by long pressing unbox button)";
                    ButtonNext.SetActive(false);
                }
                break;
            // In scene 0 this regenerates the tutorial shop stock on every refresh of stage 17,
            // including the one Start makes after a reload. Scene 1 instead shows the local shop
            // intro with ButtonNext visible.
            case 17:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[9].SetActive(true);
                    txt_Title.text = "Local shop";
                    txt_Text.text = "Let's go to Local Shop and get other parts";
                    if (!dropdown.isOpen)
                    {
                        dropdown.Open();
                    }
                    ButtonNext.SetActive(false);
                    AllItems.instance.GenerateItemStockPartsForTutorial();
                }
                else if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    TutWindows[0].SetActive(true);
                    txt_Title.text = "Local shop";
                    txt_Text.text = "Here prices are cheaper than in eshop but there is less variety";
                    ButtonNext.SetActive(true);
                }
                break;
            case 18:
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    TutWindows[0].SetActive(true);
                    txt_Title.text = "Local shop";
                    txt_Text.text = "You still need 6 components to complete your PC";
                    ButtonNext.SetActive(true);
                }
                break;
            // Builds a checklist from PartList. With markers '+', '+', '-', '+', '+', '+' for
            // case, GPU, storage, PSU, paste and cooler, storage still shows '-' and the stage
            // waits.
            case 19:
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    TutWindows[0].SetActive(true);
                    txt_Title.text = "Local shop";
                    txt_Text.text = "List of required parts: \n\n" + PartList[6] + " PC Case\n" + PartList[0] + " GPU\n" + PartList[3] + " Data storage\n" + PartList[4] + " Power supply\n" + PartList[12] + " Thermal paste\n" +
                        PartList[9] + " CPU cooler\n\n Get all of them (scroll to the right to see more) and try to fit into your budget";
                    // When all six are '+', NextStage runs and refreshes stage 20 inside this
                    // call. ButtonNext is then hidden, since this line runs after that nested
                    // refresh returns.
                    if (PartList[6] == '+' && PartList[0] == '+' && PartList[3] == '+' && PartList[4] == '+' && PartList[12] == '+' && PartList[9] == '+')
                    {
                        NextStage();
                    }
                    ButtonNext.SetActive(false);
                }
                break;
            case 20:
                if (SceneManager.GetActiveScene().buildIndex == 1)
                {
                    TutWindows[0].SetActive(true);
                    txt_Title.text = "Building PC";
                    txt_Text.text = "Great job! Now go home and build your PC.";
                    if (!dropdown.isOpen)
                    {
                        dropdown.Open();
                    }
                }
                // A separate if rather than else-if; only one block can match, since the scene
                // index cannot be both 1 and 0.
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Building PC";
                    txt_Text.text = "First of all unbox all your parts (You can unbox all by long pressing unbox button)";
                    ButtonNext.SetActive(false);
                }
                break;
            case 21:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Building PC";
                    txt_Text.text = "Choose PC space";
                    ButtonNext.SetActive(false);
                }
                break;
            // Stages 22, 23, 25, 28 and 29 are advanced by TUT_PartInserted, which checks for this
            // same stage number.
            case 22:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[3].SetActive(true);
                    txt_Title.text = "Step nr.1";
                    txt_Text.text = "First of all insert PC Case";
                    ButtonNext.SetActive(false);
                }
                break;
            case 23:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[3].SetActive(false);
                    TutWindows[4].SetActive(true);
                    txt_Title.text = "Step nr.2";
                    txt_Text.text = "Now you can insert Motherboard";
                    ButtonNext.SetActive(false);
                }
                break;
            // Hides window 4 from stage 23 and shows ButtonNext again, since this stage is only a
            // notice.
            case 24:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[4].SetActive(false);
                    txt_Title.text = "Restrictions";
                    txt_Text.text = "Notice the lock logo on PC Case. It means that you have to remove other parts before removing it.";
                    ButtonNext.SetActive(true);
                }
                break;
            case 25:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[5].SetActive(true);
                    txt_Title.text = "Step nr.3";
                    txt_Text.text = "Insert Power supply unit";
                    ButtonNext.SetActive(false);
                }
                break;
            case 26:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[5].SetActive(false);
                    TutWindows[6].SetActive(true);
                    txt_Title.text = "Step nr.4";
                    txt_Text.text = "Go to CPU window";
                    ButtonNext.SetActive(false);
                }
                break;
            // Repeats stage 26's text while moving the highlight from window 6 to window 7.
            case 27:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[6].SetActive(false);
                    TutWindows[7].SetActive(true);
                    txt_Title.text = "Step nr.4";
                    txt_Text.text = "Go to CPU window";
                    ButtonNext.SetActive(false);
                }
                break;
            // Brings back windows 3, 4 and 5 from earlier steps; stage 29 hides them again
            // together with window 7.
            case 28:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[7].SetActive(false);
                    TutWindows[3].SetActive(true);
                    TutWindows[4].SetActive(true);
                    TutWindows[5].SetActive(true);
                    txt_Title.text = "Step nr.4";
                    txt_Text.text = "Insert CPU, thermal paste and CPU cooler";
                    ButtonNext.SetActive(false);
                }
                break;
            case 29:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    TutWindows[7].SetActive(false);
                    TutWindows[3].SetActive(false);
                    TutWindows[4].SetActive(false);
                    TutWindows[5].SetActive(false);

                    txt_Title.text = "Continue";
                    txt_Text.text = "You are doing great! Continue to insert other parts.";
                    ButtonNext.SetActive(false);
                }
                break;
            case 30:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Your first PC!";
                    txt_Text.text = "Amazing, let's test your PC in benchmarks.(if Benchmark logo is inactive skip a day)";
                    if (!dropdown.isOpen)
                    {
                        dropdown.Open();
                    }
                    TutWindows[8].SetActive(true);
                    ButtonNext.SetActive(false);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    if(moreInfo != null)
                    {
                        moreInfo.ActivateInfo(0);
                    }
                    
                }
                break;
            // Stages 31 to 38 walk through highlights 10 to 17, each hiding the previous one
            // before showing the next. Stages 36 and 37 hide ButtonNext, so they need another call
            // to move on.
            case 31:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[8].SetActive(false);
                    txt_Title.text = "Choose benchmark";
                    txt_Text.text = "Here you can select from multiple benchmarks. (Slide to select)";
                    TutWindows[10].SetActive(true);
                }
                break;
            case 32:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[10].SetActive(false);
                    txt_Title.text = "Highscore";
                    txt_Text.text = "Here you can see your highscore of selected benchmark";
                    TutWindows[11].SetActive(true);
                }
                break;
            case 33:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[11].SetActive(false);
                    txt_Title.text = "Benchmark Type";
                    txt_Text.text = "Here you can see what type of benchmark this is and on what you should concentrate. For example: in ''3D'' benchmark your GPU will matter more.";
                    TutWindows[12].SetActive(true);
                }
                break;
            case 34:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[12].SetActive(false);
                    txt_Title.text = "Difficulty";
                    txt_Text.text = "Difficulty scales from 1-10. In more difficult benchmarks bots will build better PCs.";
                    TutWindows[13].SetActive(true);
                }
                break;
            case 35:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[13].SetActive(false);
                    txt_Title.text = "Competitor Count";
                    txt_Text.text = "This shows how many opponents you will have to compete with";
                    TutWindows[14].SetActive(true);
                }
                break;
            case 36:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(false);
                    TutWindows[14].SetActive(false);
                    txt_Title.text = "Check Rewards";
                    txt_Text.text = "Press Here to check what rewards you can get if you win this benchmark";
                    TutWindows[15].SetActive(true);
                }
                break;
            case 37:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(false);
                    TutWindows[15].SetActive(false);
                    txt_Title.text = "Go Back";
                    txt_Text.text = "Press Back Button";
                    TutWindows[16].SetActive(true);
                }
                break;
            case 38:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[16].SetActive(false);
                    txt_Title.text = "Additional Requirements";
                    txt_Text.text = "Here you will find additional requirements: Cost of entry, Build price limit, Build wattage limit or even Sponsors.";
                    TutWindows[17].SetActive(true);
                }
                break;
            // Hides window 17 and shows no new highlight.
            case 39:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[17].SetActive(false);
                    txt_Title.text = "Sponsors";
                    txt_Text.text = "If this benchmark has ''sponsor'' requirement you will need to have items of that sponsor in your PC";
                }
                break;
            // Window 18 shown here stays active until stage 42 hides it.
            case 40:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(false);
                    txt_Title.text = "Pick Your PC";
                    txt_Text.text = "First you will need to pick your PC space";
                    TutWindows[18].SetActive(true);
                }
                break;
            // Advances at once, so stage 41 is only passed through. The nested refresh shows stage
            // 42 before this call returns, and a reload at 41 does the same.
            case 41:
                NextStage();
                break;
            case 42:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(true);
                    TutWindows[18].SetActive(false);
                    txt_Title.text = "Pick your PC";
                    txt_Text.text = "Pick your PC by scrolling on this bar";
                    TutWindows[19].SetActive(true);
                }
                break;
            // Window 19 gives way to window 20; stage 44 then hides 20 without showing a new
            // highlight.
            case 43:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(false);
                    TutWindows[19].SetActive(false);
                    txt_Title.text = "Confirm your selection";
                    txt_Text.text = "Press to confirm";
                    TutWindows[20].SetActive(true);
                }
                break;
            case 44:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    ButtonNext.SetActive(false);
                    TutWindows[20].SetActive(false);
                    txt_Title.text = "Go To Benchmark";
                    txt_Text.text = "If your PC fits the criteria for this benchmark go to it. If not then choose different benchmark or try to skip a day";
                }
                break;
            // NextStage has already saved 45; this saves the same value again.
            case 45:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "tutStage", tutStage);
                    TutWindows[1].SetActive(true);
                    txt_Title.text = "Tutorial completed";
                    txt_Text.text = "You have completed the tutorial. If you need more help use buttons with ''i'' icon.";
                }
                break;
            // Closing saves -1, so the first refresh of this stage in scene 0 ends the tutorial.
            case 46:
                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    CloseTutorial();
                }
                break;
        }
    }
    /// <summary>
    /// Saving before the refresh matters when a case calls back into NextStage, as cases 19 and 41
    /// do. Each nested step saves its own number, so the stored stage is the last one reached.
    /// </summary>
    public void NextStage()
    {
        tutStage = tutStage + 1;
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "tutStage", tutStage);
        RefreshStage();
    }
    /// <summary>
    /// Deactivates every window in TutWindows, then stores -1. Start then skips the stage 0 window
    /// and RefreshStage finds no case, so the tutorial stays closed for this save.
    /// </summary>
    public void CloseTutorial()
    {
        foreach (GameObject windows in TutWindows)
        {
            windows.SetActive(false);
        }
        tutStage = -1;
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "tutStage", -1);
        blur.SetActive(false);
    }
    /// <summary>
    /// Advances only when the caller's id equals the current stage, so repeated reports of one
    /// event move on once. At stage 9, TUT_StageCompleted(9) goes to 10; a second
    /// TUT_StageCompleted(9) does nothing.
    /// </summary>
    public void TUT_StageCompleted(int id)
    {
        if (tutStage == id)
        {
            NextStage();
        }
    }
    /// <summary>
    /// The first three checks need both the part type and the stage. Stages 28 and 29 ignore the
    /// type and check slots of invScript.selectedPC on every insertion.
    /// </summary>
    public void TUT_PartInserted(int type)
    {
        if (type == (int)ItemType.pcCase && tutStage == 22)
        {
            NextStage();
        }
        else if (type == (int)ItemType.mobo && tutStage == 23)
        {
            NextStage();
        }
        else if (type == (int)ItemType.psu && tutStage == 25)
        {
            NextStage();
        }
        else if (tutStage == 28)
        {
            // Stage 28 advances once slots 5, 24 and 19 of the selected PC are all filled, in any
            // insertion order.
            if (AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 5) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 24) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 19))
            {
                NextStage();
            }
        }
        else if (tutStage == 29)
        {
            // Stage 29 needs slots 0 to 6 plus 24 and 19 filled. It fires backgroundButton's
            // onClick before advancing to stage 30.
            if (AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 0) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 1) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 2) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 3) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 4) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 5) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 6) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 24) && AllItems.instance.PartInSlotNotNull(invScript.selectedPC, 19))
            {
                backgroundButton.onClick.Invoke();
                NextStage();
            }
        }
    }
}
