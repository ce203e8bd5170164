using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one shop card from item. Refresh can run again after item changes, so every branch sets
/// each label and object it uses rather than relying on prior state.
/// </summary>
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
        // With no item assigned the card keeps whatever it showed before; nothing is cleared.
        if (item != null) {
            // A card is shown locked only when global locking is on, the item is marked locked,
            // and its index is absent from the unlocked list for its type.
            if (AllItems.instance.Lock && item.Locked) {
                if (!AllItems.instance.UnlockedList[item.type].Contains(item.index)) {
                    if (item.Unlockable) {
                        // Child 1 of LockedButton must hold a TextMeshProUGUI, or GetComponent
                        // returns null and this line throws.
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

            // Only the case branch (type 6) shows the extra images; hiding them first stops a
            // reused card from keeping case sprites.
            image2.gameObject.SetActive(false);
            image3.gameObject.SetActive(false);

            image.sprite = item.sprite;
            Name.text = item.name;
            Shippment.text = (item.shipmentTime).ToString();
            Cost.text = item.currentPrice + " $";
            // label_new is optional on the prefab, so it is null-checked, unlike the other
            // references.
            if (label_new != null) {
                if (item.isItNew)
                    label_new.SetActive(true);
                else
                    label_new.SetActive(false);
            }

            // Specs holds labels and Specs2 the values; each label line must be matched by one
            // line in Specs2 or the two columns misalign.
            switch (item.type) {
            case 0: //Gpu
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                // Each cast assumes item.type matches the subclass; a mismatch throws
                // InvalidCastException.
                GPU it0 = (GPU)item;
                Specs.text = "VRAM: ";
                Specs2.text = it0.VRAM + " MB";
                Specs.text += "\nClock Speed: ";
                Specs2.text += "\n" + it0.ClockSpeed + " MHz";
                Specs.text += "\nShader Cores: ";
                Specs2.text += "\n" + it0.ShaderCores;
                Specs.text += "\nBandwidth: ";
                Specs2.text += "\n" + it0.Bandwidth + " GB/s";
                Specs.text += "\nMemory: ";
                Specs2.text += "\n" + it0.MemoryType;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + it0.power + " W";

                break;
            case 1: //Ram
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                RAM it1 = (RAM)item;
                Specs.text = "Type: ";
                Specs2.text = it1.Type;
                Specs.text += "\nCapacity: ";
                Specs2.text += "\n" + it1.Capacity + " GB";
                Specs.text += "\nFrequency: ";
                Specs2.text += "\n" + it1.Frequency + " MHz";
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + it1.power + " W";
                break;
            case 2: //Mobo

                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                MOBO it2 = (MOBO)item;
                Specs.text = "Overclock Boost: ";
                if (it2.CPUOverclocking)
                    Specs2.text = "+";
                else
                    Specs2.text = "-";

                Specs.text += "\nSocket: ";
                Specs2.text += "\n" + it2.CPUSocket;

                Specs.text += "\nDIMM Type: ";
                Specs2.text += "\n" + it2.DIMMType;

                Specs.text += "\nDIMMs: ";
                Specs2.text += "\n" + it2.DIMMs;

                Specs.text += "\nSATA: ";
                Specs2.text += "\n" + it2.SATA;

                Specs.text += "\nSATA Count: ";
                Specs2.text += "\n" + it2.SATACount;

                Specs.text += "\nPCI x16 Count: ";
                Specs2.text += "\n" + it2.PCIx;

                Specs.text += "\nPower: ";
                Specs2.text += "\n" + it2.power + " W";
                break;
            case 3: //Hard Drive

                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                DATA it3 = (DATA)item;
                Specs.text = "Type: ";
                Specs2.text = it3.Type;
                Specs.text += "\nStorage: ";
                Specs2.text += "\n" + it3.Storage;
                // Storage has no unit of its own; StorageInGB picks the suffix, e.g. Storage 2
                // with the flag false shows "2 TB".
                if (it3.StorageInGB)
                    Specs2.text += " GB";
                else
                    Specs2.text += " TB";
                Specs.text += "\nSpeed: ";
                Specs2.text += "\n" + it3.Speed;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + it3.power + " W";

                break;
            // Type 4 has no subclass cast, so only the base power field is shown.
            case 4:
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                Specs.text = "Power: ";
                Specs2.text = item.power + " W";
                break;
            case 5: //Cpu
                // CPU lists up to nine rows with integrated graphics, hence the smaller font.
                Specs.fontSize = 30;
                Specs2.fontSize = 30;

                CPU it5 = (CPU)item;
                Specs.text = "Hyperthreading: ";
                if (it5.Hyperthreading)
                    Specs2.text = "+";
                else
                    Specs2.text = "-";
                // The newline goes after the Hyperthreading value so the Turbo Boost sign lands on
                // the second row.
                Specs2.text += "\n";
                Specs.text += "\nTurbo Boost: ";
                if (it5.TurboBoost)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                Specs.text += "\nCores: ";
                Specs2.text += "\n" + it5.Cores;
                Specs.text += "\nPower: ";
                Specs2.text += "\n" + it5.power + " W";
                Specs.text += "\nClock Speed: ";
                Specs2.text += "\n" + it5.ClockSpeed + " GHz";
                Specs.text += "\nSocket: ";
                Specs2.text += "\n" + it5.Socket;
                Specs.text += "\nCache: ";
                Specs2.text += "\n" + it5.cache + " MB";
                if (it5.integratedGraphics) {
                    Specs.text += "\niGPU Name: ";
                    Specs2.text += "\n" + it5.igpuName;
                    Specs.text += "\niGPU Clock Speed: ";
                    Specs2.text += "\n" + it5.igpuClockSpeed + " Mhz";
                }

                break;
            case 6: // PCCASE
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
                // airFlow is multiplied by 100 for display, e.g. 0.75 shows as 75.
                Specs2.text += "\n" + pccase.airFlow * 100;
                Specs.text += "\nFront Cooler slot: ";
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
            case 8: //GpuBridge
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                BRIDGE it8 = (BRIDGE)item;

                Specs.text = "Additional GPUs: ";
                // Ways counts every GPU joined by the bridge, so the first is subtracted, e.g.
                // Ways 3 shows 2 additional GPUs.
                Specs2.text = (it8.Ways-1).ToString();
                Specs.text += "\nSupported: ";
                Specs2.text += "\n" + it8.Support;

                break;
            // Types 9 and 10 share one layout and both must be COOLER items.
            case 10: //Cooler
            case 9: //Cooler
                Specs.fontSize = 35;
                Specs2.fontSize = 35;

                COOLER it9 = (COOLER)item;

                Specs.text = "Air Flow Rating: ";
                Specs2.text = (it9.TempReduce * 100f).ToString();
                Specs.text += "\nWater Cooler: ";
                Specs2.text += "\n";
                if (it9.WaterCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                break;
            case 11: //Fans
                Specs.fontSize = 35;
                Specs2.fontSize = 35;
                // Reuses the it9 variable from the cooler case; fans are COOLER items too but read
                // airFlow instead of TempReduce.
                it9 = (COOLER)item;
                Specs.text = "Air Flow Rating: ";
                Specs2.text = (it9.airFlow * 100f).ToString();
                Specs.text += "\nWater Cooler: ";
                Specs2.text += "\n";
                if (it9.WaterCooler)
                    Specs2.text += "+";
                else
                    Specs2.text += "-";
                break;
            // Types 7 and any unlisted type show no specs, and the font size is left as it was.
            default:
                Specs.text = string.Empty;
                Specs2.text = string.Empty;
                break;
            }
        }
    }
}
