using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One build slot button; child 0 is the ItemFrame with the part. state: 0 normal, 1 can take the
/// selected part, 2 empty and locked, 3 chosen.
/// </summary>
public class SlotInfo : MonoBehaviour
{
    public int state;
    public int SlotIndex;
    public bool interactable = true;

    public Text NameText;
    /// <summary>
    /// The label of the empty slot.
    /// </summary>
    public string Name;

    public Color NormalColor, AvailableColor, LockedColor, SelectedColor;

    public void RefreshColor()
    {
        Color[] colors = { NormalColor, AvailableColor, LockedColor, SelectedColor };
        GetComponent<Image>().color = colors[state];
    }

    public void RefreshSlotStatus()
    {
        Item item = transform.GetChild(0).GetComponent<ItemFrame>().item;
        NameText.text = item != null ? item.name : Name;
        if (!interactable && item == null)
        {
            state = 2;
        }
        else if (state == 2)
        {
            state = 0;
        }
        RefreshColor();
    }
}
