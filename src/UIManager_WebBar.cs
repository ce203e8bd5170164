/*
 * Invokes the optional inspector-assigned event, so its listeners run before the scene with the
 * given build index is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager_WebBar : MonoBehaviour
{
    [SerializeField]
    UnityEngine.Events.UnityEvent Events_onLoadOtherScene;
    public void LoadScene(int index)
    {
        if (Events_onLoadOtherScene != null)
        {
            Events_onLoadOtherScene.Invoke();
        }
        SceneManager.LoadScene(index);
    }
}
