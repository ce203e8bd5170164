/// <summary>
/// Item categories; UnboxManager compares item.type against these values cast to int.
/// </summary>
public enum ItemType
{
    gpu, ram, mobo, data, psu,
    cpu, pcCase, skin, bridge, cpuCooler,
    gpuCooler, caseCooler, thermalPaste, _null
}
