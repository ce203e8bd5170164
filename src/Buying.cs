/*
 * Drives the store's part detail window and the purchase of the shown part. A part button passes
 * itself to SpecInfo, which records the chosen item and fills the price, temperature and power
 * texts. It also fills up to eight label/value spec rows according to the item's type, shows or
 * hides the locked-purchase panel and replays the window animations. Buy then acts on that
 * recorded item: if the money covers its current price, it moves a copy from the shop stock into
 * the owned boxes list, charges the price, saves the affected data and leaves the store. SpecInfo
 * must run before Buy or OpenAdWithSelectedPart, since both read SelectedItem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Buying : MonoBehaviour
{
    /// <summary>
    /// Label column of the spec rows. SpecInfo indexes slots 0 to 7, so the array needs at least
    /// eight entries. Each text's parent object is the row that gets shown or hidden.
    /// </summary>
    public Text[] PartSpecstext;
    /// <summary>
    /// Value column, matching PartSpecstext slot for slot, with the same eight-entry minimum.
    /// Values are written as display strings with their units.
    /// </summary>
    public Text[] PartSpecstext2;
    /// <summary>
    /// Shows the selected item's power value with a " W" suffix.
    /// </summary>
    public Text PowerTxt;
    /// <summary>
    /// Shows the selected item's temp value with a " C" suffix.
    /// </summary>
    public Text TempTxt;

    /// <summary>
    /// Refreshed after a purchase so the displayed balance matches the reduced money.
    /// </summary>
    public Cash cashScript;
    public Store storeScript;
    /// <summary>
    /// Detail window that SpecInfo moves forward. Its child 5's child 1 holds the price text.
    /// </summary>
    public MoveTowards windowAnim;
    /// <summary>
    /// Used by Buy to leave the store after a successful purchase.
    /// </summary>
    public Store StoreScript;
    /// <summary>
    /// Text animations replayed on every selection so the spec columns animate in again.
    /// </summary>
    public InfoTextAnim specsTextAnim;
    public InfoTextAnim specsTextAnim2;
    /// <summary>
    /// Receives the bought copy through PartBought after a purchase.
    /// </summary>
    public ShopScrollList ShopSpawnScript;
    private GameObject Part;
    private bool partSelected = false;
    private GameObject buyButton;

    /// <summary>
    /// Preview image of the selected part. Its first two children are overlay images that only the
    /// PC case branch turns on, and it carries its own InfoTextAnim.
    /// </summary>
    public GameObject ItemFrame;

    /// <summary>
    /// Item from the last SpecInfo call. Buy replaces it with the bought copy, so after a purchase
    /// it refers to the copy, not the stock entry.
    /// </summary>
    private Item SelectedItem;

    /// <summary>
    /// Button of the selected part, destroyed by Buy once the part is bought.
    /// </summary>
    public GameObject SelectedButton;

    public TutorialManager tutorial;

    /// <summary>
    /// Panel shown over the buy button while the selected item is still locked.
    /// </summary>
    public GameObject BuyButtonLocked;

    public ShopAdManager adManager;

    /// <summary>
    /// Hands the item from the last SpecInfo call to the ad window. SelectedItem stays null until a
    /// part has been selected.
    /// </summary>
    public void OpenAdWithSelectedPart()
    {
        adManager.OpenAdWindow(SelectedItem);
    }

    /// <summary>
    /// Called with the clicked part button. The button's first child must carry an ItemFrame
    /// component holding the item to show.
    /// </summary>
    public void SpecInfo(GameObject button)
    {
        tutorial.Minimise();
        // The item is kept in a field so Buy and the ad window can act on it later, after this
        // method has returned.
        SelectedItem = button.transform.GetChild(0).GetComponent<ItemFrame>().item;
        SelectedButton = button;

        //turn off ItemFrame overlay
        ItemFrame.transform.GetChild(0).gameObject.SetActive(false);
        ItemFrame.transform.GetChild(1).gameObject.SetActive(false);


        // Every row is re-enabled before the type switch, so each case only has to hide the rows
        // it leaves unused. Without this, rows hidden for an earlier item with fewer specs would
        // stay hidden for the next one. The overlays above are cleared the same way, and only the
        // PC case branch turns them back on.
        for (int i = 0; i < 8; i++)
        {
            PartSpecstext[i].transform.parent.gameObject.SetActive(true);
            PartSpecstext2[i].transform.parent.gameObject.SetActive(true);
        }

        buyButton = button.transform.parent.parent.GetChild(0).gameObject;

        Item selectedItem = button.transform.GetChild(0).GetComponent<ItemFrame>().item;
        Text price = windowAnim.gameObject.transform.GetChild(5).GetChild(1).GetComponent<Text>();
        // The price is cast to float before concatenation, so a currentPrice of 149.5 shows as
        // "Cost: 149.5".
        price.text = "Cost: " + (float)selectedItem.currentPrice;

        // These two texts are filled for every type, including thermal paste, which has no spec
        // rows.
        TempTxt.text = selectedItem.temp + " C";
        PowerTxt.text = selectedItem.power + " W";
        ItemFrame.GetComponent<Image>().sprite = selectedItem.sprite;

        //Enabling Lock Panel
        if (AllItems.instance.Lock && selectedItem.Locked)
        {
            // The unlocked list matters only when the global lock setting is on and the item is
            // marked locked. In that case the panel appears unless the item's index is listed
            // under its type number. In every other case the panel is hidden, so a panel left from
            // an earlier selection never carries over.
            if (!AllItems.instance.UnlockedList[selectedItem.type].Contains(selectedItem.index))
            {
                BuyButtonLocked.SetActive(true);
            }
            else
            {
                BuyButtonLocked.SetActive(false);
            }
        }
        else
        {
            BuyButtonLocked.SetActive(false);
        }



        // The switch keys on the type number while each body uses the item's class. Each case
        // writes label text into PartSpecstext and value text into PartSpecstext2, then hides the
        // rows it does not use.
        switch (selectedItem.type)
        {
            case (int)ItemType.gpu: //GPU
                if (selectedItem is GPU) {
                    GPU temp = (GPU)selectedItem;
                    PartSpecstext[0].text = "VRAM: ";
                    PartSpecstext2[0].text = temp.VRAM + " MB";
                    PartSpecstext[1].text = "Clock speed: ";
                    PartSpecstext2[1].text = temp.ClockSpeed + " MHz";
                    PartSpecstext[2].text = "Shader cores: ";
                    PartSpecstext2[2].text = temp.ShaderCores.ToString();
                    PartSpecstext[3].text = "Bandwith: ";
                    PartSpecstext2[3].text = temp.Bandwidth + " GB/s";
                    PartSpecstext[4].text = "Memory type: ";
                    PartSpecstext2[4].text = temp.MemoryType.ToString();
                    // A GPU uses rows 0 to 4, so rows 5 to 7 are hidden.
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                    

                }

                break;
            case (int)ItemType.ram://RAM
                if (selectedItem is RAM){
                    RAM temp = (RAM)selectedItem;
                    // RAM fills only rows 0 to 2. The hiding comes before the writes here, which
                    // changes nothing because hidden rows are not drawn either way.
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                    

                    PartSpecstext[0].text = "Type: ";
                    PartSpecstext2[0].text = temp.Type.ToString();
                    PartSpecstext[1].text = "Capacity: ";
                    PartSpecstext2[1].text = temp.Capacity+" GB";
                    PartSpecstext[2].text = "Frequency: ";
                    PartSpecstext2[2].text = temp.Frequency+" MHz";
                }
                break;
            case (int)ItemType.mobo://MOTHERBOARD
                if (selectedItem is MOBO)
                {


                    MOBO temp = (MOBO)selectedItem;
                    PartSpecstext[0].text = "Overclock Boost: ";
                    // Booleans are shown as "+" for true and "-" for false, the same convention
                    // the CPU and case branches use.
                    if (temp.CPUOverclocking)
                        PartSpecstext2[0].text = "+";
                   else
                        PartSpecstext2[0].text = "-";
                    PartSpecstext[1].text = "CPU Socket: ";
                    PartSpecstext2[1].text = temp.CPUSocket.ToString();
                    PartSpecstext[2].text = "DIMMs: ";
                    PartSpecstext2[2].text = temp.DIMMs.ToString();
                    PartSpecstext[3].text = "DIMM type: ";
                    PartSpecstext2[3].text = temp.DIMMType.ToString();
                    PartSpecstext[4].text = "SATA: ";
                    PartSpecstext2[4].text = temp.SATA.ToString();
                    PartSpecstext[5].text = "PCI 16x count: ";
                    PartSpecstext2[5].text = temp.PCIx.ToString();
                    // The motherboard fills six rows, so only rows 6 and 7 are hidden.
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                }
                break;
            case (int)ItemType.data://Storage
                if (selectedItem is DATA)
                {
                    DATA temp = (DATA)selectedItem;
                    PartSpecstext[0].text = "Type: ";
                    PartSpecstext2[0].text = temp.Type.ToString();
                    PartSpecstext[1].text = "Storage: ";
                    // StorageInGB picks the unit: a Storage of 2 reads "2 GB" when it is true and
                    // "2 TB" when it is false.
                    if (temp.StorageInGB)
                        PartSpecstext2[1].text = temp.Storage + " GB";
                    else
                        PartSpecstext2[1].text = temp.Storage + " TB";
                    PartSpecstext[2].text = "Speed: ";
                    // Speed is given in RPM only when Type equals "HDD" exactly; any other type
                    // string gets Mb/s.
                    if(temp.Type == "HDD")
                        PartSpecstext2[2].text = temp.Speed + " RPM";
                    else
                        PartSpecstext2[2].text = temp.Speed + " Mb/s";
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                }
                break;
            case (int)ItemType.psu://POWER
                if (selectedItem is PSU)
                {
                    PSU temp = (PSU)selectedItem;
                    // A PSU shows a single row with its power, so rows 1 to 7 are hidden.
                    PartSpecstext[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[0].text = "Power: ";
                    PartSpecstext2[0].text = temp.power + " W";
                }
                break;
            case (int)ItemType.cpu: //CPU
                if (selectedItem is CPU)
                {
                    CPU temp = (CPU)selectedItem;
                    PartSpecstext[0].text = "Hyperthreading: ";
                    if (temp.Hyperthreading)
                        PartSpecstext2[0].text = "+";
                    else
                        PartSpecstext2[0].text = "-";
                    PartSpecstext[1].text = "Turbo boost: ";
                    if (temp.TurboBoost)
                        PartSpecstext2[1].text = "+";
                    else
                        PartSpecstext2[1].text = "-";
                    PartSpecstext[2].text = "Cores: ";
                    PartSpecstext2[2].text = temp.Cores.ToString();
                    PartSpecstext[3].text = "Clock speed: ";
                    PartSpecstext2[3].text = temp.ClockSpeed + " GHz";
                    PartSpecstext[4].text = "Socket: ";
                    PartSpecstext2[4].text = temp.Socket.ToString();
                    PartSpecstext[5].text = "Cache: ";
                    PartSpecstext2[5].text = temp.cache + " MB";
                    // Rows 6 and 7 are used only for integrated graphics. When the CPU has it, the
                    // rows stay on from the reset loop; otherwise they are hidden.
                    if (temp.integratedGraphics)
                    {
                        PartSpecstext[6].text = "Integrated Graphics: ";
                        PartSpecstext2[6].text = temp.igpuName;
                        PartSpecstext[7].text = "IGPU clock speed: ";
                        PartSpecstext2[7].text = temp.igpuClockSpeed + " Mhz";
                        
                    }
                    else
                    {
                        PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                        PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                        PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                        PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                    }
                    
                }
                break;
            case (int)ItemType.pcCase:
                // This branch casts without an "is" check, so an item with this type number must
                // be a PCCASE or the cast throws InvalidCastException.
                PCCASE cases = (PCCASE)selectedItem;
                PartSpecstext[0].text = "Max DATAs supported: ";
                PartSpecstext2[0].text = cases.supportedDATACount.ToString();
                PartSpecstext[1].text = "Air Flow Rating: ";
                // airFlow is scaled by 100 for display, so 0.5 reads "50".
                PartSpecstext2[1].text = (cases.airFlow*100).ToString();
                PartSpecstext[2].text = "Front Cooler slot: ";
                if (cases.frontCooler)
                    PartSpecstext2[2].text = "+";
                else
                    PartSpecstext2[2].text = "-";
                PartSpecstext[3].text = "Top Cooler slot: ";
                if (cases.topCooler)
                    PartSpecstext2[3].text = "+";
                else
                    PartSpecstext2[3].text = "-";
                PartSpecstext[4].text = "Back Cooler slot: ";
                if (cases.backCooler)
                    PartSpecstext2[4].text = "+";
                else
                    PartSpecstext2[4].text = "-";
                PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                
                // Only cases use the overlays: both children are switched on and given the front
                // and panel sprites, and they draw over the main sprite as its children.
                ItemFrame.transform.GetChild(0).gameObject.SetActive(true);
                ItemFrame.transform.GetChild(1).gameObject.SetActive(true);

                ItemFrame.GetComponent<Image>().sprite = selectedItem.sprite;

                PCCASE pccase = (PCCASE)selectedItem;

                ItemFrame.transform.GetChild(0).GetComponent<Image>().sprite = pccase.spriteFront;

                ItemFrame.transform.GetChild(1).GetComponent<Image>().sprite = pccase.spritePanel;

                PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                break;
            case (int)ItemType.bridge:
                if (selectedItem is BRIDGE)
                {
                    BRIDGE temp = (BRIDGE)selectedItem;
                    PartSpecstext[0].text = "Additional GPUs: ";
                    // Ways counts every GPU the bridge links, so one is subtracted to give the
                    // extra cards: Ways 3 shows "2".
                    PartSpecstext2[0].text = (temp.Ways-1).ToString();
                    PartSpecstext[1].text = "Supported: ";
                    PartSpecstext2[1].text = temp.Support;

                    PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                }
                break;
            case (int)ItemType.cpuCooler:
                // CPU coolers show TempReduce times 100 as their rating, so 0.2 gives "20".
                // WaterCooler prints as True or False.
                COOLER cooler = (COOLER)selectedItem;
                PartSpecstext[0].text = "Air Flow Rating: ";
                PartSpecstext2[0].text = (cooler.TempReduce *100).ToString();
                PartSpecstext[1].text = "Water Cooler: ";
                PartSpecstext2[1].text = cooler.WaterCooler.ToString();

                PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                break;
            case (int)ItemType.gpuCooler:
                // GPU coolers display exactly like CPU coolers. This reuses the cooler variable
                // declared in the previous case, which stays in scope across the whole switch
                // block.
                cooler = (COOLER)selectedItem;
                PartSpecstext[0].text = "Air Flow Rating: ";
                PartSpecstext2[0].text = (cooler.TempReduce * 100).ToString();
                PartSpecstext[1].text = "Water Cooler: ";
                PartSpecstext2[1].text = cooler.WaterCooler.ToString();

                PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                break;
            case (int)ItemType.caseCooler:
                // Case coolers are rated by airFlow rather than TempReduce and show no
                // water-cooler row.
                cooler = (COOLER)selectedItem;
                if (selectedItem is COOLER)
                {
                    cooler = (COOLER)selectedItem;
                    PartSpecstext[0].text = "Air Flow Rating: ";
                    PartSpecstext2[0].text = (cooler.airFlow *100).ToString();

                    PartSpecstext[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                }

                break;
            case (int)ItemType.thermalPaste:
                if (selectedItem is THERMAL)
                {
                    // Thermal paste has no spec rows, so all eight are hidden and only the price,
                    // power and temperature remain.
                    PartSpecstext[0].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[0].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[1].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[2].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[3].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[4].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[5].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[6].transform.parent.gameObject.SetActive(false);
                    PartSpecstext[7].transform.parent.gameObject.SetActive(false);
                    PartSpecstext2[7].transform.parent.gameObject.SetActive(false);
                }
                break;

        }

        // Runs after all texts are filled, so the frame and both spec columns animate with the new
        // content.
        ItemFrame.GetComponent<InfoTextAnim>().GoBackForward();

        // Moves the detail window forward.
        windowAnim.MoveForward();
        specsTextAnim.GoBackForward();
        specsTextAnim2.GoBackForward();
    }

    /// <summary>
    /// Buys the item from the last SpecInfo call. When the price exceeds the money, nothing in this
    /// method runs.
    /// </summary>
    public void Buy()
    {
        if (SelectedItem.currentPrice <= AllItems.instance.money)
        {
            // At any tutorial stage other than -1, the part's type slot in PartList is marked "+".
            if(tutorial.tutStage != -1) tutorial.PartList[SelectedItem.type] = '+';
            int year = AllItems.instance.otherData.year;
            int month = AllItems.instance.otherData.month;
            int day = AllItems.instance.otherData.day;
            // Debug logging is controlled by the shared AllItems debug flag.
            if (AllItems.instance.debug)Debug.Log(SelectedItem);
            SelectedItem.boughtPrice = SelectedItem.currentPrice;
            // The date is packed into one integer that sorts chronologically: year 12, month 3,
            // day 7 gives 120000 + 300 + 7 = 120307.
            SelectedItem.buyDate = year * 10000 + month * 100 + day;
            // The original is removed from its type's stock list before the copy is made, so the
            // stock no longer holds the bought item.
            AllItems.instance.ItemsInStock[SelectedItem.type].Remove(SelectedItem);
            // boughtPrice is set on the original before this copy is made; buyDate is not
            // serialized, so the copy gets it again.
            SelectedItem = Instantiate(SelectedItem);
            SelectedItem.buyDate = year * 10000 + month * 100 + day;
            // Only the copy goes into the boxes list.
            AllItems.instance.ItemsInBoxes.Add(SelectedItem);
            
            AllItems.instance.money -= (float)SelectedItem.currentPrice;
            // The money is saved straight away, separately from the item lists saved below.
            AllItems.instance.SaveMoney();
            // Destroy takes effect at the end of the frame, so the remaining calls in this method
            // still run.
            Object.Destroy(SelectedButton);
            
            cashScript.RefreshCash();
            // Boxes and stock are saved together so a reload sees the item moved from one list to
            // the other.
            AllItems.instance.SaveItemsInBoxes();
            AllItems.instance.SaveItemStock();

            // PartBought receives the copy, not the stock entry removed above.
            ShopSpawnScript.PartBought(SelectedItem);
            StoreScript.StoreQuit();
        }
    }
}
