using System.Collections;
using UnityEngine;

/// <summary>
/// The click-speed boost mini-game: the player's taps within the time go to the benchmark.
/// </summary>
public class MiniGameHandler : MonoBehaviour
{
    public float time;
    public BenchmarkUI BenchUI;

    int taps;

    void OnEnable()
    {
        taps = 0;
        StartCoroutine(CountTaps());
    }

    public void Tap()
    {
        taps++;
    }

    IEnumerator CountTaps()
    {
        yield return new WaitForSeconds(time);
        BenchUI.MiniGameFinished(taps);
        gameObject.SetActive(false);
    }
}
