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
        BenchUI.MiniGameFinished(Paddle.score);
        gameObject.SetActive(false);
    }
}
