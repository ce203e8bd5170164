/*
 * Defines serializable enums for item filters: the property to filter on, grouped by component
 * prefix, the variable type of a value, and whether a comparison tests less, equal or more.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public enum FilterType
{
    not_specified = 0, item_name, item_price,
    gpu_clockSpeed, gpu_vram, gpu_memoryType,
    ram_size, ram_frequency, ram_dimm,
    mobo_dimmCount, mobo_pcix16Count, mobo_cpuSocket, mobo_dimmType,
    mobo_sataType, data_storage, data_type,
    psu_power, cpu_clockSpeed, cpu_cores,
    cpu_socket, cpu_hyperthreading, cpu_igpu,
    pcCase_airFlow, pcCase_dataCount, cpuCooler_airFlow,
    gpuCooler_airFlow, pcCaseCooler_airFlow
}

[System.Serializable]
public enum VariableType
{
    _string = 0, _int, _float
}

[System.Serializable]
public enum CompareType
{
    isLess = 0, isEqual, isMore
}
