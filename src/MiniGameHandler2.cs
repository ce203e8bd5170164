using System.Collections;
using UnityEngine;

/// <summary>
/// The paddle boost mini-game: once the player stops the paddle, its score goes to the benchmark.
/// </summary>
public class MiniGameHandler2 : MonoBehaviour
{
    public PaddleScript Paddle;
    public BenchmarkUI BenchUI;

    public void StartMiniGame()
    {
        StartCoroutine(WaitForStop());
    }

    IEnumerator WaitForStop()
    {
        while (!Paddle.Stop)
        {
            yield return null;
        }
        // Tiers 1 to 3 on the boost's scale of 220, so the best tier gives the full boost.
        BenchUI.MiniGameFinished(Paddle.score * 220 / 3);
        gameObject.SetActive(false);
    }
}
