using UnityEngine;

/// Old-version part holder on a part prefab; only BuildRestrictions and ItemPrefabs read it.
public class RAMInfo : MonoBehaviour
{
    public bool Insertable;
    public string Type;
    public int Index;
}
