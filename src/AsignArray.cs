/*
 * A MonoBehaviour exposing a GameObject array for the inspector to fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class AsignArray : MonoBehaviour {

    public GameObject[] Asigned;

}
