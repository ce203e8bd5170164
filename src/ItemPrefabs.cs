/*
 * Numbers the item prefabs and offers a random integer helper. Awake writes each prefab's array
 * position into the Index of its info component, starting at 1 so element 0 is skipped; for
 * example, GPUPrefabs[3] gets Index 3. CasePrefabs and the sprite arrays are not numbered.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ItemPrefabs : MonoBehaviour
{
    public GameObject[] GPUPrefabs;
    public GameObject[] RAMPrefabs;
    public GameObject[] MOBOPrefabs;
    public GameObject[] PSUPrefabs;
    public GameObject[] DATAPrefabs;
    public GameObject[] CPUPrefabs;
    public GameObject[] CasePrefabs;
    public Sprite[] CaseH;
    public Sprite[] CaseL;
    public Sprite[] CaseP;

    void Awake()
    {
        // Each prefab from index 1 up must carry the matching info component, or GetComponent
        // returns null and the assignment throws.
        for (int Indx = 1; Indx < GPUPrefabs.Length; Indx++)
        {
            GPUPrefabs[Indx].GetComponent<GraphicsCardInfo>().Index = Indx;
        }
        for (int Indx = 1; Indx < RAMPrefabs.Length; Indx++)
        {
            RAMPrefabs[Indx].GetComponent<RAMInfo>().Index = Indx;
        }
        for (int Indx = 1; Indx < MOBOPrefabs.Length; Indx++)
        {
            MOBOPrefabs[Indx].GetComponent<MotherboardInfo>().Index = Indx;
        }
        for (int Indx = 1; Indx < PSUPrefabs.Length; Indx++)
        {
            PSUPrefabs[Indx].GetComponent<PSUInfo>().Index = Indx;
        }
        for (int Indx = 1; Indx < DATAPrefabs.Length; Indx++)
        {
            DATAPrefabs[Indx].GetComponent<DATAInfo>().Index = Indx;
        }
        for (int Indx = 1; Indx < CPUPrefabs.Length; Indx++)
        {
            CPUPrefabs[Indx].GetComponent<ProcessorInfo>().Index = Indx;
        }
    }

    void Start()
    {
        gameObject.name = "ItemPrefabs";
    }

    /// <summary>
    /// Uses the integer Random.Range, so max is exclusive: GetRandom(0, 3) returns 0, 1 or 2, and
    /// equal bounds return min.
    /// </summary>
    public int GetRandom(int min, int max)
    {
        return Random.Range(min, max);
    }
}
