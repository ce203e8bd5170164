/*
 * Draws one Item in a UI frame: the frame's Image shows the item's sprite or, with no item, the
 * sprite it started with. Recheck also toggles the Enhanced marker on the parent's third child,
 * fills the first two children with case front and panel sprites, and sets the name text. Start
 * runs it once, and other code calls it again after changing item.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemFrame : MonoBehaviour {

    public Item item;
    public Sprite emptySprite;
    public TextMeshProUGUI Text_name;

    /// <summary>
    /// Caches the inspector-set Image sprite as the empty look before Start's first Recheck can
    /// overwrite it.
    /// </summary>
    void Awake()
    {
        if (emptySprite == null)
        {
            emptySprite = GetComponent<Image>().sprite;
        }
    }

	void Start () {
        Recheck();
	}
	
    public void Recheck()
    {
        if (item != null)
        {
            if (item.sprite != null)
            {
                GetComponent<Image>().sprite = item.sprite;
            }
            // Only GPU, RAM and CPU frames use an Enhanced marker, found at the parent's child
            // index 2 and only if it has an Image; transform.parent must exist here.
            if (item.type == (int)ItemType.gpu || item.type == (int)ItemType.ram || item.type == (int)ItemType.cpu)
            {
                if (transform.parent.childCount > 2 && transform.parent.GetChild(2) != null && transform.parent.GetChild(2).GetComponent<Image>() != null)
                {
                    if (item.Enhanced)
                    {
                        transform.parent.GetChild(2).gameObject.SetActive(true);
                    }
                    else
                    {
                        transform.parent.GetChild(2).gameObject.SetActive(false);
                    }
                }
            }
            if (item.type == (int)ItemType.pcCase)
            {
                // The branch is chosen by the type number, so an item with the case type must
                // really be a PCCASE or this cast throws.
                PCCASE temp = (PCCASE)item;
                transform.GetChild(0).GetComponent<Image>().sprite = temp.spriteFront;
                transform.GetChild(1).GetComponent<Image>().sprite = temp.spritePanel;
                // Called after the sprite is set, so DeactivateSelf's Recheck runs against the new
                // sprite.
                if (transform.GetChild(0).GetComponent<DeactivateSelf>() != null)
                {
                    transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
                }
                if (transform.GetChild(1).GetComponent<DeactivateSelf>() != null)
                {
                    transform.GetChild(1).GetComponent<DeactivateSelf>().Recheck();
                }
            }
            if (Text_name != null)
            {
                Text_name.text = item.name;
            }
        }
        else
        {
            if (emptySprite != null)
            {
                GetComponent<Image>().sprite = emptySprite;
            }
            // An emptied frame also drops what the old part drew: the Enhanced marker, the case
            // front and panel sprites and the name.
            if (transform.parent != null && transform.parent.childCount > 2 && transform.parent.GetChild(2).GetComponent<Image>() != null)
            {
                transform.parent.GetChild(2).gameObject.SetActive(false);
            }
            // Touches at most the first two children, the ones the case branch fills.
            for (int i = 0; i < 2 && i < transform.childCount; i++)
            {
                if (transform.GetChild(i).GetComponent<Image>() != null)
                {
                    transform.GetChild(i).GetComponent<Image>().sprite = null;
                    if (transform.GetChild(i).GetComponent<DeactivateSelf>() != null)
                    {
                        transform.GetChild(i).GetComponent<DeactivateSelf>().Recheck();
                    }
                }
            }
            if (Text_name != null)
            {
                Text_name.text = string.Empty;
            }
        }
    }
}
