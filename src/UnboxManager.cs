/*
 * Moves bought items from the AllItems shipment list into boxes as their shipmentTime counts down,
 * then unboxes them one at a time into the inventory while playing one of two box-opening
 * animations. ShippmentDayOver decrements every shipment and hands off to ShippedParts, which
 * transfers arrived items and re-sorts the remainder with FilterShipment. PressedOnShippmentButton
 * takes the newest boxed item, sets a random overclock ceiling on it, picks the crowbar or knife
 * sequence by price and files the item in the inventory. Screen taps then step through that
 * sequence through unboxType and unboxPhase, and CloseBox1 or CloseBox2 resets it. Each change is
 * saved through AllItems right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnboxManager : MonoBehaviour
{
    public GameObject UnboxIcon;
    public Animator Anim1_Crowbar;
    public Animator Anim1_Panel;
    public Animator Box1PartAnim;
    public Animator Box2PartAnim;
    public Animator Anim2_Knife;
    public Animator Anim2_Panel;
    public GameObject Unboxing1_Front;
    public GameObject Unboxing2_Front;
    public GameObject OpenBoxConfirm;
    public GameObject OpenBoxConfirm2;

    public GameObject ShippmentButton;
    public GameObject PartFromBox;
    public GameObject ScreenTint;

    public AudioSource UnboxingSound1a;
    public AudioSource UnboxingSound1b;
    public AudioSource UnboxingSound2b;

    public Inventory InventoryScript;

    /// <summary>
    /// CloseBox2 sets this to true and RecheckItemsInBoxes sets it to false when boxes remain, so
    /// the debug message there prints once per closed box, not on every recheck.
    /// </summary>
    bool opennext = true;

    public Button UnboxButton;
    /// <summary>
    /// OpenBox1a sets 1 (crowbar) and OpenBox2a sets 2 (knife); PressedOnScreenUnboxing and
    /// PartMoveUP branch on it.
    /// </summary>
    private int unboxType;
    /// <summary>
    /// Counts screen taps on an open box: 1 reveals the part and 2 closes the box, and both close
    /// methods reset it to 0.
    /// </summary>
    private int unboxPhase;


    public Text CrateCountTxt;
    public TutorialManager tutorial;

    public Text ShipmentText;

    // Start is called before the first frame update
    void Start()
    {
        RecheckItemsInBoxes();
        CheckShippmentIndicator();
        Debug.Log("Shippment info: " + AllItems.instance.ItemsInShippment.Count);
    }

    public void ShippmentDayOver()
    {
        // Every pending shipment moves one day closer. The list is saved before ShippedParts runs,
        // so the decrement is kept even when nothing arrives.
        for (int i = 0; i < AllItems.instance.ItemsInShippment.Count; i++)
        {
            AllItems.instance.ItemsInShippment[i].shipmentTime--;
        }
        AllItems.instance.SaveShippment();
        ShippedParts();
    }

    public void ShippedParts()
    {
        bool changed = false;
        for (int i = 0; i < AllItems.instance.ItemsInShippment.Count; i++)
        {
            // After a removal FilterShipment has re-sorted the list, so if the loop continues it
            // restarts at index 0. Example: removing index 2 leaves i at 1, the loop increments it
            // to 2, and this line resets it to 0.
            if(changed)
            {
                i = 0;
                changed = false;
            }
            // A time of zero or less means the item has arrived: it moves to the box list, the
            // shipment is re-sorted and both lists are saved at once.
            if (AllItems.instance.ItemsInShippment[i].shipmentTime < 1)
            {
                changed = true;
                AllItems.instance.ItemsInBoxes.Add(AllItems.instance.ItemsInShippment[i]);
                AllItems.instance.ItemsInShippment.RemoveAt(i);
                FilterShipment();
                AllItems.instance.SaveItemsInBoxes();
                AllItems.instance.SaveShippment();
                PlayerPrefs.SetInt(AllItems.instance.currentSaveName+"bought", 0);
                i--;
                if (tutorial.tutStage == 15)
                    tutorial.NextStage();
                CheckShippmentIndicator();
                RecheckItemsInBoxes();
            }
        }
        // Runs again after the loop so the banner is also refreshed when nothing arrived.
        CheckShippmentIndicator();
    }

    private void CheckShippmentIndicator() {
        // The banner is toggled through the text's parent, so an empty shipment hides the whole
        // panel. Index 0 is taken as the next arrival because FilterShipment keeps the smallest
        // time first. Example: times [2,5] give "2 days", [1] uses "day", and 0 or less gives the
        // arrived message.
        if (AllItems.instance.ItemsInShippment.Count > 0) {
            ShipmentText.transform.parent.gameObject.SetActive(true);
            if (AllItems.instance.ItemsInShippment[0].shipmentTime > 0) {
                if (AllItems.instance.ItemsInShippment[0].shipmentTime == 1)
                    ShipmentText.text = "Shipment will come in: " + AllItems.instance.ItemsInShippment[0].shipmentTime + " day";
                else
                    ShipmentText.text = "Shipment will come in: " + AllItems.instance.ItemsInShippment[0].shipmentTime + " days";
            }
            else
                ShipmentText.text = "All shipment has arrived";
        } else
            ShipmentText.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sorts ItemsInShippment in place, ascending by shipmentTime. It compares every ordered pair,
    /// j greater than i included, and swaps whenever the element at i is smaller; that full double
    /// pass is what leaves the list ascending. Example: [3,1,2] becomes [1,3,2] at i=1 and [1,2,3]
    /// at i=2. Equal times are never swapped.
    /// </summary>
    private void FilterShipment()
    {
        for (int i = 0; i < AllItems.instance.ItemsInShippment.Count; i++)
        {
            for (int j = 0; j < AllItems.instance.ItemsInShippment.Count; j++)
            {
                if(AllItems.instance.ItemsInShippment[i].shipmentTime < AllItems.instance.ItemsInShippment[j].shipmentTime)
                {
                    Item hold = AllItems.instance.ItemsInShippment[i];
                    AllItems.instance.ItemsInShippment[i] = AllItems.instance.ItemsInShippment[j];
                    AllItems.instance.ItemsInShippment[j] = hold;
                }
            }
        }
        AllItems.instance.SaveItemsInBoxes();
        AllItems.instance.SaveShippment();
    }

    public void RecheckItemsInBoxes()
    {
        // The icon shows only while at least one box waits to be opened.
        CrateCountTxt.text = AllItems.instance.ItemsInBoxes.Count.ToString();
        if (AllItems.instance.ItemsInBoxes.Count != 0)
        {
            UnboxIcon.SetActive(true);
            // Logs only in debug mode and only while opennext is still true, since the next line
            // clears it.
            if (AllItems.instance.debug && opennext == true)
                Debug.Log("atidaryk deze");
            opennext = false;

        }
        else
        {
            UnboxIcon.SetActive(false);
            // An empty box list completes tutorial stage 20.
            if (tutorial.tutStage == 20)
                tutorial.NextStage();
        }
            
    }
    /// <summary>
    /// Unboxes the most recently added box at index Count - 1, so ItemsInBoxes must not be empty.
    /// CloseBox1 runs first so that any box still open is reset before the next one is shown.
    /// </summary>
    public void PressedOnShippmentButton()
    {
        CloseBox1();
        Sprite frontSprite = null;
        Sprite panelSprite = null;
        Item item = AllItems.instance.ItemsInBoxes[AllItems.instance.ItemsInBoxes.Count - 1];
        Sprite sprite = item.sprite;
        string name = item.name;
        // item.type is an int compared with ItemType values, and each cast assumes the matching
        // subclass. Only GPU, RAM and CPU get a random overclock ceiling.
        switch (item.type)
        {
            case (int)ItemType.gpu:
                GPU gpu = (GPU)item;
                // Example: ClockSpeed 1500 draws MaxClockSpeed between 1600 and 1800.
                gpu.MaxClockSpeed = Random.Range(gpu.ClockSpeed + 100, gpu.ClockSpeed + 300);
                break;
            case (int)ItemType.ram:
                RAM ram = (RAM)item;
                ram.MaxFrequency = Random.Range(ram.Frequency + 200, ram.Frequency + 500);
                break;
            case (int)ItemType.cpu:
                CPU cpu = (CPU)item;
                // Tiers are tested from the highest releasePrice down, so the first threshold
                // exceeded wins. Example: releasePrice 800 with ClockSpeed 3.6 draws between 3.95
                // and 4.45. A releasePrice of 100 or less leaves MaxClockSpeed unchanged.
                if (cpu.releasePrice > 1500f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.6f, (float)cpu.ClockSpeed + 1.3f);
                } else if (cpu.releasePrice > 1000f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.5f, (float)cpu.ClockSpeed + 1f);
                } else if (cpu.releasePrice > 700f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.35f, (float)cpu.ClockSpeed + 0.85f);
                } else if (cpu.releasePrice > 500f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.3f, (float)cpu.ClockSpeed + 0.75f);
                }
                else if (cpu.releasePrice > 300f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.2f, (float)cpu.ClockSpeed + 0.6f);
                }
                else if (cpu.releasePrice > 200f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.2f, (float)cpu.ClockSpeed + 0.5f);
                }
                else if (cpu.releasePrice > 100f)
                {
                    cpu.MaxClockSpeed = Random.Range((float)cpu.ClockSpeed + 0.2f, (float)cpu.ClockSpeed + 0.3f);
                }
                break;
        }
        // Only PC cases carry front and panel sprites; for any other item both stay null and the
        // box hides those overlays.
        if (item.type == (int)ItemType.pcCase)
        {
            PCCASE pcCase = (PCCASE)item;
            frontSprite = pcCase.spriteFront;
            panelSprite = pcCase.spritePanel;
        }
        // boughtPrice below 150 uses the knife box and 150 or more uses the crowbar box with its
        // sound. Example: 149.99 opens with the knife.
        if (item.boughtPrice < 150f)
        {
            OpenBox2a(sprite, frontSprite, panelSprite, name);
        }
        else
        {
            OpenBox1a(sprite, frontSprite, panelSprite, name);
            UnboxingSound1a.Play();
        }
        // Adds at most one empty per-type list per call, growing toward allItems.Count; the next
        // line indexes by item.type.
        if (AllItems.instance.ItemsInInventory.Count < AllItems.instance.allItems.Count)
            AllItems.instance.ItemsInInventory.Add(new List<Item>());
        AllItems.instance.ItemsInInventory[item.type].Add(item);
        // The new item is last in its type list, so Count - 1 tells InventoryScript which entry to
        // spawn.
        InventoryScript.SpawnOneItem(item.type, AllItems.instance.ItemsInInventory[item.type].Count - 1);
        AllItems.instance.ItemsInBoxes.Remove(item);
        opennext = false;
        RecheckItemsInBoxes();
        AllItems.instance.SaveItemInventory();
        AllItems.instance.SaveItemsInBoxes();
        if (tutorial.tutStage == 16)
            tutorial.NextStage();
    }

    public void UnboxAll()
    {
        // There is no increment: each call removes one item, so the loop ends when ItemsInBoxes is
        // empty. Each call's leading CloseBox1 closes the box the previous call opened.
        for(int i = 0;i < AllItems.instance.ItemsInBoxes.Count;)
        {
            PressedOnShippmentButton();
        }
        // Closes the box left open by the last item.
        CloseBox1();
    }

    public void OpenBox1a(Sprite sprite, Sprite frontSprite, Sprite panelSprite, string name)
    {
        // The overlay children are hidden first so a non-case item does not show the previous
        // case's sprites. They come back only when frontSprite is set.
        Box1PartAnim.transform.GetChild(0).gameObject.SetActive(false);
        Box1PartAnim.transform.GetChild(1).gameObject.SetActive(false);

        Unboxing1_Front.transform.parent.gameObject.SetActive(true);
        Unboxing1_Front.transform.GetChild(0).GetComponent<Text>().text = name;
        unboxType = 1;
        Box1PartAnim.gameObject.GetComponent<Image>().sprite = sprite;
        if (frontSprite != null)
        {
            Box1PartAnim.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Box1PartAnim.transform.GetChild(1).gameObject.SetActive(true);
            Box1PartAnim.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = frontSprite;
            Box1PartAnim.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = panelSprite;
        }
        // The part is not revealed yet; the next screen tap calls OpenBox1b.
        Anim1_Crowbar.Play("CrowbarUnboxingA", 0);
        OpenBoxConfirm.SetActive(true);
        ScreenTint.SetActive(true);
    }

    public void OpenBox2a(Sprite sprite, Sprite frontSprite, Sprite panelSprite, string name)
    {
        Box2PartAnim.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        Box2PartAnim.transform.GetChild(1).gameObject.SetActive(false);
        Unboxing2_Front.transform.parent.gameObject.SetActive(true);
        Unboxing2_Front.transform.GetChild(0).GetComponent<Text>().text = name;
        ScreenTint.SetActive(true);
        unboxType = 2;
        OpenBoxConfirm2.SetActive(true);
        Box2PartAnim.gameObject.GetComponent<Image>().sprite = sprite;
        if(frontSprite != null)
        {
            Box2PartAnim.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Box2PartAnim.transform.GetChild(1).gameObject.SetActive(true);
            Box2PartAnim.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = frontSprite;
            Box2PartAnim.gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = panelSprite;
        }
        // Both animators wait in idle poses until the tap that calls OpenBox2b.
        Anim2_Knife.Play("KnifeUnboxingIdle", 0);
        Anim2_Panel.Play("Box2PanelUnboxingIdle", 0);
    }

    public void OpenBox2b()
    {
        UnboxingSound2b.Play();
        Box2PartAnim.gameObject.SetActive(true);
        Anim2_Knife.Play("KnifeUnboxingA", 0);
        Anim2_Panel.Play("Box2PanelUnboxingB", 0);
        Box2PartAnim.Play("StayInBox", 0);
        // The part rises one second after the cut starts. Invoke finds PartMoveUP by its name
        // string, so renaming that method breaks this call.
        Invoke("PartMoveUP", 1f);
    }

    /// <summary>
    /// For either box type, phase 1 reveals the part and phase 2 closes the box, which resets the
    /// phase to 0. Example with the knife box: the first tap calls OpenBox2b and the second calls
    /// CloseBox2.
    /// </summary>
    public void PressedOnScreenUnboxing()
    {
        unboxPhase++;
        if (unboxType == 1)
        {
            if (unboxPhase == 1)
            {
                OpenBox1b();
            } else if (unboxPhase == 2)
            {
                CloseBox1();
            }
        } else if (unboxType == 2)
        {
            if (unboxPhase == 1)
            {
                OpenBox2b();
            }
            else if (unboxPhase == 2)
            {
                CloseBox2();
            }
        }
        RecheckItemsInBoxes();
    }

    public void OpenBox1b()
    {
        UnboxingSound1b.Play();
        Anim1_Crowbar.Play("CrowbarUnboxingB", 0);
        Anim1_Panel.Play("BoxPanelUnboxingB", 0);
        PartFromBox.SetActive(true);
        // The crowbar box moves the part up at once, while the knife box waits for PartMoveUP.
        Box1PartAnim.Play("MoveUp", 0);
    }

    public void CloseBox2()
    {
        ScreenTint.SetActive(false);
        Box2PartAnim.Play("StayInBox", 0);
        Anim2_Panel.Play("Box2PanelUnboxingIdle", 0);
        Box2PartAnim.gameObject.SetActive(false);
        OpenBoxConfirm2.SetActive(false);
        Unboxing2_Front.transform.parent.gameObject.SetActive(false);
        unboxPhase = 0;
        // Lets RecheckItemsInBoxes log again; the recheck below clears the flag if boxes remain.
        opennext = true;
        RecheckItemsInBoxes();
    }

    public void CloseBox1()
    {
        Box1PartAnim.Play("StayInBox", 0);
        Anim1_Panel.Play("BoxPanelUnboxingIdle", 0);
        Unboxing1_Front.transform.parent.gameObject.SetActive(false);
        OpenBoxConfirm.SetActive(false);
        Box1PartAnim.gameObject.SetActive(false);
        unboxPhase = 0;
        // Also resets the knife box, so this one call closes both box UIs.
        CloseBox2();
        ScreenTint.SetActive(false);
    }

    public void PartMoveUP()
    {
        // Any unboxType other than 1 animates the knife box's part.
        if (unboxType == 1)
        {
            Box1PartAnim.Play("MoveUp", 0);
        } else
        {
            Box2PartAnim.Play("MoveUp", 0);
        }
            
    }
}
