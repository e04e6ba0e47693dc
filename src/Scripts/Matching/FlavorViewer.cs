/*
 * Shows a looping carousel of randomly chosen cards with their names and flavor text. Initialize
 * draws distinct card indexes, builds a view for each, and hands them to SetCards, which parks all
 * of them inactive under _locate and shows the first. A left or right click moves a wrapping
 * index, stages the target card at _newCardPos and fires an animator trigger. When OnAnimationEnd
 * is called, the staged card becomes the current one. animatorIsPlaying blocks further clicks in
 * between, so OnAnimationEnd must run after every trigger or both buttons stay dead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class FlavorViewer : MonoBehaviour
{
	[SerializeField]
	Animator animator;
	bool animatorIsPlaying;
	[SerializeField]
	Text _name;
	[SerializeField]
	Text _flavorText;
	[SerializeField]
	Transform _locate;
	[SerializeField]
	Transform _currentCardPos;
	[SerializeField]
	Transform _newCardPos;
	[SerializeField]
	Button _btnToLeft;
	[SerializeField]
	Button _btnToRight;

	CardViewBridge currentCardView;
	CardViewBridge newCardView;

	CardViewBridge[] cards;
	LoopableIndex loopableIndex;


	/// <summary>
	/// Wraps over 0..max. With length 3, max is 2: next from 2 gives 0, and back from 0 gives 2.
	/// For a one-card set, next and back land on the same index and return false.
	/// </summary>
	class LoopableIndex
	{
		int max;
		public int current { get; private set; }
		public bool next(out int value)
		{
			var org = current;
			current++;
			if (current > max)
			{
				current = 0;
			}
			value = current;
			return current != org;
		}
		public bool back(out int value)
		{
			var org = current;
			current--;
			if (current < 0)
			{
				current = max;
			}
			value = current;
			return current != org;
		}
		public void Reset(int length)
		{
			current = 0;
			max = length - 1;
		}
		public LoopableIndex()
		{
		}
	}





	void Awake()
	{
		animatorIsPlaying = false;
		loopableIndex = new LoopableIndex();
		_btnToLeft.onClick.AddListener(OnLeftButtonClick);
		_btnToRight.onClick.AddListener(OnRightButtonClick);
	}

	public void Initialize(int min, int max)
	{
		var randArray = CreateRandomIntArray(min, max);
		var cards = CreateCards(randArray);
		SetCards(cards);
	}

	public void RemovePooledCards()
	{
		foreach (var card in cards)
		{
			Destroy(card.gameObject);
		}
	}

	public void SetCards(CardViewBridge[] cards)
	{
		this.cards = cards;
		// Resets to 0 so the index matches cards[0], which is shown at the end of this method.
		loopableIndex.Reset(cards.Length);

		foreach (var card in cards)
		{
			card.transform.SetParent(_locate);
			card.gameObject.SetActive(false);
		}

		SetCurrentCard(this.cards[0]);
	}

	void SetCurrentCard(CardViewBridge card)
	{
		// Unity's bool check is false for a missing or destroyed view, so the first call skips
		// this step. Later calls hide the old card and return it to the _locate pool.
		if (currentCardView)
		{
			currentCardView.gameObject.SetActive(false);
			currentCardView.transform.SetParent(_locate);
		}

		currentCardView = card;
		currentCardView.gameObject.SetActive(true);
		currentCardView.transform.SetParent(_currentCardPos.transform);
		currentCardView.transform.localPosition = Vector3.zero;
		currentCardView.transform.localRotation = Quaternion.identity;
		_flavorText.text = currentCardView.cardParam.getFlavor();
		_name.text = currentCardView.cardParam.getNameCard();
	}

	static readonly int triggerLeft = Animator.StringToHash("Left");
	static readonly int triggerRight = Animator.StringToHash("Right");

	/// <summary>
	/// Only stages the incoming card; currentCardView and the name and flavor texts change later,
	/// in OnAnimationEnd.
	/// </summary>
	void SetNewCard(CardViewBridge card)
	{
		newCardView = card;
		newCardView.gameObject.SetActive(true);
		newCardView.transform.SetParent(_newCardPos.transform);
		newCardView.transform.localPosition = Vector3.zero;
		newCardView.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Public so it can be called when the Left or Right animation ends; it clears the input lock
	/// and promotes the staged card.
	/// </summary>
	public void OnAnimationEnd()
	{
		animatorIsPlaying = false;
		SetCurrentCard(newCardView);
	}

	void OnLeftButtonClick()
	{
		if (animatorIsPlaying)
		{
			return;
		}

		var org = loopableIndex.current;
		int prev;
		// back returns false only when the set has one card, in which case nothing is staged or
		// animated.
		if (loopableIndex.back(out prev))
		{
			SetNewCard(cards[prev]);
			animator.SetTrigger(triggerLeft);
			animatorIsPlaying = true;
		}
	}

	void OnRightButtonClick()
	{
		if (animatorIsPlaying)
		{
			return;
		}

		var org = loopableIndex.current;
		int next;
		if (loopableIndex.next(out next))
		{
			SetNewCard(cards[next]);
			animator.SetTrigger(triggerRight);
			animatorIsPlaying = true;
		}
	}

	/// <summary>
	/// Clamps min to at least 1 and max to at least min + 1. The integer Random.Range excludes its
	/// upper bound, so (4, 8) yields 4 to 7 cards. Each slot is filled by redrawing until the value
	/// is not among the slots already filled.
	/// </summary>
	int[] CreateRandomIntArray(int min, int max, bool duplication = false)
	{
		min = Mathf.Max(min, 1);
		max = Mathf.Max(max, min + 1);
		int count = Random.Range(min, max);

		// Indexes are drawn from 0 to count - 4, so the top three database indexes are never
		// picked.
		int cardTotalCount = SingletonMonoBehaviour<CardDatabase>.Instance.getCardCount() - 3;
		// Capping the count at the pool size keeps the distinct-value redraw loop able to finish.
		count = Mathf.Min(count, cardTotalCount);

		var ret = new int[count];
		for (int i = 0; i < count; ++i)
		{
			var rand = Random.Range(0, cardTotalCount);
			while (!duplication)
			{
				if (ret.Take(i).Contains(rand) == false)	// 引いた分だけ見る
				{
					ret[i] = rand;
					break;
				}
				else
				{
					rand = Random.Range(0, cardTotalCount);
				}
			}
		}

		return ret;
	}

	/// <summary>
	/// Builds one new card view per index, in the same order, filled with that card's parameters
	/// from CardDatabase.
	/// </summary>
	CardViewBridge[] CreateCards(params int[] indices)
	{
		var cards = new CardViewBridge[indices.Length];
		for (int i = 0; i < indices.Length; ++i)
		{
			var cardView = CardViewBridge.Instantiate(false);
			var param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard(indices[i]);
			cardView.SetCardParam(param);
			cards[i] = cardView;
		}
		return cards;
	}
}
