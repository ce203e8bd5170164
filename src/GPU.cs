/*
 * GPU item asset extending Item with memory, clock and shader data; InventoryRestrictions turns
 * its Architecture string into a brand through ConvertGPUArchitectureToBrand.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "NewItem", menuName = "Inventory/Item/GPU")]
public class GPU : Item {
    public int VRAM;
    public int ClockSpeed;
    public int MaxClockSpeed;
    public int ShaderCores;
    public int Bandwidth;
    public string MemoryType;
    public Sprite OtherViewSprite;
    public string Architecture;
}
