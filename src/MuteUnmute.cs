/*
 * Keeps a mute setting under PlayerPrefs key "muted" (1 is muted, 0 or missing is not) and applies
 * it by pausing AudioListener and swapping the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteUnmute : MonoBehaviour
{
	bool muted = false;
	public Sprite mutedsprt, unmutedsprt;
    public Image buttonImage;
	
	/// <summary>
	/// Restores the saved state on load, so audio stays muted across sessions.
	/// </summary>
	public void Awake()
	{
        RecheckMute();
	}

    public void RecheckMute()
    {
        muted = PlayerPrefs.GetInt("muted", 0) == 1 ? true : false;
        if (muted)
        {
            buttonImage.sprite = mutedsprt;
        }
        else
        {
            buttonImage.sprite = unmutedsprt;
        }
            AudioListener.pause = muted;
    }

    public void Mute_Unmute()
    {
        muted = !muted;
        AudioListener.pause = muted;
        PlayerPrefs.SetInt("muted", (muted ? 1 : 0));

        if (muted)
        {
            buttonImage.sprite = mutedsprt;
        }
        else
        {
            buttonImage.sprite = unmutedsprt;
        }
    }
}
