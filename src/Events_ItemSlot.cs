/*
 * Shows one item's sprite, name and release date, and hides the slot when it has no item or the
 * item's type is -1.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Events_ItemSlot : MonoBehaviour
{
    public Item item;
    public Image image;
    public TextMeshProUGUI Text_Name;
    public TextMeshProUGUI Text_ReleaseDate;


    public void RefreshSlot()
    {
        if (item != null && item.type != -1)
        {
            image.sprite = item.sprite;

            Text_Name.text = item.name;
            // A packed date of 20240301 shows as "2024 - 3 - 1", with no zero padding.
            Text_ReleaseDate.text = (item.releaseDate / 10000) + " - " + ((item.releaseDate / 100) % 100) + " - " + (item.releaseDate % 100);

            gameObject.SetActive(true);

        }
        else
        {

            gameObject.SetActive(false);

        }
    }
}
