using UnityEngine;

/// Old-version part holder on a part prefab; only BuildRestrictions and ItemPrefabs read it.
public class MotherboardInfo : MonoBehaviour
{
    public bool Insertable;
    public string CPUSocket;
    public string DIMMType;
    public int Index;
}
