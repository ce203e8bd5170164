using UnityEngine;

/// <summary>
/// The local shop's buy window.
/// </summary>
public class Store : MonoBehaviour
{
    public MoveTowards BuyWindow;

    /// <summary>
    /// Slides the buy window back out, as after a purchase.
    /// </summary>
    public void StoreQuit()
    {
        BuyWindow.MoveBackward();
    }
}
