/******************************************
*Game: PCWarriors
*
*Class: BuildRestrictions
*   This class is for
*   diasbling/enabling item buttons in
*   the inventory based on which items
*   are allowed to be combined
*   together in a PC.
*
*******************************************/
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every inventory slot is expected to hold its part info component on child index 1 and a Button
/// on the slot itself; a slot without either throws during these checks.
/// </summary>
public class BuildRestrictions : MonoBehaviour
{
    //variables
    public GameObject test;
    public UiManager UIScript;
    public GameObject[] CPUInventorySlot;
    public GameObject[] RAMInventorySlot;
    public GameObject[] MOBOInventorySlot;
    public GameObject[] GPUInventorySlot;
    public GameObject[] DATAInventorySlot;
    public GameObject[] PSUInventorySlot;
    public GameObject[] CaseInventorySlot;
    public Color BlockedColor;
    public Color NormalColor;

    //This method is for checking for available motherboard depending
    //on PC's case. If the case slot is empty, then disable all motherboards
    //in the inventory.
    public void CheckAvailableMobos()
    {
        //If the PC's case slot is empty, then disable all motherboards
        //and don't test anything else.
        if(UIScript.Slot[12].transform.childCount != 3)
        {
            // Logs the motherboard slot count each time the case slot is found empty.
            Debug.Log(MOBOInventorySlot.Length);
            // A build slot counts as filled only when it has exactly three children; any other
            // count, fewer or more, blocks every motherboard.
            for (int i = 0; i < MOBOInventorySlot.Length; i++)
            {
                // Blocking needs both steps: Insertable stops insertion, the colours only tell the
                // player.
                MOBOInventorySlot[i].transform.GetChild(1).GetComponent<MotherboardInfo>().Insertable = false;
                // Button.colors is a struct copy, so it must be edited and assigned back for the
                // change to show.
                var colors = MOBOInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = BlockedColor;
                colors.highlightedColor = BlockedColor;
                MOBOInventorySlot[i].GetComponent<Button>().colors = colors;
            }
        }
        //If case isn't empty, then enable all motherboards.
        else
        {
            // Reverses the block so every motherboard is offered once a case is present, whatever
            // was blocked before.
            for (int i = 0; i < MOBOInventorySlot.Length; i++)
            {
                MOBOInventorySlot[i].transform.GetChild(1).GetComponent<MotherboardInfo>().Insertable = true;
                var colors = MOBOInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = NormalColor;
                colors.highlightedColor = NormalColor;
                MOBOInventorySlot[i].GetComponent<Button>().colors = colors;
            }
        }
    }

    //This method checks the inventory for components
    //that are available to be inserted in to PC depending
    //on what motherboard is being used to build the PC.
    public void CheckAvailableParts(MotherboardInfo MotherboardInfo, string test)
    {
        //Go through all buildable components in the PC's
        //inventory and make the components enabled. This part exists so that:
        //1. If a user takes out one motherboard and puts in another, they
        //can use all parts that depend on the motherboard.
        //2. If a user takes out the motherboard, they can use all
        //templates of the PC's other components.
        ReApplyParts();

        //If the PC's case slot is empty, then disable all motherboards
        //in the inventory. This is because if the PC that the user
        //is building doesn't have a case, then a motherboard can't
        //be inserted into such PC.
        if(UIScript.Slot[12].transform.childCount != 3)
        {
            // Slot 12 is read as the case slot and slot 3 as the motherboard slot; both use the
            // same three-children test for "filled".
            for (int i = 0; i < MOBOInventorySlot.Length; i++)
            {
                MOBOInventorySlot[i].transform.GetChild(1).GetComponent<MotherboardInfo>().Insertable = false;
                var colors = MOBOInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = BlockedColor;
                colors.highlightedColor = BlockedColor;
                MOBOInventorySlot[i].GetComponent<Button>().colors = colors;
            }
        }
        //If the PC's user tries to add a PC component first without a mobo,
        //then disable them from adding those components. Once the user has
        //added a motherboard to the PC without any components, then
        //the CheckOnInserted will be invoked and this if-block will no longer
        //be valid. This is one way to assert that the mobo gets inserted first.
        if (UIScript.Slot[3].transform.childCount != 3)
        {
            // Blocks every dependent part while no motherboard is in, which forces the motherboard
            // to be inserted before them.
            DisableParts();
        }
        else
        {
            //Only check for these type of components. There are no other components
            //that are dependant on a motherboard (they are plug n' play).
            CheckAvailableCPUs(MotherboardInfo);
            CheckAvailableRAMs(MotherboardInfo);
        }
    }

