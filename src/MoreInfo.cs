/*
 * Shows a paged help overlay in which each page index selects a background position and size, an
 * optional extra object and a text. ActivateInfo opens a page, and NextInfoPage hides the previous
 * page's extra object and opens the next page. Any index past the end of TextBackgroundPos closes
 * everything through DisableInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreInfo : MonoBehaviour {

    public GameObject Tint;
    public RectTransform TextBackground;
    public Vector2[] TextBackgroundPos, TextBackgroundSize;
    public GameObject[] AdditionalInfo;
    public string[] Texts;

    private int currentPage = 0;

    public void ActivateInfo(int index)
    {
        gameObject.SetActive(true);

        currentPage = index;

        // TextBackgroundSize, AdditionalInfo and Texts are indexed in parallel with
        // TextBackgroundPos and must be at least as long.
        if (index < TextBackgroundPos.Length)
        {
            TextBackground.gameObject.SetActive(true);

            Tint.SetActive(true);

            if (AdditionalInfo[index] != null)
            {
                AdditionalInfo[index].SetActive(true);
            }

            TextBackground.anchoredPosition = TextBackgroundPos[index];
            TextBackground.sizeDelta = TextBackgroundSize[index];
            // Turns typed backslash-t and backslash-n into a real tab and newline and stores the
            // result, so later visits find nothing to replace.
            Texts[index] = Texts[index].Replace("\\t", "\t");
            Texts[index] = Texts[index].Replace("\\n", "\n");
            TextBackground.transform.GetChild(0).GetComponent<Text>().text = Texts[index];
        }
        else
        {
            DisableInfo();
        }
    }

    public void NextInfoPage()
    {
        currentPage += 1;

        if (AdditionalInfo[currentPage - 1] != null)
        {
            AdditionalInfo[currentPage - 1].SetActive(false);
        }
        ActivateInfo(currentPage);
    }

    public void DisableInfo()
    {
        foreach(GameObject g in AdditionalInfo)
        {
            if (g != null)
            {
                g.SetActive(false);
            }
        }

        Tint.SetActive(false);
        TextBackground.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

}
