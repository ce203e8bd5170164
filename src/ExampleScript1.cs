/*
 * Keeps one instance alive across scene loads: the first to wake is stored and kept, and later
 * copies destroy their own GameObject. LoadScene moves to "shop" only from "scene1".
 */
using UnityEngine;
using UnityEngine.UI;


public class ExampleScript1 : MonoBehaviour
{
    public static int money;

    public static ExampleScript1 instance;

    void Awake()
    {
        //only 1 instance
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(instance);
            Debug.Log("Awake: " + instance.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }


    public void LoadScene()
    {
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "scene1")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("shop");
        }
    }

}
