/*
 * Runs the sell dialog for one part: SellPartWindow opens it and prices the part,
 * ConfirmSellFromSlot pays out and removes the part, and Cancel closes it. The two steps share
 * income, ItemFrame and SellingFromSlot through fields, so SellPartWindow must run first. A part
 * sold within seven days of buyDate refunds boughtPrice; otherwise the payout is half the freshly
 * depreciated currentPrice, rounded to cents.
 */
using UnityEngine;

public class SellManager : MonoBehaviour {
    
    public xyScaleAnim SellWindowAnim;

    public CalendarScript DateScript;

    public UnityEngine.UI.Text moneyYouGetForSelling, marketPricetxt;

    /// <summary>
    /// The payout computed by SellPartWindow and paid by ConfirmSellFromSlot.
    /// </summary>
    double income = 0;

    public Inventory InvScript;

    ItemFrame ItemFrame;

    public Cash CashScript;

    public void SellPartWindow(ItemFrame itemFrame, bool fromSlot)
    {
        SellingFromSlot = fromSlot;

        ItemFrame = itemFrame;

            int day = AllItems.instance.otherData.day;
            int month = AllItems.instance.otherData.month;
            int year = AllItems.instance.otherData.year;

            SellWindowAnim.GoForward();

            

            Item item = itemFrame.item;

            int lday = 0; int lMonth = 0; int lYear = 0;

            // A zero buyDate is replaced on the item itself with a fixed default before it is
            // decoded.
            if (item.buyDate == 0)
            {
                item.buyDate = 20090101;
            }

            // buyDate packs yyyymmdd digits.
            lday = item.buyDate % 100;
            lMonth = (item.buyDate / 100) % 100;
            lYear = item.buyDate / 10000;

            income = 0;

            
                // Updates currentPrice on the item itself, which both the half-price payout and
                // the market price text use.
                item.GetNewerPrice();

                if (year == lYear)
                {
                    if (month == lMonth)
                    {
                        // Same month: for example, bought on day 3 and sold on day 10 gives 7 and
                        // a full refund, while day 11 gives half price.
                        if ((day - lday) <= 7)
                        {
                            income = item.boughtPrice;
                        }
                        else
                        {
                            income = (item.currentPrice * 0.5);
                            income = System.Math.Round(income * 100) / 100;
                        }
                    }
                    else if ((month - lMonth) < 2)
                    {
                        if (AllItems.instance.debug) { Debug.Log("--//--" + lMonth + " ;" + item.boughtPrice); }
                        // Previous month: the days left in lMonth per DateScript.monthDayTemplate
                        // plus today's day. If the template gives 30 for lMonth, buying on the
                        // 28th and selling on the 3rd counts 5 days, which is a full refund.
                        if ((day + (DateScript.monthDayTemplate[lMonth] - lday)) <= 7)
                        {
                            income = item.boughtPrice;
                        }
                        else
                        {
                            income = (item.currentPrice * 0.5);
                            income = System.Math.Round(income * 100) / 100;
                        }
                    }
                    else
                    {
                        income = (item.currentPrice * 0.5);
                        income = System.Math.Round(income * 100) / 100;
                    }
                }
                else if (month == 1 && lMonth == 12 && year == lYear + 1)
                {
                    // The same count applied across the December-to-January change of year.
                    if ((day + (DateScript.monthDayTemplate[lMonth] - lday)) <= 7)
                    {
                        income = item.boughtPrice;
                    }
                    else
                    {
                        income = (item.currentPrice * 0.5);
                        income = System.Math.Round(income * 100) / 100;
                    }
                }
                else
                {
                    // Any other gap, including older years, pays half price.
                    income = (item.currentPrice * 0.5);
                    income = System.Math.Round(income * 100) / 100;
                }
            

            moneyYouGetForSelling.text = "You will get: " + income + " $";
            marketPricetxt.text = "Market price: " + (item.currentPrice) + " $";
        
    }

    bool SellingFromSlot = false;

    public void ConfirmSellFromSlot()
    {
        // A null item or an index of -1 only closes the window.
        if (ItemFrame.item != null)
        {
            if (ItemFrame.item.index != -1)
            {
                // Selling from a slot needs a selected PC; otherwise nothing happens besides
                // closing.
                if (SellingFromSlot && InvScript.selectedPC != -1)
                {
                    AllItems.instance.money += (float)income;
                    AllItems.instance.SaveMoney();
                    CashScript.RefreshCash();

                    // The slot is cleared before the rechecks below so InventoryRestrictions reads
                    // the new contents; selling the slot 18 part, for example, lifts the GPU brand
                    // filter.
                    AllItems.instance.ItemsInSlots[InvScript.selectedPC][InvScript.selectedSlot] = null;
                    if (ItemFrame.item.type == (int)ItemType.pcCase)
                    {
                        ItemFrame.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = null;
                        ItemFrame.transform.GetChild(0).GetComponent<DeactivateSelf>().Recheck();
                        ItemFrame.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = null;
                        ItemFrame.transform.GetChild(1).GetComponent<DeactivateSelf>().Recheck();
                    }

                    // Called while ItemFrame.item still holds the sold part, before it is set to
                    // null.
                    InvScript.PCRepr.RemovedPartFromPC(ItemFrame.item, InvScript.selectedSlot, InvScript.selectedPC);

                    if (ItemFrame.item.type == (int)ItemType.gpu || ItemFrame.item.type == (int)ItemType.ram || ItemFrame.item.type == (int)ItemType.cpu)
                    {
                        if(ItemFrame.transform.parent.GetChild(2) != null)
                        {
                            ItemFrame.transform.parent.GetChild(2).gameObject.SetActive(false);
                        }
                    }

                    // Clearing item and then calling Recheck makes the frame show its empty
                    // sprite.
                    ItemFrame.item = null;
                    ItemFrame.Recheck();

                    ItemFrame.GetComponent<DeactivateSelf>().Recheck();

                    InvScript.SyncPC(InvScript.selectedPC);

                    // PCRestr is rechecked before InvRestr, which reads slot interactable flags
                    // from PCRestrictions components.
                    InvScript.PCRestr[InvScript.selectedPC].Recheck();
                    InvScript.InvRestr.Recheck(InvScript.selectedPC);

                    InvScript.BitcoinScript.RecheckPC(InvScript.selectedPC);

                    AllItems.instance.SaveItemSlots();
                }
                else if(!SellingFromSlot)
                {
                    AllItems.instance.money += (float)income;
                    AllItems.instance.SaveMoney();
                    CashScript.RefreshCash();

                    // item.type is the row index into both ItemsInInventory and ItemButtons.
                    AllItems.instance.ItemsInInventory[ItemFrame.item.type].Remove(ItemFrame.item);

                    GameObject tempDestroy = this.gameObject;
                    // Finds the button whose frame shows this item; if several match, the last one
                    // wins.
                    foreach (GameObject button in InvScript.ItemButtons[ItemFrame.item.type])
                    {
                        if (button.transform.GetChild(1).GetComponent<ItemFrame>().item == ItemFrame.item)
                        {
                            tempDestroy = button;
                        }
                    }

                    InvScript.ItemButtons[ItemFrame.item.type].Remove(tempDestroy);

                    // Destroys the frame's parent object, which Unity removes at the end of the
                    // frame.
                    Destroy(ItemFrame.gameObject.transform.parent.gameObject);

                    AllItems.instance.SaveItemInventory();
                }
                
            }
        }  

        // Every path, including the early exits, closes the window.
        Cancel();
    }

    public void Cancel()
    {
        SellWindowAnim.GoBack();
	}
}
