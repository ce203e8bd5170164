/*
 * In scenes with build index 4, writes "Shipping N days" at start into the Text on the parent's
 * fourth child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shipping : MonoBehaviour {
    public int howLong;
    Text howLongText;

    void Start() {
        if (SceneManager.GetActiveScene().buildIndex == 4) {
            howLongText = gameObject.transform.parent.GetChild(3).GetComponent<Text>();
            howLongText.text = "Shipping " + howLong + " days";
        }
    }
}
