/*
 * CPU item asset extending Item with core, clock, cache and integrated-graphics data;
 * InventoryRestrictions compares its Socket string with a motherboard's CPUSocket and also accepts
 * a few listed cross-socket pairs.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "CPU", menuName = "Inventory/Item/CPU")]
public class CPU : Item
{
    [Header("CPU Specific Info")]
    public int Cores;
    public bool Hyperthreading;
    public bool TurboBoost;
    public bool K;
    public bool T;
    public double ClockSpeed;
    public double MaxClockSpeed;
    public double cache;
    public string Socket;
    public bool integratedGraphics;
    public string igpuName;
    public int igpuClockSpeed;
    public int igpuMaxClockSpeed;
}
