using UnityEngine;

/// <summary>
/// Decides which of one PC's 28 slots can be used, from the parts in the slots' ItemFrames.
/// SlotGroups: 0 overview, 1 board/PSU/case/skin/fans, 2 CPU/cooler/paste, 3 GPUs/bridge/GPU
/// cooler, 4 RAM, 5 storage.
/// </summary>
public class PCRestrictions : MonoBehaviour
{
    public GameObject[] SlotGroups;
    public SlotInfo[] SlotsInfo;

    /// <summary>
    /// The slot each slot's part sits on: the case holds the board, skin and fans; the board holds
    /// GPU, RAM, storage, PSU, CPU, bridge and GPU cooler; the CPU holds cooler and paste; the
    /// bridge holds GPUs 25-27.
    /// </summary>
    static readonly int[] Needs = { 2, 2, 6, 2, 2, 2, -1, 2, 2, 2, 2, 2, 6, 2, 2, 2, 2, 2, 2, 5, 2, 6, 6, 6, 5, 18, 18, 18 };

    /// <summary>
    /// An empty slot is interactable when its part can go in; a filled one when no other part sits
    /// on it, so it can be taken out or replaced.
    /// </summary>
    public void Recheck()
    {
        MOBO mobo = (MOBO)Part(2);
        PCCASE pccase = (PCCASE)Part(6);
        BRIDGE bridge = (BRIDGE)Part(18);

        for (int i = 0; i < SlotsInfo.Length; i++)
        {
            bool usable;
            if (Part(i) != null)
            {
                usable = true;
                for (int j = 0; j < Needs.Length; j++)
                {
                    if (Needs[j] == i && Part(j) != null)
                    {
                        usable = false;
                    }
                }
            }
            else
            {
                usable = Needs[i] == -1 || Part(Needs[i]) != null;
                // RAM 1, 7-11; storage 3, 13-17; GPUs 25-27 (counted as in
                // UIManager.ChooseSlotToInsertPart); fans 21-23 back, front, top.
                if (usable && (i == 1 || (i >= 7 && i <= 11)))
                {
                    usable = (i == 1 ? 0 : i - 6) < mobo.DIMMs;
                }
                else if (usable && (i == 3 || (i >= 13 && i <= 17)))
                {
                    usable = (i == 3 ? 0 : i - 12) < Mathf.Min(pccase.supportedDATACount, mobo.SATACount);
                }
                else if (usable && i >= 25)
                {
                    usable = i - 24 < Mathf.Min(mobo.PCIx, bridge.Ways);
                }
                else if (usable && i >= 21 && i <= 23)
                {
                    usable = i == 21 ? pccase.backCooler : i == 22 ? pccase.frontCooler : pccase.topCooler;
                }
            }
            SlotsInfo[i].interactable = usable;
            SlotsInfo[i].RefreshSlotStatus();
        }
    }

    Item Part(int slot)
    {
        return SlotsInfo[slot].transform.GetChild(0).GetComponent<ItemFrame>().item;
    }
}
