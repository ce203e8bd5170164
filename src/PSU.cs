/*
 * PSU item asset that adds no fields to the base Item.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "PSU", menuName = "Inventory/Item/PSU")]
public class PSU : Item { }
