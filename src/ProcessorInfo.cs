using UnityEngine;

/// Old-version part holder on a part prefab; only BuildRestrictions and ItemPrefabs read it.
public class ProcessorInfo : MonoBehaviour
{
    public bool Insertable;
    public string Socket;
    public int Index;
}
