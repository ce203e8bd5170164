using UnityEngine;

/// Old-version part holder on a part prefab; only BuildRestrictions and ItemPrefabs read it.
public class DATAInfo : MonoBehaviour
{
    public bool Insertable;
    public int Index;
}
