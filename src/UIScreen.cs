/*
 * Shows or hides this screen's GameObject, then fires the matching inspector-assigned event;
 * subclasses can override both methods.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIScreen : MonoBehaviour
{
    public string type;
    public Canvas canvas;
    public UIScreen backFromThisScreen;

    [SerializeField] UnityEvent Events_open;
    [SerializeField] UnityEvent Events_close;

    public virtual void OpenWindow()
	{
        this.gameObject.SetActive(true);

        // Runs after activation, so listeners see the screen active.
        if (Events_open != null)
            Events_open.Invoke();
	}

    public virtual void CloseWindow()
	{
        this.gameObject.SetActive(false);

        if (Events_close != null)
            Events_close.Invoke();
	}
}
