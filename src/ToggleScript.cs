/*
 * Each Changed call flips the flag, then shows objectEnabled or objectDisabled to match and hides
 * the other; the flag starts at its serialized value.
 */
using UnityEngine;

public class ToggleScript : MonoBehaviour {
    public GameObject objectEnabled;
    public GameObject objectDisabled;
    public bool enabled;

    public void Changed() {
        enabled = !enabled;
        if (enabled) {
            objectDisabled.SetActive(false);
            objectEnabled.SetActive(true);
        } else {
            objectDisabled.SetActive(true);
            objectEnabled.SetActive(false);
        }
    }
}
