/*
 * A MonoBehaviour exposing two GameObject references, Obj_1 and Obj_2, for the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AsignGameObjects : MonoBehaviour {
    public GameObject Obj_1;
    public GameObject Obj_2;
}
