/*
 * Animates the intro panel in three moves and then loads scene index 1; three methods open fixed
 * web pages through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	bool next = false, nextN = false;
	Vector3 pabaiga = new Vector3 (0, -283f, 0);
	Vector3 vidurys= new Vector3 (0, 35f, 0);
	Vector3 pradzia= new Vector3 (0, 45f, 0);

	/// <summary>
	/// next and nextN are phase flags. The panel moves at 700 per second to pradzia, then drifts 10
	/// units to vidurys at 10 per second (one second), then travels 318 units to pabaiga at 700 per
	/// second (about 0.45 seconds). Position tests use Unity's approximate Vector3 equality.
	/// </summary>
	void Update () {
		 
		if (this.transform.localPosition != pradzia && next == false) {
			this.transform.localPosition = Vector3.MoveTowards (this.transform.localPosition, pradzia, 700 * Time.deltaTime);	
		}
		if (this.transform.localPosition == pradzia || (next == true && nextN == false)) {
			next = true;
			this.transform.localPosition = Vector3.MoveTowards (transform.localPosition, vidurys, 10 * Time.deltaTime);

		}
		if (this.transform.localPosition == vidurys) {
			nextN = true;
		}
		if(nextN == true)
		{	this.transform.localPosition = Vector2.MoveTowards (transform.localPosition, pabaiga, 700 * Time.deltaTime);
		}

		if (this.transform.localPosition == pabaiga ) {

            SceneManager.LoadScene(1);
		}

	}

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/?fref=ts");
    }
    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
    public void TALNEZO()
    {
        Application.OpenURL("http://www.studio.example/");
    }
}
