/*
 * Accepts a card dropped on this panel, whether from a pointer drag or a direct drop() call. It
 * hands the card to CardObject.DropTarget together with the DeckSystem found among its ancestors.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// カードのドロップ先（DeckSystem の DropPanel）。人はドラッグで、COM は drop() を直接呼ぶ
public class DropTarget : MonoBehaviour, IDropHandler
{
	public void OnDrop(PointerEventData eventData)
	{
		if (eventData.pointerDrag == null)
		{
			return;
		}
		DragObject drag = eventData.pointerDrag.GetComponent<DragObject>();
		// Only the card registered as the current drag counts, so a drag that began while another
		// was active is ignored.
		if (drag != null && drag == DragObject.dragObject)
		{
			drop(drag);
		}
	}

	// 使えるカードならスタックに出す
	public void drop(DragObject drag)
	{
		if (drag == null)
		{
			return;
		}
		CardObject card = drag.GetComponent<CardObject>();
		DeckSystem deckSystem = findDeckSystem();
		if (card == null || deckSystem == null || !card.isCardEnable())
		{
			return;
		}
		// The stack panel comes from the same DeckSystem; a missing StackPanelObject does not
		// block the drop.
		StackPanelObject stack = deckSystem.m_CardStackPanel.GetComponent<StackPanelObject>();
		if (stack != null && stack.isDropLock())
		{
			return;		// 別のカードを出している最中
		}
		card.DropTarget(deckSystem.m_Canvas, deckSystem.m_CardStackPanel, deckSystem);
	}

	private DeckSystem findDeckSystem()
	{
		// Walks from this object up through its parents and returns null if no ancestor has a
		// DeckSystem.
		for (Transform t = transform; t != null; t = t.parent)
		{
			DeckSystem deckSystem = t.GetComponent<DeckSystem>();
			if (deckSystem != null)
			{
				return deckSystem;
			}
		}
		return null;
	}
}
