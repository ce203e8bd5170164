/*
 * A MonoBehaviour exposing one inspector-editable integer, starting at zero.
 */
using UnityEngine; 
using UnityEngine.UI;
using TMPro;

public class Assign_Int : MonoBehaviour {

    public int integer = 0;

}
