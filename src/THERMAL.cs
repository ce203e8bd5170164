/*
 * THERMAL item asset extending Item with a float TempReduce.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "THERMAL", menuName = "Inventory/Item/THERMAL")]
public class THERMAL : Item {
    public float TempReduce;
}
