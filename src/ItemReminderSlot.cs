/*
 * Shows or hides a slot's text and image together; only those two child objects change, not this
 * object.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class ItemReminderSlot : MonoBehaviour
{
    public TextMeshProUGUI text;
    public Image image;

    public void Disable()
    {
        text.gameObject.SetActive(false);
        image.gameObject.SetActive(false);
    }

    public void Enable()
    {
        text.gameObject.SetActive(true);
        image.gameObject.SetActive(true);
    }
}
