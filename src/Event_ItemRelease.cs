/*
 * Event asset storing a release day, month and year; Awake sets its type to E_ITEM_RELEASED.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "itemRelease", menuName = "Events/CustomEvents/Event_ItemRelease")]
[System.Serializable]
public class Event_ItemRelease : CustomEvent
{
    [Header("ItemReleaseDate Info")]
    public int custom_day;
    public int custom_month;
    public int custom_year;

    void Awake()
    {
        type = EVENT_TYPE.E_ITEM_RELEASED;
    }
}
