/*
 * PCCASE item asset extending Item with front and panel sprites, which ItemFrame draws on its
 * first two children, plus cooler-position flags and airflow.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "CASE", menuName = "Inventory/Item/CASE")]
public class PCCASE : Item {
    [Header("PC Case Specific Info")]
    public Sprite spriteFront;
    public Sprite spritePanel;
    public int supportedDATACount;
    public bool frontCooler;
    public bool backCooler;
    public bool topCooler;
    public double airFlow;
}
