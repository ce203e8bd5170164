/*
 * Unity component that keeps a UI Text reference and exposes one public parameterless method.
 */
using UnityEngine;
using UnityEngine.UI;
public class RecheckPackagesScript : MonoBehaviour
{
    public Text CrateCountTxt;

    public void RecheckPackages()
    {
    }
}
