/*
 * Fills a shop card from its assigned Item: the lock overlay, images, name, shipping time, price,
 * the "new" label and a two-column spec sheet chosen by item type. Refresh runs once from Start
 * and can be called again whenever the item changes. Specs holds the row labels and Specs2 the
 * matching values, one line per row. Every label appended to one must be paired with a value line
 * in the other, or the columns drift out of alignment.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopItemFrame : MonoBehaviour {
    public Item item;

    public Image image;
    public Image image2;
    public Image image3;

    public TextMeshProUGUI Name;
    public TextMeshProUGUI Specs;
    public TextMeshProUGUI Specs2;
    public TextMeshProUGUI Shippment;
    public TextMeshProUGUI Cost;

    public GameObject LockedBackground;
    public Button Buy_Button;
    public Button LockedButton;
    public GameObject label_new;
    private static int year = -1;
    private static int month = -1;

    private void Start() {
        Refresh();
    }

    public void Refresh()
    {
        // A null item returns without touching anything, so the card keeps whatever the previous
        // fill wrote.
        if (item != null) {
            // The overlay shows only when global locking is on, the item is marked Locked, and its
            // index is absent from the unlocked set for its type. Every other combination hides
            // both the button and the background.
            if (AllItems.instance.Lock && item.Locked) {
                // UnlockedList is indexed by the item's type number, and each entry is searched
                // for the item's own index.
                if (!AllItems.instance.UnlockedList[item.type].Contains(item.index)) {
                    if (item.Unlockable) {
                        // The locked button's caption lives on its child at index 1. Unlockable
                        // items read "Unlockable" and the rest read "ADVANCED".
                        LockedButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "Unlockable";
                    } else {
                        LockedButton.transform.GetChild(1).GetComponent<TextMeshProUGUI>().text = "ADVANCED";
                    }

                    LockedButton.gameObject.SetActive(true);
                    LockedBackground.SetActive(true);
                } else {
                    LockedButton.gameObject.SetActive(false);
                    LockedBackground.SetActive(false);
                }
            } else {
                LockedButton.gameObject.SetActive(false);
                LockedBackground.SetActive(false);
            }

            // Both extra images are hidden by default and re-enabled only by the pcCase branch, so
            // a card refilled with a non-case item does not keep the case sprites.
            image2.gameObject.SetActive(false);
            image3.gameObject.SetActive(false);

            image.sprite = item.sprite;
            Name.text = item.name;
            Shippment.text = (item.shipmentTime).ToString();
            // The price gets a trailing dollar sign, so a price of 120 shows as "120 $".
            Cost.text = item.currentPrice + " $";
            // label_new may be left unassigned; the check skips it then.
            if (label_new != null) {
                if (item.isItNew)
                    label_new.SetActive(true);
                else
                    label_new.SetActive(false);
            }

            // Each branch casts the item to the class for its type number; an item whose class
            // does not match its type throws InvalidCastException at the cast.
            switch (item.type) {
            case (int)ItemType.gpu: //Gpu
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                GPU gpu = (GPU)item;
                Specs.text = "VRAM: ";
                Specs2.text = gpu.VRAM + " MB";
                Specs.text += "\nClock Speed: ";
                Specs2.text += "\n" + gpu.ClockSpeed + " MHz";
                Specs.text += "\nShader Cores: ";
                Specs2.text += "\n" + gpu.ShaderCores;
                Specs.text += "\nBandwidth: ";
                Specs2.text += "\n" + gpu.Bandwidth + " GB/s";
                Specs.text += "\nMemory: ";
                Specs2.text += "\n" + gpu.MemoryType;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + gpu.power + " W";

                break;
            case (int)ItemType.ram: //Ram
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                RAM ram = (RAM)item;
                Specs.text = "Type: ";
                Specs2.text = ram.Type;
                Specs.text += "\nCapacity: ";
                Specs2.text += "\n" + ram.Capacity + " GB";
                Specs.text += "\nFrequency: ";
                Specs2.text += "\n" + ram.Frequency + " MHz";
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + ram.power + " W";
                break;
            case (int)ItemType.mobo: //Mobo

                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                MOBO mobo = (MOBO)item;
                // Boolean specs show "+" when true and "-" when false; the first value line is
                // assigned rather than appended, which resets the column.
                Specs.text = "Overclock Boost: ";
                if (mobo.CPUOverclocking)
                    Specs2.text = "+";
                else
                    Specs2.text = "-";

                Specs.text += "\nSocket: ";
                Specs2.text += "\n" + mobo.CPUSocket;

                Specs.text += "\nDIMM Type: ";
                Specs2.text += "\n" + mobo.DIMMType;

                Specs.text += "\nDIMMs: ";
                Specs2.text += "\n" + mobo.DIMMs;

                Specs.text += "\nSATA: ";
                Specs2.text += "\n" + mobo.SATA;

                Specs.text += "\nSATA Count: ";
                Specs2.text += "\n" + mobo.SATACount;

                Specs.text += "\nPCI x16 Count: ";
                Specs2.text += "\n" + mobo.PCIx;

                Specs.text += "\nPower: ";
                Specs2.text += "\n" + mobo.power + " W";
                break;
            case (int)ItemType.data: //Hard Drive

                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                DATA data = (DATA)item;
                Specs.text = "Type: ";
                Specs2.text = data.Type;
                Specs.text += "\nStorage: ";
                Specs2.text += "\n" + data.Storage;
                // The unit follows the flag, so a Storage of 2 with StorageInGB false shows "2
                // TB".
                if (data.StorageInGB)
                    Specs2.text += " GB";
                else
                    Specs2.text += " TB";
                Specs.text += "\nSpeed: ";
                Specs2.text += "\n" + data.Speed;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + data.power + " W";

                break;
            // The PSU branch reads power from the base Item and needs no cast.
            case (int)ItemType.psu:
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                Specs.text = "Power: ";
                Specs2.text = item.power + " W";
                break;
            case (int)ItemType.cpu: //Cpu
                // The CPU sheet can reach nine rows, more than any other type, and uses size 30
                // instead of 35.
                Specs.fontSize = 30;
                Specs2.fontSize = 30;

                CPU cpu = (CPU)item;
                Specs.text = "Hyperthreading: ";
                if (cpu.Hyperthreading)
                    Specs2.text = "+";
                else
                    Specs2.text = "-";
                // The newline is appended on its own here so the Turbo Boost sign lands on the
                // second line beside its label.
                Specs2.text += "\n";
                Specs.text += "\nTurbo Boost: ";
                if (cpu.TurboBoost)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                Specs.text += "\nCores: ";
                Specs2.text += "\n" + cpu.Cores;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + cpu.power + " W";
                Specs.text += "\nClock Speed: ";
                Specs2.text += "\n" + cpu.ClockSpeed + " GHz";
                Specs.text += "\nSocket: ";
                Specs2.text += "\n" + cpu.Socket;
                Specs.text += "\nCache: ";
                Specs2.text += "\n" + cpu.cache + " MB";
                // The iGPU rows are added only with integrated graphics, so the sheet has seven or
                // nine rows.
                if (cpu.integratedGraphics) {
                    Specs.text += "\niGPU Name: ";
                    Specs2.text += "\n" + cpu.igpuName;
                    Specs.text += "\niGPU Clock Speed: ";
                    Specs2.text += "\n" + cpu.igpuClockSpeed + " Mhz";
                }

                break;
            case (int)ItemType.pcCase: // PCCASE
                // Only cases use the second and third images, filled with the front and side-panel
                // sprites.
                image2.gameObject.SetActive(true);
                image3.gameObject.SetActive(true);

                Specs.fontSize = 35;
                Specs2.fontSize = 35;
                PCCASE pccase = (PCCASE)item;
                image2.sprite = pccase.spriteFront;
                image3.sprite = pccase.spritePanel;

                Specs.text = "Max DATAs: ";
                Specs2.text = pccase.supportedDATACount.ToString();
                Specs.text += "\nAir Flow Rating: ";
                // Air flow is shown scaled by 100, so an airFlow of 0.5 reads 50.
                Specs2.text += "\n" + pccase.airFlow * 100;
                Specs.text += "\nFront Cooler slot: ";
                // Each cooler-slot value starts on a new line before its sign is appended,
                // matching the label added just above.
                Specs2.text += "\n";
                if (pccase.frontCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                Specs.text += "\nTop Cooler Slot: ";
                Specs2.text += "\n";
                if (pccase.topCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                Specs.text += "\nBack Cooler slot: ";
                Specs2.text += "\n";
                if (pccase.backCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                break;
            case (int)ItemType.bridge: //GpuBridge
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                BRIDGE bridge = (BRIDGE)item;

                Specs.text = "Additional GPUs: ";
                // Ways counts every GPU the bridge joins, so a 3-way bridge shows 2 additional
                // GPUs.
                Specs2.text = (bridge.Ways-1).ToString();
                Specs.text += "\nSupported: ";
                Specs2.text += "\n" + bridge.Support;

                break;
            case (int)ItemType.gpuCooler: //Cooler
            // GPU and CPU coolers share one branch and rate by TempReduce; a TempReduce of 0.2
            // shows as 20.
            case (int)ItemType.cpuCooler: //Cooler
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                COOLER cooler = (COOLER)item;

                Specs.text = "Air Flow Rating: ";
                Specs2.text = (cooler.TempReduce * 100f).ToString();
                Specs.text += "\nWater Cooler: ";
                Specs2.text += "\n";
                if (cooler.WaterCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                break;
            case (int)ItemType.caseCooler: //Fans
                Specs.fontSize = 35;
                Specs2.fontSize = 35;
                // Reuses the cooler variable from the cooler case; fans are COOLER items too but read
                // airFlow instead of TempReduce.
                cooler = (COOLER)item;
                Specs.text = "Air Flow Rating: ";
                // Fans rate by airFlow under the same label, so a fan and a cooler with equal
                // numbers come from different fields.
                Specs2.text = (cooler.airFlow * 100f).ToString();
                Specs.text += "\nWater Cooler: ";
                Specs2.text += "\n";
                if (cooler.WaterCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                break;
            // Unknown types get empty columns, while the font size keeps whatever the last fill
            // set.
            default:
                Specs.text = string.Empty;
                Specs2.text = string.Empty;
                break;
            }
        }
    }
}
