/*
 * Part list button that plays its click sound and passes itself to the Buying component. That
 * component is found once by the object name "StoreBuyer" and cached statically for every button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PartButton : MonoBehaviour
{

    private static Buying buyScript;
    public AudioSource SoundSource;

    void Start()
    {
        if (buyScript == null)
        {
            buyScript = GameObject.Find("StoreBuyer").GetComponent<Buying>();
        }
    }
    public void PartSelected()
    {
        SoundSource.Play();
        buyScript.SpecInfo(gameObject); //display info about button
    }
}
