using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An event's icon on the calendar and in the benchmark chooser.
/// </summary>
public class EventIcon : MonoBehaviour
{
    public EventInfo Event;

    public void Refresh()
    {
        GetComponent<Image>().sprite = Event.icon;
    }
}
