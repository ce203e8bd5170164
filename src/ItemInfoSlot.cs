/*
 * Fills one item's detail panel from its Item data. Refresh writes the name and sprite, then fills
 * a fixed row of spec bars, each holding a label Text (child 0) and a value Text (child 1). It
 * shows the bars that fit the item's type and hides the rest, and for GPU, RAM and CPU it shows an
 * icon when the speed differs from the stock entry in the AllItems catalogue. Start calls Refresh
 * once. LessInfo and MoreInfo switch between the compact window and the expanded view.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemInfoSlot : MonoBehaviour
{
    /// <summary>
    /// Item whose data is shown. When it is null, Refresh changes nothing, so the panel keeps
    /// whatever it showed before.
    /// </summary>
    public Item Item;

    public Text NameTxt;
    public Image ItemImage;

    /// <summary>
    /// Bar layout Refresh relies on: 0 benchmark score, 1 bought price, 2 to 7 type-specific rows,
    /// 8 power draw. At least nine entries are needed, and every bar must have a Text component on
    /// its first two children.
    /// </summary>
    public GameObject[] SpecsContentBars;
    /// <summary>
    /// These flags only hide the score and power bars. The price bar has no such switch.
    /// </summary>
    public bool displayScore = true;
    public bool displayPower = true;

    public Button MoreInfoButton;
    public xyScaleAnim MoreInfoAnim;
    public GameObject lessInfoWindow;
    /// <summary>
    /// Set only by LessInfo and MoreInfo, so it records which of the two views was last chosen.
    /// </summary>
    public bool moreInfo;
    /// <summary>
    /// Optional. Each use is null-checked, so the panel works without an overclock icon.
    /// </summary>
    public GameObject overclockedIcon;

    // Start is called before the first frame update
    public void Start()
    {
        // Runs only once. Assigning a new Item later does not redraw the panel until Refresh is
        // called again.
        Refresh();
    }
    /// <summary>
    /// Collapses the detail view: the animation runs backwards and the compact window is shown
    /// again. MoreInfo is its mirror.
    /// </summary>
    public void LessInfo()
    {
        moreInfo = false;
        MoreInfoAnim.GoBack();
        lessInfoWindow.SetActive(true);

    }
    public void MoreInfo()
    {
        moreInfo = true;
        MoreInfoAnim.GoForward();
        lessInfoWindow.SetActive(false);
    }
    /// <summary>
    /// Redraws the panel from Item. Shared bars go first, then bars 2 to 7 are all hidden and the
    /// switch turns back on only those its case fills. Bars from an earlier item cannot linger,
    /// because the loop above the switch hides them all first.
    /// </summary>
    public void Refresh()
    {
        if (Item != null)
        {
            NameTxt.text = Item.name;
            ItemImage.sprite = Item.sprite;

            // Enabled on every refresh so that a skin, bridge or thermal paste shown earlier does
            // not leave the button disabled for the next item.
            MoreInfoButton.interactable = true;

            // A benchmark value of exactly 0 counts as "no score", and its bar is hidden even when
            // displayScore is true.
            if (Item.bench_perf != 0 && displayScore == true)
            {
                SpecsContentBars[0].transform.GetChild(1).GetComponent<Text>().text = Item.bench_perf.ToString();
                SpecsContentBars[0].SetActive(true);
            }
            else
            {
                SpecsContentBars[0].SetActive(false);
            }

            SpecsContentBars[1].transform.GetChild(1).GetComponent<Text>().text = Item.boughtPrice.ToString();

            // Shown only for a positive draw, with " w" added, so 450 shows as "450 w". Zero or
            // negative power hides the bar.
            if (Item.power > 0 && displayPower == true)
            {
                SpecsContentBars[8].transform.GetChild(1).GetComponent<Text>().text = Item.power.ToString() + " w";
                SpecsContentBars[8].SetActive(true);
            }
            else
            {
                SpecsContentBars[8].SetActive(false);
            }

            // Cleared before the switch so that types with no speed comparison, such as a
            // motherboard, never keep the icon from a previous item.
            if (overclockedIcon != null)
            {
                overclockedIcon.SetActive(false);
            }

            //deactivate everything to show
            //only show specific bar for the type to show
            for (int j = 2; j < 8; j++)
            {
                SpecsContentBars[j].SetActive(false);
            }

            // Item.type is an int compared with ItemType values. A type with no case here keeps
            // bars 2 to 7 hidden and the more-info button enabled.
            switch (Item.type)
            {
                case (int)ItemType.gpu:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Clock Speed";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((GPU)Item).ClockSpeed.ToString();

                    // Compares the current clock with the catalogue entry at Item.index - 1 in
                    // this type's list. Any difference, higher or lower, shows the overclock icon;
                    // equal values hide it.
                    if (((GPU)Item).ClockSpeed != ((GPU)AllItems.instance.allItems[Item.type][Item.index - 1]).ClockSpeed)
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(false);
                        }
                    }

                    SpecsContentBars[4].SetActive(true);
                    SpecsContentBars[4].transform.GetChild(0).GetComponent<Text>().text = "Shader Cores";
                    SpecsContentBars[4].transform.GetChild(1).GetComponent<Text>().text = ((GPU)Item).ShaderCores.ToString();

                    SpecsContentBars[5].SetActive(true);
                    SpecsContentBars[5].transform.GetChild(0).GetComponent<Text>().text = "Memory Type";
                    SpecsContentBars[5].transform.GetChild(1).GetComponent<Text>().text = ((GPU)Item).MemoryType.ToString();

                    SpecsContentBars[6].SetActive(true);
                    SpecsContentBars[6].transform.GetChild(0).GetComponent<Text>().text = "VRAM";
                    SpecsContentBars[6].transform.GetChild(1).GetComponent<Text>().text = ((GPU)Item).VRAM.ToString();

                    SpecsContentBars[7].SetActive(true);
                    SpecsContentBars[7].transform.GetChild(0).GetComponent<Text>().text = "Bandwith";
                    SpecsContentBars[7].transform.GetChild(1).GetComponent<Text>().text = ((GPU)Item).Bandwidth.ToString();
                    break;
                case (int)ItemType.ram:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Type: ";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((RAM)Item).Type.ToString();

                    SpecsContentBars[4].SetActive(true);
                    SpecsContentBars[4].transform.GetChild(0).GetComponent<Text>().text = "Frequency: ";
                    SpecsContentBars[4].transform.GetChild(1).GetComponent<Text>().text = ((RAM)Item).Frequency.ToString();

                    // Same overclock test as for the GPU, but based on RAM frequency. It sits
                    // between the frequency and capacity rows and does not affect their order.
                    if (((RAM)Item).Frequency != ((RAM)AllItems.instance.allItems[Item.type][Item.index - 1]).Frequency)
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(false);
                        }
                    }

                    SpecsContentBars[5].SetActive(true);
                    SpecsContentBars[5].transform.GetChild(0).GetComponent<Text>().text = "Storage: ";
                    // Capacity always gets " GB", so 16 shows as "16 GB".
                    SpecsContentBars[5].transform.GetChild(1).GetComponent<Text>().text = ((RAM)Item).Capacity + " GB";
                    break;
                case (int)ItemType.mobo:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "CPU Socket: ";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((MOBO)Item).CPUSocket.ToString();

                    SpecsContentBars[4].SetActive(true);
                    SpecsContentBars[4].transform.GetChild(0).GetComponent<Text>().text = "RAM Type: ";
                    SpecsContentBars[4].transform.GetChild(1).GetComponent<Text>().text = ((MOBO)Item).DIMMType.ToString();

                    SpecsContentBars[5].SetActive(true);
                    SpecsContentBars[5].transform.GetChild(0).GetComponent<Text>().text = "SATA Type: ";
                    // SATA is assigned directly with no ToString, so this row takes a string
                    // field.
                    SpecsContentBars[5].transform.GetChild(1).GetComponent<Text>().text = ((MOBO)Item).SATA;

                    // The motherboard fills bars 2 to 5 and 7, leaving bar 6 hidden by the reset
                    // loop. The value shows "+" when CPU overclocking is supported and "-" when it
                    // is not.
                    SpecsContentBars[7].SetActive(true);
                    SpecsContentBars[7].transform.GetChild(0).GetComponent<Text>().text = "CPU Overclocking";
                    SpecsContentBars[7].transform.GetChild(1).GetComponent<Text>().text = ((MOBO)Item).CPUOverclocking ? "+" : "-";
                    break;
                case (int)ItemType.data:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Storage: ";
                    // The unit follows the StorageInGB flag: Storage 2 with the flag false shows
                    // "2 TB", and with it true shows "2 GB".
                    if (((DATA)Item).StorageInGB == true)
                    {
                        SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((DATA)Item).Storage + " GB";
                    }
                    else
                    {
                        SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((DATA)Item).Storage + " TB";
                    }

                    SpecsContentBars[4].SetActive(true);
                    SpecsContentBars[4].transform.GetChild(0).GetComponent<Text>().text = "Speed: ";
                    SpecsContentBars[4].transform.GetChild(1).GetComponent<Text>().text = ((DATA)Item).Speed.ToString();
                    break;

                case (int)ItemType.psu:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Power: ";
                    // The PSU's power field goes into this type row. Bar 8 may show the same
                    // number again with " w" if it is positive and displayPower is set.
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((PSU)Item).power.ToString();
                    break;

                case (int)ItemType.cpu:
                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Clock Speed: ";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = ((CPU)Item).ClockSpeed.ToString();

                    // Overclock test for a CPU, comparing its clock speed with the catalogue entry
                    // at Item.index - 1, as for the GPU.
                    if (((CPU)Item).ClockSpeed != ((CPU)AllItems.instance.allItems[Item.type][Item.index - 1]).ClockSpeed)
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(true);
                        }
                    }
                    else
                    {
                        if (overclockedIcon != null)
                        {
                            overclockedIcon.SetActive(false);
                        }
                    }

                    SpecsContentBars[4].SetActive(true);
                    SpecsContentBars[4].transform.GetChild(0).GetComponent<Text>().text = "Cores: ";
                    SpecsContentBars[4].transform.GetChild(1).GetComponent<Text>().text = ((CPU)Item).Cores.ToString();

                    SpecsContentBars[5].SetActive(true);
                    SpecsContentBars[5].transform.GetChild(0).GetComponent<Text>().text = "Cache: ";
                    SpecsContentBars[5].transform.GetChild(1).GetComponent<Text>().text = ((CPU)Item).cache.ToString();

                    SpecsContentBars[6].SetActive(true);
                    SpecsContentBars[6].transform.GetChild(0).GetComponent<Text>().text = "Socket: ";
                    SpecsContentBars[6].transform.GetChild(1).GetComponent<Text>().text = ((CPU)Item).Socket.ToString();

                    // Bar 7 is filled only for CPUs with integrated graphics. Otherwise it stays
                    // hidden from the reset loop.
                    if (((CPU)Item).integratedGraphics == true)
                    {
                        SpecsContentBars[7].SetActive(true);
                        SpecsContentBars[7].transform.GetChild(0).GetComponent<Text>().text = "IGPU ClockSpeed: ";
                        SpecsContentBars[7].transform.GetChild(1).GetComponent<Text>().text = ((CPU)Item).igpuClockSpeed.ToString();
                    }
                    break;
                case (int)ItemType.pcCase:
                    // A case also swaps the sprites of the image's first two children (front and
                    // panel) and calls Recheck on each, beyond setting the main sprite.
                    ItemImage.transform.GetChild(0).GetComponent<Image>().sprite = ((PCCASE)Item).spriteFront;
                    ItemImage.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();

                    ItemImage.transform.GetChild(1).GetComponent<Image>().sprite = ((PCCASE)Item).spritePanel;
                    ItemImage.transform.GetChild(1).GetComponent<DeactivateSelf>().Recheck();

                    SpecsContentBars[2].SetActive(true);
                    SpecsContentBars[2].transform.GetChild(0).GetComponent<Text>().text = "Temperature";
                    SpecsContentBars[2].transform.GetChild(1).GetComponent<Text>().text = Item.temp.ToString();

                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Air flow rating: ";
                    // The rating is scaled by 100 for display, so an airFlow of 0.5 shows as "50".
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = (((PCCASE)Item).airFlow * 100d).ToString();
                    break;
                case (int)ItemType.cpuCooler:
                    // Cooler types skip the temperature bar (bar 2) and fill only bar 3, under the
                    // same "Air flow rating" label.
                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Air flow rating: ";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = (((COOLER)Item).TempReduce * 100d).ToString();
                    break;
                case (int)ItemType.gpuCooler:
                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Air flow rating: ";
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = (((COOLER)Item).TempReduce * 100d).ToString();
                    break;
                case (int)ItemType.caseCooler:
                    SpecsContentBars[3].SetActive(true);
                    SpecsContentBars[3].transform.GetChild(0).GetComponent<Text>().text = "Air flow rating: ";
                    // Case coolers read airFlow, while CPU and GPU coolers read TempReduce,
                    // although all three use the same label.
                    SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text = (((COOLER)Item).airFlow * 100d).ToString();
                    break;
                case (int)ItemType.skin:
                case (int)ItemType.bridge:
                case (int)ItemType.thermalPaste:
                    // These types have no spec rows. All type bars stay hidden, and the expanded
                    // view cannot be opened.
                    MoreInfoButton.interactable = false;
                    break;
                default:
                    break;
            }
        }
    }
}
