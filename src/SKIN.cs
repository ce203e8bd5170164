/*
 * SKIN item asset extending Item with a single integer BTCPrice.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "SKIN", menuName = "Inventory/Item/SKIN")]
public class SKIN : Item {
    public int BTCPrice;
}
