using UnityEngine;

/// Old-version release date holder on a part prefab; only Price reads it.
public class ReleaseDate : MonoBehaviour
{
    public int year;
    public int month;
}
