/*
 * BRIDGE item asset; InventoryRestrictions compares its Support string with GPU brands.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "BRIDGE", menuName = "Inventory/Item/BRIDGE")]
public class BRIDGE : Item {
    [Header("Type Specific Info")]
    public int Ways;
    public string Support;
}
