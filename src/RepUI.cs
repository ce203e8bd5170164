/*
 * Shows the reputation level as text and the progress inside that level as an Image fill, reading
 * XP, level and per-level XP thresholds from AllItems.instance. GiveXP adds XP, moves the bar
 * toward the new fraction with XPBarFlow and floats a gain label with XPGainFlow, then refreshes
 * the level and its text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RepUI : MonoBehaviour
{
    public Image Rep_Value;
    public Text Rep_LevelTxt;
    public GameObject XPGainObj;
    public RectTransform XPGainTransform;
    public Text XPGainText;
    /// <summary>
    /// x is the anchored y where the gain label starts and y is where it ends; GiveXP puts the
    /// label back at x before XPGainFlow moves it.
    /// </summary>
    public Vector2 XPGainMoveFromTo;

    private void Start()
    {
        AllItems.instance.RefreshRepLevel();
        // Fill is the progress between the lower threshold RepXPTemplate[RepLevel-1] and the upper
        // one RepXPTemplate[RepLevel]; with thresholds 100 and 250 and 160 XP it is 60/150 = 0.4.
        Rep_Value.fillAmount = (float)(AllItems.instance.RepXP - AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel - 1]) / (float)(AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel] - AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel - 1]);
        RefreshRepLevel();
    }

    public void RefreshRepUI()
    {
        Rep_LevelTxt.text = AllItems.instance.RepLevel.ToString();
    }

    public void RefreshRepLevel()
    {
        AllItems.instance.RefreshRepLevel();
        RefreshRepUI();
    }

    public void GiveXP(int XP)
    {
        AllItems.instance.AddXP(XP);
        // The target is worked out before RefreshRepLevel runs at the end, so it is measured
        // against the level held right after AddXP; a result of 1 or more is handled in XPBarFlow.
        StartCoroutine("XPBarFlow", (float)(AllItems.instance.RepXP - AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel - 1]) / (float)(AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel] - AllItems.instance.RepXPTemplate[AllItems.instance.RepLevel - 1]));
        XPGainObj.SetActive(true);
        XPGainTransform.anchoredPosition = new Vector2(XPGainTransform.anchoredPosition.x, XPGainMoveFromTo.x);
        StartCoroutine("XPGainFlow");
        RefreshRepLevel();
    }

    IEnumerator XPBarFlow(float newValue)
    {
        float t = 0;
        while (t < 1)
        {
            // Lerping from the current fill with a growing t eases the bar out; roughly 20 steps
            // of 0.02 s take about 0.4 s.
            Rep_Value.fillAmount = Mathf.Lerp(Rep_Value.fillAmount, newValue, t);
            t += 0.05f;
            yield return new WaitForSeconds(0.02f);
        }
        // A target of 1 or more means the level was filled, so the bar is reset to empty.
        if (newValue >= 1)
        {
            Rep_Value.fillAmount = 0;
        }
        else
        {
            Rep_Value.fillAmount = newValue;
        }

        yield return null;
    }

    IEnumerator XPGainFlow()
    {
        float t = 0;
        while (t < 1)
        {
            XPGainTransform.anchoredPosition = new Vector2(XPGainTransform.anchoredPosition.x, Mathf.Lerp(XPGainMoveFromTo.x, XPGainMoveFromTo.y, t));
            // Inside this band t moves 0.007 per 0.02 s, about 14 steps, instead of 0.05 per 0.015
            // s.
            if(t >= 0.45f && t <= 0.55f)
            {
                t += 0.007f;
                yield return new WaitForSeconds(0.02f);
            }
            else
            {
                t += 0.05f;
                yield return new WaitForSeconds(0.015f);
            }
            //XP gain stay longer at the middle of animation 
        }
        XPGainObj.SetActive(false);

        yield return null;
    }
}
