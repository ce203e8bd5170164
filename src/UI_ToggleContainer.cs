/*
 * Groups a toggle with its text label and an associated string value.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UI_ToggleContainer : MonoBehaviour
{
    public Toggle toggle;
    public TextMeshProUGUI label;
    public string value;
}
