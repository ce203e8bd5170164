using UnityEngine;

/// <summary>
/// The part specs window of the build view: the specs card plus the actions that fit where the
/// part is.
/// </summary>
public class SpecsManager : MonoBehaviour
{
    public ItemInfoSlot PartInfo;

    public GameObject InsertButton, UnableToInsertInfo, SellFromInventoryButton, SellFromSlotButton, OverclockButton;

    /// <summary>
    /// slot is an inventory button (ItemFrame on child 1) when inInventory, else a PC slot
    /// (ItemFrame on child 0). An inventory part can be inserted when it is insertable into the
    /// opened PC; a part in a slot can be sold when no other part sits on it (its slot is
    /// interactable), and a GPU, RAM or CPU overclocked.
    /// </summary>
    public void PartSpecs(GameObject slot, bool insertable, bool inInventory, bool pcOpened)
    {
        PartInfo.Item = slot.transform.GetChild(inInventory ? 1 : 0).GetComponent<ItemFrame>().item;
        PartInfo.Refresh();

        int type = PartInfo.Item.type;
        InsertButton.SetActive(inInventory && insertable && pcOpened);
        UnableToInsertInfo.SetActive(inInventory && !insertable && pcOpened);
        SellFromInventoryButton.SetActive(inInventory);
        SellFromSlotButton.SetActive(!inInventory && slot.GetComponent<SlotInfo>().interactable);
        OverclockButton.SetActive(!inInventory && (type == (int)ItemType.gpu || type == (int)ItemType.ram || type == (int)ItemType.cpu));
    }
}
