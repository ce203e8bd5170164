/*
 * Shows the items in AllItems.instance.ItemsInInventory as a grid of reused slot objects, filtered
 * by a dropdown. A dropdown change sets a type index and calls RefreshInventory, which grows the
 * slot pool to the item count, then fills and shows slots in order and hides the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryWindowManager : MonoBehaviour {
    public Dropdown Dropdown_ItemTypeSelection;

    public GameObject Prefab_ItemSlot;
    public RectTransform Content_ItemSlots;
    public GridLayoutGroup ContentGridLayout;

    /// <summary>
    /// Each entry is the ItemFrame inside a spawned prefab, and showing or hiding it acts on that
    /// frame's parent object.
    /// </summary>
    private List<ItemFrame> ItemSlots = new List<ItemFrame>();

    private int selectedItemType = 0;

    private bool gridSizeSet = false;

    void Start() {
        if (!gridSizeSet) SetGridSize();
    }

    public void OnItemSelectionChanged() {
        // Entry 1 maps to -1, meaning all types, and entry 2 onward maps to type lists 0, 1 and so
        // on. Entry 0 gives -2, which matches neither branch, so the slots stay as they were.
        selectedItemType = Dropdown_ItemTypeSelection.value - 2;

        RefreshInventory();
    }

    public void RefreshInventory() {
        int itemCount = 0;
        if (selectedItemType == -1) {
            for (int i = 0; i < AllItems.instance.ItemsInInventory.Count; i++) {
                itemCount += AllItems.instance.ItemsInInventory[i].Count;
            }
        } else if (selectedItemType >= 0) {
            itemCount = AllItems.instance.ItemsInInventory[selectedItemType].Count;
        }
        SpawnItemSlots(itemCount);
        DisplayItems();
    }

    private void SpawnItemSlots(int count) {
        // Slots are only added, so the pool stays at the largest count reached so far.
        while (ItemSlots.Count < count) {
            ItemSlots.Add(Instantiate(Prefab_ItemSlot, Content_ItemSlots).GetComponentInChildren<ItemFrame>());
        }
    }

    private void DisplayItems() {
        if (selectedItemType == -1) {
            // Hide every slot first, because the loop below turns on only the slots it fills.
            foreach (ItemFrame itemSlot in ItemSlots) {
                itemSlot.transform.parent.gameObject.SetActive(false);
            }
            // Walks the lists in order, so lists of 3 and 2 items fill slots 0 to 4.
            int totalIndex = 0;
            for (int i = 0; i < AllItems.instance.ItemsInInventory.Count; i++) {
                for (int j = 0; j < AllItems.instance.ItemsInInventory[i].Count; j++) {
                    if (j < ItemSlots.Count) {
                        ItemSlots[totalIndex].item = AllItems.instance.ItemsInInventory[i][j];
                        ItemSlots[totalIndex].Recheck();
                        ItemSlots[totalIndex].transform.parent.gameObject.SetActive(true);
                        totalIndex++;
                    }
                }
            }
        } else if (selectedItemType >= 0) {
            for (int i = 0; i < ItemSlots.Count; i++) {
                if (i < AllItems.instance.ItemsInInventory[selectedItemType].Count) {
                    ItemSlots[i].item = AllItems.instance.ItemsInInventory[selectedItemType][i];
                    ItemSlots[i].Recheck();
                    ItemSlots[i].transform.parent.gameObject.SetActive(true);
                } else ItemSlots[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    private void SetGridSize() {
        // Half the content width per cell gives two columns, and the cell height is kept.
        ContentGridLayout.cellSize = new Vector2(Content_ItemSlots.rect.width / 2, ContentGridLayout.cellSize.y);
    }
}
