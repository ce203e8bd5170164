/*
 * Animates an Image's fill between 0 and 1 with coroutines: each step adds increaseAmmount to t,
 * lerps toward the target by t and waits, so the steps grow until t reaches 1 and the fill lands.
 * A finished forward fill clicks the object's Button, if it has one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FillAnim : MonoBehaviour
{
	public Image content;

	public float smoothing;

	public float increaseAmmount;

	public float waitSeconds;

	private int animVariationInProgress;

	/// <summary>
	/// A run already in progress is not stopped; increaseAmmount must be positive or the fill never
	/// finishes.
	/// </summary>
	public void GoForward()
	{
		content.fillAmount = 0f;
		StartCoroutine(MoveForward(0f));
	}

	public void GoBack()
	{
		content.fillAmount = 1f;
		StartCoroutine(MoveBack(0f));
	}

	public void Cancel()
	{
		StopAllCoroutines();
	}

	private IEnumerator MoveBack(float t)
	{
		while (content.fillAmount > 0f)
		{
			t += increaseAmmount;
			content.fillAmount = Mathf.Lerp(content.fillAmount, 0f, t);
			yield return new WaitForSeconds(waitSeconds);
		}
		content.fillAmount = 0f;
		MoveBackCallback();
	}

	private IEnumerator MoveForward(float t)
	{
		while (content.fillAmount < 0.998f)
		{
			t += increaseAmmount;
			content.fillAmount = Mathf.Lerp(content.fillAmount, 1f, t);
			yield return new WaitForSeconds(waitSeconds);
		}
		content.fillAmount = 1f;
		MoveForwardCallback();
	}

	private void MoveForwardCallback()
	{
		if (GetComponent<Button>() != null)
		{
			GetComponent<Button>().onClick.Invoke();
		}
	}

	private void MoveBackCallback()
	{
	}
}
