using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene 4's tutorial (its panel and the pointer at socket and DIMM type come with the manager): the
/// shop's own list for it: two boards of different sockets, a CPU for each, RAM of two DIMM types.
/// </summary>
public static partial class EShop
{
    static partial void Tutorial()
    {
        Item Part(string folder, int index) => (Item)Resources.LoadAll("Items/" + folder, typeof(Item))[index - 1];
        tutorial.TutorialItemList = new List<Item> { Part("MOBOs", 1), Part("MOBOs", 2), Part("CPUs", 1), Part("CPUs", 15), Part("RAMs", 1), Part("RAMs", 4) };
    }
}