    //This method checks PC's inventory for CPUs
    //that fit into the motherboard that the user
    //is using to build their PC. As long as the CPU
    //is in the motherboard's socket type, allow
    //it to be put into the PC.
    private void CheckAvailableCPUs(MotherboardInfo MotherboardInfo)
    {
        // Unlike the other loops, this finds the ProcessorInfo anywhere under the slot rather than
        // on child index 1.
        ProcessorInfo CPUInfo;
        for (int i = 0; i < CPUInventorySlot.Length; i++)
        {
            CPUInfo = CPUInventorySlot[i].GetComponentInChildren<ProcessorInfo>();
            bool enabled = false;
            // An exact socket match always fits; the branches below add only the listed
            // CPU-to-board pairs, each in the one direction written.
            if (CPUInfo.Socket == MotherboardInfo.CPUSocket)
            {
                enabled = true;
            }
            else if (CPUInfo.Socket == "AM3" && MotherboardInfo.CPUSocket == "AM2+")
            {
                enabled = true;
            }
            else if (CPUInfo.Socket == "AM2+" && MotherboardInfo.CPUSocket == "AM2")
            {
                enabled = true;
            }
            else if (CPUInfo.Socket == "AM2" && MotherboardInfo.CPUSocket == "AM2+")
            {
                enabled = true;
            }
            else if (CPUInfo.Socket == "AM3+" && MotherboardInfo.CPUSocket == "AM3")
            {
                enabled = true;
            }
            //If the CPU's socket type is compatible with the PC's mobo,
            //then apply the normal color to the slot.
            if (enabled)
            {
                var colors = CPUInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = NormalColor;
                colors.highlightedColor = NormalColor;
                CPUInventorySlot[i].GetComponent<Button>().colors = colors;
            }
            //If the CPU isn't compatible with the motherboard,
            //then apply the blocked/red color to the slot to inform the user.
            //Also set the CPU to uninsertable.
            else
            {
                // Only blocked CPUs change Insertable here, so this method on its own can narrow
                // but never widen what can be inserted.
                CPUInfo.Insertable = false;
                var colors = CPUInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = BlockedColor;
                colors.highlightedColor = BlockedColor;
                CPUInventorySlot[i].GetComponent<Button>().colors = colors;
            }
        }
    }

    //This method checks PC's inventory for RAMs
    //that fit into the motherboard that the user
    //is using to build their PC. As long as the RAM
    //is in the motherboard's DDR memory type, allow
    //it to be put into the PC.
    private void CheckAvailableRAMs(MotherboardInfo MotherboardInfo)
    {
        RAMInfo RAMInfo;
        for (int i = 0; i < RAMInventorySlot.Length; i++)
        {
            // RAM fits only when its Type string equals the board's DIMMType exactly, with no
            // cross-compatible pairs.
            RAMInfo = RAMInventorySlot[i].transform.GetChild(1).GetComponent<RAMInfo>();

            //If the RAM type isn't what the mobo accepts,
            //then apply the blocked color on the slot and
            //set the RAM to uninsertable.
            if (RAMInfo.Type != MotherboardInfo.DIMMType)
            {
                RAMInfo.Insertable = false;
                var colors = RAMInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = BlockedColor;
                colors.highlightedColor = BlockedColor;
                RAMInventorySlot[i].GetComponent<Button>().colors = colors;
            }
            //else apply normal color.
            else
            {
                // As with CPUs, a matching RAM keeps whatever Insertable value the reset left.
                var colors = RAMInventorySlot[i].GetComponent<Button>().colors;
                colors.normalColor = NormalColor;
                colors.highlightedColor = NormalColor;
                RAMInventorySlot[i].GetComponent<Button>().colors = colors;
            }
        }
    }

