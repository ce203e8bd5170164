using System.Collections;
using UnityEngine;

/// <summary>
/// The reward window: the bars listed in its AsignArray grow in along x one after another.
/// </summary>
public class BarsFlowAnim : MonoBehaviour
{
    public float smoothing = 15;

    public void GoForward()
    {
        GameObject[] bars = GetComponent<AsignArray>().Asigned;
        foreach (GameObject bar in bars)
        {
            if (bar != null)
            {
                bar.transform.localScale = new Vector3(0, 1, 1);
            }
        }
        StartCoroutine(Flow(bars));
    }

    IEnumerator Flow(GameObject[] bars)
    {
        foreach (GameObject bar in bars)
        {
            if (bar == null)
            {
                continue;
            }
            // Lerp only approaches 1, so each bar stops at 0.98 and snaps before the next starts.
            while (bar.transform.localScale.x < 0.98f)
            {
                bar.transform.localScale = new Vector3(Mathf.Lerp(bar.transform.localScale.x, 1, smoothing * Time.deltaTime), 1, 1);
                yield return null;
            }
            bar.transform.localScale = Vector3.one;
        }
    }
}
