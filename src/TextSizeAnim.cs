/*
 * Animates a Text font size between startSize and targetSize in coroutines that take one step
 * every fps seconds. In variation 1, a finished grow shrinks back. In variation 2, a shrink
 * invokes method and then grows, and the end of that grow invokes method2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TextSizeAnim : MonoBehaviour
{
	[Header("REQUIRED STATS")]
	public Text text;
	public int startSize;
	public int targetSize;
	public float increaseBy;

	public float fps;

	[Header("CUSTOMISATION")]

    public int animVariationInProgress;
	public UnityEvent method;
	public UnityEvent method2;

	public bool bool1;
	public void GoForward()
    {
		text.fontSize = startSize;
		StartCoroutine(MoveForward(0));
	}

	public void GoBack()
    {
		text.fontSize = targetSize;
		StartCoroutine(MoveBack(0));
	}


	IEnumerator MoveBack(float t)
    {
        while (text.fontSize - startSize > 1)
        {

			if (increaseBy == 0)
			{
				t += 0.1f;
			}
			else
			{
				t += increaseBy;
			}

			text.fontSize = (int)Mathf.Lerp(text.fontSize, startSize, t);
            if (fps == 0)
            {
				// A zero fps falls back to a 0.04-second wait between steps.
				yield return new WaitForSeconds(0.04f);
			}
            else
            {
				yield return new WaitForSeconds(fps);
			}
		}
		text.fontSize = startSize;

		MoveBackCallback();
	}

    IEnumerator MoveForward(float t)
    {
		while (targetSize - text.fontSize > 1)
		{
			if (increaseBy == 0)
			{
				t += 0.1f;
			}
			else
			{
				t += increaseBy;
			}
			// With a positive step, t rises by increaseBy, or by 0.1 when that is zero, and Lerp
			// clamps t at 1, so the loop ends. Growing from 10 toward 30 with a step of 0.1, the
			// truncated sizes run 12, 15, 19, 23, 26, 28, 29. The loop then stops within 1 of the
			// target, and the size is snapped to 30.
			text.fontSize = (int)Mathf.Lerp(text.fontSize, targetSize, t);
            if (fps == 0)
            {
				yield return new WaitForSeconds(0.04f);
			}
            else
            {
				yield return new WaitForSeconds(fps);
			}
		}
		text.fontSize = targetSize;

		MoveForwardCallback();
	}
    public void MoveForwardCallback()
    {
        if (animVariationInProgress == 1)
        {
			Anim1_stage2();
        }
		if (animVariationInProgress == 2)
		{
			if(method2 != null)
			method2.Invoke();
		}
	}

	public void MoveBackCallback()
	{
		if (animVariationInProgress == 2)
		{
			if(method != null)
			method.Invoke();
			Anim2_stage2();
		}
	}
	public void Anim1_Start()
    {
		animVariationInProgress = 1;
		GoForward();
    }

	void Anim1_stage2()
	{
		animVariationInProgress = 1;
		GoBack();
	}
	public void Anim2_Start()
	{
		animVariationInProgress = 2;
		GoBack();
	}

	void Anim2_stage2()
	{
		animVariationInProgress = 2;
		GoForward();
	}
}
