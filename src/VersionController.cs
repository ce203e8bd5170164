/*
 * Sets each image slot's sprite: a platform-flagged slot takes its Android sprite, and a
 * version-flagged slot then takes the free or advanced sprite according to AllItems.instance.Lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersionController : MonoBehaviour
{
	[Header("Custom Image")]
	public Sprite[] iosImage;

	[Header("Custom Image")]
	public Sprite[] androidImage;

	[Header("Custom Image")]
	public Sprite[] freeImage;

	[Header("Custom Image")]
	public Sprite[] advancedImage;

	[Header("Image Object")]
	public Image[] check_image;

	public bool[] check_platform;

	public bool[] check_version;

	// Start is called before the first frame update
	void Start()
	{
		CheckImage();
	}

	public void CheckImage()
	{
		// iosImage sets only the slot count; the other arrays are indexed up to that length.
		for (int i = 0; i < iosImage.Length; i++)
		{
			if (check_image[i] != null)
			{
				if (check_platform[i])
				{
					check_image[i].sprite = androidImage[i];
				}
				if (check_version != null && check_version.Length > i && check_version[i])
				{
					if (AllItems.instance.Lock)
					{
						check_image[i].sprite = freeImage[i];
					}
					else
					{
						check_image[i].sprite = advancedImage[i];
					}
				}
			}
		}
	}
}
