using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On an Image beside an ItemFrame: shown only while it has something to show.
/// </summary>
public class DeactivateSelf : MonoBehaviour
{
    /// <summary>
    /// Nothing to show is no sprite, or an emptied ItemFrame on this object with no empty sprite
    /// (its Image still holds the old part).
    /// </summary>
    public void Recheck()
    {
        ItemFrame frame = GetComponent<ItemFrame>();
        gameObject.SetActive(GetComponent<Image>().sprite != null && (frame == null || frame.item != null || frame.emptySprite != null));
    }
}
