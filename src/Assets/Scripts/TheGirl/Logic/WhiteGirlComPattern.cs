/*
 * Variant of SpecialComPattern's chooser with its own set of scoring passes. execute rebuilds
 * CardData from the deck and scores cards that fit the girl's weakest own channel, Welt form-ups,
 * defense-rate passives, fast casts and very heavy hits, then drags the top card. It reuses the
 * inherited AnalysisCard, GetEnemyGirl, CalcUpPointEval and CalcHighPointCard. Its private
 * CalcColorEval is separate from the base one, and base passes such as CalcDamageEval never run
 * here.
 */
using System.Collections.Generic;
using UnityEngine;


public class WhiteGirlComPattern : SpecialComPattern
{
    public WhiteGirlComPattern()
    {
       
    }

	private SpecialComPattern.ColorType CalcLowColor(GirlObject girl)
	{
		// Needs a strictly lowest channel. Ties, such as (80,80,200), give kWhite.
		ColorRGB myColor = girl.GirlData.GetMainColor;

		if (myColor.getR() < myColor.getG() && myColor.getR() < myColor.getB())
		{
			return ColorType.kRed;
		}
		if (myColor.getG() < myColor.getR() && myColor.getG() < myColor.getB())
		{
			return ColorType.kGreen;
		}
		if (myColor.getB() < myColor.getR() && myColor.getB() < myColor.getG())
		{
			return ColorType.kBlue;
		}
		return ColorType.kWhite;
	}
    private void CalcColorEval(List<CardData> listCards, DeckSystem deckSystem)
    {
		// Scores cards whose color matches the girl's lowest channel, or every card when there is
		// no single lowest channel. A card gets +10 if that channel of her own color is under 250.
		// A kWhite card needs all three channels under 250. For example, with own color
		// (240,100,250) the low channel is green, and a green card gains +10 because 100 < 250.
		GirlObject girl = deckSystem.m_PlayerGirl;
		SpecialComPattern.ColorType lowColor = CalcLowColor(girl);

		foreach (SpecialComPattern.CardData cd in listCards)
        {
			// 白（すべての色が低い）場合は　なんでもあり
            if(cd.colorType == lowColor || lowColor == ColorType.kWhite)
            {
                ColorRGB myColor = girl.GirlData.GetMainColor;
                bool check = false;
                switch (cd.colorType)
                {
	                case ColorType.kRed: check = myColor.getR() < 250.0f; break;
	                case ColorType.kGreen: check = myColor.getG() < 250.0f; break;
	                case ColorType.kBlue: check = myColor.getB() < 250.0f; break;
                    case ColorType.kWhite: check = myColor.getR() < 250.0f && myColor.getG() < 250.0f && myColor.getB() < 250.0f; break;
                }

                if (check)
                {
	                cd.IncEval(SpecialComPattern.EvalType.kColor);
                }
            }
        }
    }

	// フォームアップか
	private void CalcFormEval(List<CardData> listCards, DeckSystem deckSystem)
	{
		// Every card that raises Welt gets +10, whatever the opponents are.
		foreach (SpecialComPattern.CardData cd in listCards)
		{
			if (cd.upForm == CharaForm.kWelt)
			{
				cd.IncEval(EvalType.kUpFormSelf);
			}
		}
	}

    private void CalcWhiteGirlEval(List<CardData> listCards, DeckSystem deckSystem)
    {
		// Any card with timeCost under 3 gets four kDamage. Each opponent the card would hit for
		// more than 900 adds eight more. Because kDamage depends on the phase, none of this scores
		// in phase 1. In phase 3, a fast card dealing 1000 to one opponent gains 4×20 + 8×20 =
		// 240.
		List<GirlObject> enemy = GetEnemyGirl(deckSystem);
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            if (cd.timeCost < 3.0f)
            {
                cd.IncEval(EvalType.kDamage);
				cd.IncEval(EvalType.kDamage);
				cd.IncEval(EvalType.kDamage);
				cd.IncEval(EvalType.kDamage);
            }
            foreach (GirlObject girl in enemy)
            {
                float damage = cd.CalcDamage(girl, deckSystem.m_PlayerGirl);
                if (damage > 900.0f)
                {
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
					cd.IncEval(EvalType.kDamage);
				}
            }
        }
    }

	// ステータス系パッシブアップか
	// 　基本はパッシブアップカードが少ないやつに有利にしたい
	protected void CalcStatusPassivWhiteGirlEval(List<CardData> listCards, DeckSystem deckSystem)
	{
		// Same check as the base CalcStatusPassivEval, except that rate ignores atk. Only
		// defense-rate cards can pass the color test here, while spd below 1 still adds +10.
		float atk = deckSystem.m_PlayerGirl.getRecvSystem().m_NetworkParam.m_AttackRateR;
		float def = deckSystem.m_PlayerGirl.getRecvSystem().m_NetworkParam.m_DefenseRateR;
		float spd = deckSystem.m_PlayerGirl.getRecvSystem().m_NetworkParam.m_RateTime;

		SpecialComPattern.CardData higher = null;
		int higherPoint = 0;
		foreach (SpecialComPattern.CardData cd in listCards)
		{
			// 一番パワーがでるカードを取る
			if (higherPoint < cd.Point)
			{
				higher = cd;
				higherPoint = cd.Point;
			}
		}

		var mainColor = deckSystem.m_PlayerGirl.GirlData.GetMainColor;
		if (higher != null)
		{
			foreach (SpecialComPattern.CardData cd in listCards)
			{
				float rate = 1.0f;
				if (cd.def > 0)
				{
					rate = def + cd.def;
				}

				if (mainColor.getR() + mainColor.getG() + mainColor.getB() + higher.upPoint <
					mainColor.getR() * rate + mainColor.getG() * rate + mainColor.getB() * rate)
				{
					cd.IncEval(EvalType.kStatusPassiv);
				}

				if (cd.spd < 1.0f)
				{
					cd.IncEval(EvalType.kStatusPassiv);
				}
			}
		}
	}

	// 評価値を行う口
	public override ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
    {
        ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();
        // CalcStatusPassivWhiteGirlEval must run before CalcWhiteGirlEval. Otherwise its baseline
        // would shift to whichever card the damage bonuses inflate.
        exec._card = -1;

		if (IsExec() == false)
		{
			return exec;
		}

		List<CardData> listCards = AnalysisCard(deckSystem);

		CalcColorEval(listCards, deckSystem);
		CalcFormEval(listCards, deckSystem);
		CalcUpPointEval(listCards, deckSystem);
		CalcStatusPassivWhiteGirlEval(listCards, deckSystem);
		CalcWhiteGirlEval(listCards, deckSystem);
		exec._card = CalcHighPointCard(listCards);
		if (exec._card >= 0)
        {
            deckSystem.comDragCard(exec._card);
        }
        return exec;
    }
}
