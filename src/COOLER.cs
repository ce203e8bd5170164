/*
 * COOLER item asset extending Item with MaxTDP, temperature reduction, airflow, a second view
 * sprite and a water-cooler flag.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "COOLER", menuName = "Inventory/Item/COOLER")]
public class COOLER : Item {
    [Header("Cooler Specific Info")]
    public int MaxTDP;
    public double TempReduce;
    public double airFlow;
    public Sprite SecondViewSprite;
    public bool WaterCooler;
}
