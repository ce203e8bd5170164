/*
 * Event asset that adds two integer fields, custom_type and custom_index, to EventInfo.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CustomEvent", menuName = "Events/CustomEvent")]
[System.Serializable]
public class CustomEvent : EventInfo
{
    [Header("Specific Event Info")]
    public int custom_type;
    public int custom_index;
}
