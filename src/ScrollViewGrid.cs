/*
 * Drives a horizontal carousel of tiles inside a ScrollRect. Spawn derives a step width from the
 * first tile's width plus the layout spacing, and that step maps the content's x offset to a
 * 1-based item number and back. While dragging, the selected info refreshes once the content
 * leaves the current item; when the drag ends, Update eases the content onto the nearest item.
 * Each frame, every tile is shaded and stretched by its horizontal distance from the center
 * marker.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using System.Linq;

public class ScrollViewGrid : MonoBehaviour
    {
		//scroll inv
		private bool moveInvContent;
		/// <summary>
		/// Countdown for the snap animation; set to 1.1 when a drag ends and lowered by frame time
		/// in Update.
		/// </summary>
		private float t;
		/// <summary>
		/// 1-based number of the item at the center; several methods overwrite it as a side effect.
		/// </summary>
		private int selectedID;
		private int contentMovePosX;

		public ScrollRect scrollObject;
		public GameObject content;
		public GameObject center;
		public List<GameObject> DisplayedItems;

		//scroll
		private float width;
		private float width1;
		/// <summary>
		/// Layout spacing; width is the tile width plus this, the distance between neighbouring
		/// item positions, and width1 becomes half a tile.
		/// </summary>
		private float width2;
		public BenchmarkChooseUI benchUI;
		public BenchmarkUI BenchmarkUI;

		public int scrollIdentificationID;

	    void Start()
	    {
	        Spawn();
	    }

        void Update()
        {
			//Move function
			if (moveInvContent)
			{
				// Mathf.Lerp clamps t to [0,1], so the content holds still for the first 0.1 s,
				// then each frame closes a fraction 1 - t of the remaining gap (t = 0.9 closes
				// 10%), landing exactly on the target at t <= 0.
				t -= Time.deltaTime;
				content.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.Lerp(contentMovePosX, content.GetComponent<RectTransform>().anchoredPosition.x, t), 0);
				if (t <= 0)
				{
					moveInvContent = false;
				}
			}
			for (int i = 0; i < DisplayedItems.Count; i++)
			{
				// The center point takes the tile's own y, so only the horizontal gap counts.
				// Within 400, brightness is 1.2 - distance/200 (distance 100 gives 0.7); beyond
				// 400 the tile turns black.
				float distance = Vector2.Distance(DisplayedItems[i].transform.position, new Vector2(center.transform.position.x, DisplayedItems[i].transform.position.y));
				if (distance < 400)
				{
					if (distance > 0)
					{
						DisplayedItems[i].GetComponent<Image>().color = Color.HSVToRGB(0, 0, 1 - distance / (200) + 0.2f);
						// Within 100 the tile grows taller: distance 40 gives height 130 + 60 =
						// 190.
						if (distance < 100)
						{
							DisplayedItems[i].GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayedItems[i].GetComponent<RectTransform>().sizeDelta.x, 130 + (100 - distance));
						}
						else
						{
							DisplayedItems[i].GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayedItems[i].GetComponent<RectTransform>().sizeDelta.x, 130);
						}
						
					}
					else {
						// Vector2.Distance is never negative, so this branch runs only at distance
						// zero.
						DisplayedItems[i].GetComponent<Image>().color = Color.HSVToRGB(0, 0, 1 - -distance / (200) + 0.2f);
						if (distance < 100)
						{
							DisplayedItems[i].GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayedItems[i].GetComponent<RectTransform>().sizeDelta.x, 130 + (100 - distance));
						}
						else
						{
							DisplayedItems[i].GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayedItems[i].GetComponent<RectTransform>().sizeDelta.x, 130);
						}
					}
				}
				else
				{
					DisplayedItems[i].GetComponent<Image>().color = Color.HSVToRGB(0, 0, 0);
				}
			}
        }

		public void Spawn()
		{
			// Reads DisplayedItems[0], so the list needs at least one tile before Spawn runs.
			selectedID = 1;
			//Calculate Width
			width1 = DisplayedItems[0].GetComponent<RectTransform>().sizeDelta.x;
			width2 = content.GetComponent<HorizontalLayoutGroup>().spacing;
			width = width1 + width2;
			width1 = width1 / 2;
			if (DisplayedItems.Count > 1)
			{
				// Content width spans the first to the last item position: 5 tiles with a 300 step
				// give 1200.
				content.GetComponent<RectTransform>().sizeDelta = new Vector2((DisplayedItems.Count - 1) * (width), content.GetComponent<RectTransform>().sizeDelta.y);
			}
			else
			{
				content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
			}

			InvBar_DisplayItemInfo();
		}

	    public void InvBar_ScrollEnded()
		{
			contentMovePosX = (int)InvBar_ReturnItemPosition(InvBar_ReturnItemGridID());
			moveInvContent = true;
			t = 1.1f;
			// Zeroing velocity stops ScrollRect inertia from moving the content while Update eases
			// it.
			scrollObject.velocity = new Vector2(0, 0);
		}

		public void InvBar_ScrollStarted()
		{
			moveInvContent = false;
		}

		public  void InvBar_Scrolling()
		{
			// Info is refreshed only after the content leaves the current item's half-tile window,
			// not on every scroll event.
			if (InvBar_ReturnIsContentOverOtherItem() == true)
			{
				InvBar_ReturnItemGridID();
				InvBar_DisplayItemInfo();
			}
		}

		public void InvBar_DisplayItemInfo()
		{
			selectedID = InvBar_ReturnItemGridID();
			// Mode 0 sends the tile's EventIcon event, mode 1 only the 0-based index, mode 2 the
			// tile's AssignItem item to BenchmarkUI; other values do nothing.
			if(scrollIdentificationID == 0)
			{
				benchUI.DisplayInfo((BenchmarkInfo)DisplayedItems[selectedID - 1].GetComponent<EventIcon>().Event, 0);
			}
			else if (scrollIdentificationID == 1)
			{
				benchUI.DisplayInfo(null, selectedID - 1);
			}
			else if (scrollIdentificationID == 2)
			{
				BenchmarkUI.ChosenBoostPart(DisplayedItems[selectedID - 1].GetComponent<AssignItem>().item);
			}

		}

		public int InvBar_ReturnItemGridID()
		{
			// With a 300 step and x = -420, 420/300 + 1 = 2.4 rounds to item 2; results outside
			// the list clamp to 1 or Count.
			selectedID = Mathf.RoundToInt((content.GetComponent<RectTransform>().anchoredPosition.x / -width) + 1);
			if (selectedID < 1)
			{
				selectedID = 1;
			}
			else if (selectedID > DisplayedItems.Count)
			{
				selectedID = DisplayedItems.Count;
			}
			return selectedID;
		}

		public bool InvBar_ReturnIsContentOverOtherItem()
		{
			bool isBetween = false;
			// True when the content's x lies more than half a tile from the current item's
			// position.
			if (InvBar_ReturnItemPosition(selectedID) - width1 > content.GetComponent<RectTransform>().anchoredPosition.x)
			{
				isBetween = true;
			}
			else if (InvBar_ReturnItemPosition(selectedID) + width1 < content.GetComponent<RectTransform>().anchoredPosition.x)
			{
				isBetween = true;
			}
			return isBetween;
		}

		public float InvBar_ReturnItemPosition(int index)
		{
			// Item 1 sits at 0 and item 3 at -2 * width.
			return -width * (index - 1);
		}



}
