/*
 * Base logic for a color pattern that chooses one card slot for the computer to play. execute
 * rolls whether this turn is aggressive, using the game phase, and collects filled slots whose
 * card effect color fits the subclass thresholds, keeping only attack cards when aggressive. If
 * nothing matches, addNextCardAll widens the search regardless of color. One candidate is then
 * picked at random, its slot index is stored in the result, and it is dragged through the deck
 * system.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class CustomComPattern
{
    /// <summary>
    /// Pairs a card's parameters with the deck slot index it came from, which is the value that
    /// gets played.
    /// </summary>
    public class ComPickCardStock
    {
        public CardParam _param;
        public int _index;
    }
    #region WhiteからRedの順に判定する順番を判別するので、名称との関連を留意しましょう
    protected ComAI.eComPattern _ComPattern;
	/// <summary>
	/// Subclasses raise one threshold to 200. The Red pattern, for example, then needs R at least
	/// 200 and G and B below 1.
	/// </summary>
	protected float _thresholdR = 1;
	protected float _thresholdG = 1;
	protected float _thresholdB = 1;
#endregion


	

	/// <summary>
	/// With aggressive set, the first pass takes only attack cards of any color. If the first pass
	/// added nothing, the second pass takes every filled slot. Without aggressive, both passes
	/// accept the same cards.
	/// </summary>
	protected void addNextCardAll(List<ComPickCardStock> bufOut, DeckSystem deckSystem, bool aggressive)
	{
		int max_num = deckSystem.getMaxDeckSlot();

		bool add_card_found = false;
		for (int i = 0; i < max_num; i++)
		{
			//カードのパラメータ取得
			//何も持っていないなら、COMは何もしません
			CardParam Slot_param = deckSystem.getCardParamForDeck(i);
			if (Slot_param == null)
			{
				continue;
			}
			//攻撃固定？
			if (aggressive)
			{
				if (Slot_param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
				{
					ComPickCardStock pick = new ComPickCardStock();
					pick._index = i;
					pick._param = Slot_param;
					bufOut.Add(pick);

					add_card_found = true;
				}
			}
			else
			{
				ComPickCardStock pick = new ComPickCardStock();
				pick._index = i;
				pick._param = Slot_param;
				bufOut.Add(pick);

				add_card_found = true;
			}
		}

		//攻撃固定で見つからないなら、すべてから探す
		if (!add_card_found)
		{
			for (int i = 0; i < max_num; i++)
			{
				//カードのパラメータ取得
				//何も持っていないなら、COMは何もしません
				CardParam Slot_param = deckSystem.getCardParamForDeck(i);
				if (Slot_param == null)
				{
					continue;
				}
				ComPickCardStock pick = new ComPickCardStock();
				pick._index = i;
				pick._param = Slot_param;
				bufOut.Add(pick);
			}
		}
	}

	//攻撃的であるか？
	protected bool isAggressive()
	{
		//フィーバーの進捗で変わる
		int aggressive_percentage = 0;
		switch (GlobalSpace.Instance.getGameServer().getPhase())
		{
			case 1:
				aggressive_percentage = 10;
			break;
			case 2:
				aggressive_percentage = 30;
			break;
			case 3:
				aggressive_percentage = 70;
			break;

			default:
				aggressive_percentage = 70;
			break;
		}

		// The roll is 0 to 99 and the test uses <=, so phase 1 is aggressive 11% of the time,
		// phase 2 31%, and phase 3 or any other phase 71%.
		return UnityEngine.Random.Range(0, 100) <= aggressive_percentage;
	}


	protected bool isMatchColor(CardParam param)
	{
		// Each color pattern needs its own channel at or above its threshold and the others below
		// theirs. White needs all three at or above.
		switch (_ComPattern)
		{
			case ComAI.eComPattern.Red:
				return param.getEffectColor().getR() >= _thresholdR
				&& param.getEffectColor().getG() < _thresholdG
				&& param.getEffectColor().getB() < _thresholdB;
			case ComAI.eComPattern.Green:
				return param.getEffectColor().getR() < _thresholdR
				&& param.getEffectColor().getG() >= _thresholdG
				&& param.getEffectColor().getB() < _thresholdB;
			case ComAI.eComPattern.Blue:
				return param.getEffectColor().getR() < _thresholdR
				&& param.getEffectColor().getG() < _thresholdG
				&& param.getEffectColor().getB() >= _thresholdB;
			case ComAI.eComPattern.White:
				return param.getEffectColor().getR() >= _thresholdR
				&& param.getEffectColor().getG() >= _thresholdG
				&& param.getEffectColor().getB() >= _thresholdB;
			default:
				return false;
		}
	}

	public virtual ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
	{
		ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();

		int max_num = deckSystem.getMaxDeckSlot();
		List<ComPickCardStock> pickStocks = new List<ComPickCardStock>();
		pickStocks.Clear();

		//今回攻撃的なアルゴリズム実行するのか
		bool bIsAggressive = isAggressive();

		for (int i = 0; i < max_num; i++)
		{
			//カードのパラメータ取得
			//何も持っていないなら、COMは何もしない
			CardParam Slot_param = deckSystem.getCardParamForDeck(i);
			if (Slot_param == null)
				continue;

			// Empty slots are skipped above. Here a card is kept if its color matches, and, in
			// aggressive mode, only if it is also an attack card.
			if (isMatchColor(Slot_param))
			{
				ComPickCardStock pick = new ComPickCardStock();

				bool bIsFound = false;
				//攻撃モードなら、攻撃カードだけを考える
				if (bIsAggressive == true && Slot_param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
				{
					//攻撃
					bIsFound = true;
				}
				//非攻撃モードなら全て届く
				if (bIsAggressive == false)
				{
					bIsFound = true;
				}

				if (bIsFound)
				{
					pick._index = i;
					pick._param = Slot_param;
					pickStocks.Add(pick);
				}
			}
		}

		// The fallback runs only when no color match survived the filter.
		if (pickStocks.Count == 0)
		{
			//見つからないなら、攻撃優先して探す
			addNextCardAll(pickStocks, deckSystem, bIsAggressive);
		}

		//見つからないなら、COMは何もしない
		if (pickStocks.Count == 0)
		{
			UnityEngine.Debug.Log("============= not found NextDeck COM ==================");
		}
		else
		{
			//ランダムにC
			int pickedCardIndex = pickStocks[UnityEngine.Random.Range(0, pickStocks.Count)]._index;
			
			// When no slot is found, exec is returned without a card set and nothing is dragged.
			exec._card = pickedCardIndex;

			deckSystem.comDragCard( exec._card );
		}
		

		return exec;
	}
}
