/*
 * Base ScriptableObject for events, holding display data, an EVENT_TYPE tag and spawn settings.
 * BenchmarkInfo reads type to open all its limits for B_GUESS and B_BETTING, and uses spawn_dict
 * as its key into allEvents.
 */
using UnityEngine;

/// Base Event class. All other Events inherit from here
[CreateAssetMenu(fileName = "NewEvent", menuName = "Events/Event")]
[System.Serializable]
public class EventInfo : ScriptableObject
{
    public enum EVENT_TYPE
    { NULL, B_NORMAL, B_FPS_DOLLAR, B_SPONSORED, B_ECO, B_POTATO, B_BETTING, B_FPS_W, B_GUESS,
        B_CHAMP, E_ITEM_RELEASED, E_SHOP_RESTOCK
    }
    
    [Header("EVENT INFO")]
    public string name = "New Event";
    public EVENT_TYPE type;
    public int index = -1;
    public bool isThisBenchmark;
    public Sprite icon;  // Event Image

    public bool unlocked;
    public string description;

    public bool Adv_Lock;

    [Header("GENERATION INFO")]
    public string spawn_dict;
    public int spawn_date;
    public int spawn_repeatIn;
    public int spawn_onSpecificWeekDay;
    public bool spawn_Constant;
}
