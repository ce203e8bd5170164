/*
 * A MonoBehaviour exposing a Color array for the inspector to fill.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AsignColors : MonoBehaviour {

    public Color[] colors;

}
