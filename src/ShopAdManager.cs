using UnityEngine;

/// <summary>
/// The window that offers a locked part for watching an ad.
/// </summary>
public class ShopAdManager : MonoBehaviour
{
    public GameObject AdWindow;
    public ItemFrame AdItemFrame;

    public void OpenAdWindow(Item item)
    {
        AdItemFrame.item = item;
        AdItemFrame.Recheck();
        AdWindow.SetActive(true);
    }
}
