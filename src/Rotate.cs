/*
 * Flips a card by animating content's x scale between 0 and 1 in a coroutine, one at a time. Each
 * finished grow or shrink calls a callback that reads animVariationInProgress to chain stages.
 * Variation 1 grows with OtherSide shown, shrinks, then hides OtherSide and grows again; variation
 * 2 shrinks then grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public RectTransform content;
	public GameObject OtherSide;

	public float smoothing;

	public bool start_GoForward;
	public bool start_GoBack;

	public bool optimise;

	//customisation
	public int animVariationInProgress = 0;
	Coroutine coroutine;
	void Start()
	{
		if (start_GoForward)
		{
			// Invoke looks the method up by name, so renaming GoForward or GoBack breaks this
			// delayed start without a compile error.
			Invoke("GoForward", 0.5f);
		}
		if (start_GoBack)
		{
			Invoke("GoBack", 0.5f);
		}
	}
	public void GoForward()
	{
		content.localScale = new Vector2(0, 1);
		gameObject.SetActive(true);
		// A flip still running would lerp against this one, so it is stopped first.
		if (coroutine != null)
			StopCoroutine(coroutine);
		coroutine = StartCoroutine(MoveForward());
	}
	public void GoBack()
    {
		content.localScale = new Vector2(1, 1);
		if (coroutine != null)
			StopCoroutine(coroutine);
		// A coroutine cannot start on an inactive object, so a hidden card is left at full scale
		// and does not shrink.
		if (gameObject.activeSelf)
		coroutine = StartCoroutine(MoveBack());
	}

	void SwitchOtherSide(bool on)
    {
		if (OtherSide != null)
        {
			OtherSide.SetActive(on);
		}
	}

	//customisations
	public void AnimVariation1_Start()
	{
		animVariationInProgress = 1;
		content.localScale = new Vector2(0, 1);
		SwitchOtherSide(true);
		GoForward();
	}

	void AnimVariation1_stage2()
	{
		GoBack();
	}
	void AnimVariation1_stage3()
	{
		SwitchOtherSide(false);
		GoForward();
		// The reset still comes before this grow finishes, because the coroutine starts at scale 0
		// and yields first. That grow's callback therefore sees 0 and the chain ends.
		animVariationInProgress = 0;
	}
	public void AnimVariation2_Start()
	{
		animVariationInProgress = 2;
		content.localScale = new Vector2(0, 1);
		GoBack();
	}

	void AnimVariation2_stage2()
	{
		GoForward();
		animVariationInProgress = 0;
	}

	IEnumerator MoveBack()
	{
		// Lerp never reaches 0 exactly, so the loop ends at 0.02 and the scale is then snapped.
		while(content.localScale.x > 0.02f)
		{
			content.localScale = Vector2.Lerp(content.localScale, new Vector2(0,1), smoothing * Time.deltaTime);
			yield return null;
		}
		content.localScale = new Vector2(0, 1);
		MoveBackCallback();
	}
	IEnumerator MoveForward()
	{
		while (content.localScale.x < 0.98f)
		{
			content.localScale = Vector2.Lerp(content.localScale, new Vector2(1, 1), smoothing * Time.deltaTime);
			yield return null;
		}
		content.localScale = new Vector2(1, 1);
		MoveForwardCallback();
	}

	void MoveForwardCallback()
	{
		if (animVariationInProgress == 1)
		{
			AnimVariation1_stage2();
		}
	}
	void MoveBackCallback()
    {
		if (animVariationInProgress == 1)
		{
			AnimVariation1_stage3();
		}
		else if (animVariationInProgress == 2)
		{
			AnimVariation2_stage2();
		}
		// Only a plain shrink hides the card: a variation's stage has just started its following
		// grow on this object, and hiding would cut it off.
		else if(optimise)
        {
			gameObject.SetActive(false);
        }
	}
}
