using UnityEngine;

/// Old-version build screen manager; only BuildRestrictions reads its slots.
public class UiManager : MonoBehaviour
{
    public GameObject[] Slot;
}
