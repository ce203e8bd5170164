/*
 * MOBO item asset extending Item with socket, memory and expansion data; InventoryRestrictions
 * uses CPUSocket to filter CPUs and DIMMType to filter RAM, whose Type must equal it exactly.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "MOBO", menuName = "Inventory/Item/MOBO")]
public class MOBO : Item {
    public bool CPUOverclocking;
    public bool DualChannelRAM;
    public string CPUSocket;
    public string DIMMType;
    public string PCIType;
    public string SATA;
    public int DIMMs;
    public int PCIx;
    public int SATACount;
    public int manufacturer;
    public Sprite spritePCI;
    public Sprite spriteDIMM;
}
