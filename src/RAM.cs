/*
 * RAM item asset extending Item; InventoryRestrictions requires Type to equal the installed
 * motherboard's DIMMType exactly.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "RAM", menuName = "Inventory/Item/RAM")]
public class RAM : Item {
    [Header("RAM Specific")]
    public string Type;
    public int Capacity;
    public int Frequency;
    public int MaxFrequency;
    public Sprite OtherViewSprite;
}
