/*
 * A MonoBehaviour exposing one Item asset reference for the inspector to set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AssignItem : MonoBehaviour {
    public Item item;
}