    //This method re-enables all hardware so that the user has
    //all possibilies if they wish to remove a part from the PC
    //and put in another one.
    public void ReApplyParts()
    {
        // Cases are not touched here; only motherboards and the parts that go into a PC are reset.
        for (int i = 0; i < MOBOInventorySlot.Length; i++)
        {
            MOBOInventorySlot[i].transform.GetChild(1).GetComponent<MotherboardInfo>().Insertable = true;
            var colors = MOBOInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            MOBOInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < CPUInventorySlot.Length; i++)
        {
            CPUInventorySlot[i].transform.GetChild(1).GetComponent<ProcessorInfo>().Insertable = true;
            var colors = CPUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            CPUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < RAMInventorySlot.Length; i++)
        {
            RAMInventorySlot[i].transform.GetChild(1).GetComponent<RAMInfo>().Insertable = true;
            var colors = RAMInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            RAMInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < GPUInventorySlot.Length; i++)
        {
            GPUInventorySlot[i].transform.GetChild(1).GetComponent<GraphicsCardInfo>().Insertable = true;
            var colors = GPUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            GPUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < DATAInventorySlot.Length; i++)
        {
            DATAInventorySlot[i].transform.GetChild(1).GetComponent<DATAInfo>().Insertable = true;
            var colors = DATAInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            DATAInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < PSUInventorySlot.Length; i++)
        {
            PSUInventorySlot[i].transform.GetChild(1).GetComponent<PSUInfo>().Insertable = true;
            var colors = PSUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = NormalColor;
            colors.highlightedColor = NormalColor;
            PSUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
    }

    //This method applies the blocked color to
    //every slot in the given list of slots.
    private void Disable(GameObject[] InventorySlot, int type)
    {
        // Only recolours; Insertable flags are left as they are, so the parts stay insertable
        // unless blocked elsewhere.
        for (int i = 0; i < InventorySlot.Length; i++)
        {
            var colors = InventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            InventorySlot[i].GetComponent<Button>().colors = colors;
        }
    }

    //This method disables all other PC parts except for
    //the motherboard.
    public void DisableParts()
    {
        // Motherboards and cases are left as they are, so the player can still insert the
        // motherboard that unlocks the rest.
        for (int i = 0; i < CPUInventorySlot.Length; i++)
        {
            CPUInventorySlot[i].transform.GetChild(1).GetComponent<ProcessorInfo>().Insertable = false;
            var colors = CPUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            CPUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < RAMInventorySlot.Length; i++)
        {
            RAMInventorySlot[i].transform.GetChild(1).GetComponent<RAMInfo>().Insertable = false;
            var colors = RAMInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            RAMInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < GPUInventorySlot.Length; i++)
        {
            GPUInventorySlot[i].transform.GetChild(1).GetComponent<GraphicsCardInfo>().Insertable = false;
            var colors = GPUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            GPUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < DATAInventorySlot.Length; i++)
        {
            DATAInventorySlot[i].transform.GetChild(1).GetComponent<DATAInfo>().Insertable = false;
            var colors = DATAInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            DATAInventorySlot[i].GetComponent<Button>().colors = colors;
        }
        for (int i = 0; i < PSUInventorySlot.Length; i++)
        {
            PSUInventorySlot[i].transform.GetChild(1).GetComponent<PSUInfo>().Insertable = false;
            var colors = PSUInventorySlot[i].GetComponent<Button>().colors;
            colors.normalColor = BlockedColor;
            colors.highlightedColor = BlockedColor;
            PSUInventorySlot[i].GetComponent<Button>().colors = colors;
        }
    }
}
