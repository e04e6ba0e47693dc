/*
 * Treats each child of this object as a card slot and each slot's child as the card in it. addCard
 * builds a new card into a given slot, and setCard moves a card into the first empty one. Both
 * finish with putCard, which resets the card to the slot's origin at unit scale.
 */
using UnityEngine;

// カードを並べるスロットの列（子オブジェクトがスロット、スロットの子がカード）
public class ScrollView : MonoBehaviour
{
	private GirlObject m_PlayerGirl = null;	// このデッキの持ち主

	public void setPlayerGirl(GirlObject girl)
	{
		m_PlayerGirl = girl;
	}

	public int getSlotCount()
	{
		return transform.childCount;
	}

	public GameObject getSlot(int index)
	{
		return transform.GetChild(index).gameObject;
	}

	// スロットに新しいカードを作る
	public GameObject addCard(GameObject slot, bool bAction)
	{
		CardViewBridge bridge = CardViewBridge.Instantiate(true);
		GameObject card = bridge.gameObject;
		card.GetComponent<ButtonObject>().initialize(bAction);

		putCard(slot, card);
		return card;
	}

	// 空いている最初のスロットにカードを戻す
	public void setCard(GameObject card)
	{
		// Scans slots in child order; if none is empty, the card is left where it is.
		for (int i = 0; i < getSlotCount(); i++)
		{
			GameObject slot = getSlot(i);
			if (slot.transform.childCount == 0)
			{
				putCard(slot, card);
				return;
			}
		}
	}

	private void putCard(GameObject slot, GameObject card)
	{
		// SetParent keeps world position by default, so local position and scale are reset
		// explicitly after it.
		card.transform.SetParent(slot.transform);
		card.transform.localPosition = Vector3.zero;
		card.transform.localScale = Vector3.one;
	}
}
