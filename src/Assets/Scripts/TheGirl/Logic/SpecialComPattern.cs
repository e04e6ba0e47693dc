/*
 * Rule-based card chooser for a computer-controlled girl. execute turns every occupied deck slot
 * into a fresh CardData, runs a fixed chain of scoring passes that each add points through
 * CardData.IncEval, then picks the highest-scoring card and drags it. Scores start at zero on
 * every call because AnalysisCard builds new objects. The passes read shared global state through
 * the GlobalSpace singleton: the player girl, the enemy list and the game server's phase.
 * Subclasses such as WhiteGirlComPattern reuse the protected helpers with their own set of passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialComPattern : CustomComPattern
{
    public enum CardType
    {
       kPassive,
       kAction
    };

	public enum ColorType
	{
		kRed,
		kGreen,
		kBlue,
		kWhite
	}

	public enum CharaForm
	{
		kNone,
		kWelt,
		kTundere,
		kOzyousama,
		kYandere
	};

	/// <summary>
	/// These are the scoring reasons passed to CardData.IncEval. Each one maps to a fixed or
	/// phase-dependent change in points.
	/// </summary>
	public enum EvalType
	{
		kColor,
		kTime,
		kUpPoint,
		kUpFormSelf,
		kUpFormOther,
		kUpFormSame,
		kAction,
		kDamage,
		kSpecialPassiv,
		kStatusPassiv,
		kRecover,
		kDecColor,
    };

	/// <summary>
	/// CardData is a per-decision snapshot of one deck card, filled by ConvertCard. The scoring
	/// passes change it only through IncEval, so Point is the running total used to pick the card.
	/// </summary>
	public class CardData
	{
        /// <summary>
        /// Starts at 0 and can go negative only through kDecColor.
        /// </summary>
        private int point;

        public float timeCost;
        public ColorType colorType;
		public int upPoint;
		public CardType cardType;
		public CharaForm charaForm;
		public CharaForm upForm;
        public bool action;
        public bool suicide;

        /// <summary>
        /// These are copied from rate-type card effects. They stay 0, or false for the bools, when
        /// the card's effect is of another kind.
        /// </summary>
        public float atk;
        public float def;
        public float spd;
        public bool strong;
        public bool recover;

		public CustomCardEffect cardEffect;

        public int Point
        {
            get { return point; }
        }


        /// <summary>
        /// kTime and kUpPoint add 0, so the passes that use them change no score. kAction and
        /// kDamage read the server phase at call time: kAction adds 20 only in phase 3, and kDamage
        /// adds 0, 10 or 20 for phases 1, 2 or 3, and 20 for any other phase. kDecColor is the only
        /// deduction, at −5.
        /// </summary>
        public void IncEval(EvalType type)
		{
			switch (type)
			{
                case EvalType.kColor:
                        point += 10;
                    break;
                case EvalType.kDecColor:
                        point -= 5;
                    break;
                case EvalType.kTime:
					point += 0;
					break;
				case EvalType.kUpPoint:
					point += 0;
					break;
				case EvalType.kUpFormSelf:
					point += 10;
					break;
				case EvalType.kUpFormOther:
					point += 10;
					break;
				case EvalType.kUpFormSame:
					point += 10;
					break;
				case EvalType.kAction:
					int phase = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase();
                    if (phase == 1)
                    {
                        point += 0;
                    }
					if (phase == 2)
					{
                        point += 0;
					}
                    if (phase == 3)
                    {
						point += 20;
					}
					break;
				case EvalType.kDamage:
					int p = SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().getPhase();
					switch (p)
					{
						case 1:
							point += 0;
							break;
						case 2:
							point += 10;
							break;
						case 3: default:
							point += 20;
							break;
					}
					break;
				case EvalType.kSpecialPassiv:
					point += 10;
					break;
				case EvalType.kStatusPassiv:
					point += 10;
					break;
				case EvalType.kRecover:
					point += 10;
					break;
			}
		}

		// 反対色の取得 LAって書いてるけど逆。ただたんに入れ替えてるだけ
		// びみょーに後ろの計算機がここに依存してて、変更には注意が必要
		private ColorRGB ConvertDefenseColor(ColorRGB mainColor)
		{
			// Rotates the channels so the result's R is the input's B, its G is the input's R and
			// its B is the input's G. For example, (200,50,10) becomes (10,200,50).
			ColorRGB anti = new ColorRGB();
			anti.setR(mainColor.getB());
			anti.setG(mainColor.getR());
			anti.setB(mainColor.getG());
			return anti;
		}

        /// <summary>
        /// Adds three per-channel damageCalc results. Each uses the attacker's channel times the
        /// card's rate for that channel times the attacker's m_AttackRateR, against the target's
        /// rotated channel times its m_DefenseRateR. So the attacker's red meets the target's blue,
        /// green meets red, and blue meets green.
        /// </summary>
        private float CalcDamageInner(Color atkRate, GirlObject target, GirlObject self)
        {
			var antiColor = ConvertDefenseColor(target.GirlData.GetMainColor);
			float atk =
				self.GirlData.GetMainColor.getR() * atkRate.r * self.getRecvSystem().m_NetworkParam.m_AttackRateR;
			float def = antiColor.getR() * target.getRecvSystem().m_NetworkParam.m_DefenseRateR;
			float damage = target.damageCalc(atk, def);

			atk =
				self.GirlData.GetMainColor.getG() * atkRate.g * self.getRecvSystem().m_NetworkParam.m_AttackRateR;
			def = antiColor.getG() * target.getRecvSystem().m_NetworkParam.m_DefenseRateR;
			damage += target.damageCalc(atk, def);

			atk =
				self.GirlData.GetMainColor.getB() * atkRate.b * self.getRecvSystem().m_NetworkParam.m_AttackRateR;
			def = antiColor.getB() * target.getRecvSystem().m_NetworkParam.m_DefenseRateR;
			damage += target.damageCalc(atk, def);

			return damage;
		}

		/// <summary>
		/// The four attack effect kinds are checked in order and the first match wins. Fixed damage
		/// ignores both girls. The switch variants take their rate from the target or from self.
		/// Any other effect, including a null cardEffect (the as casts then yield null), gives 0.
		/// </summary>
		public float CalcDamage(GirlObject target, GirlObject self)
        {
			CardEffectAttack attack = cardEffect as CardEffectAttack;
			if (attack != null)
			{
				return CalcDamageInner(attack.GetAttackRate(), target, self);
			}

            CardEffectAttackFix attackFix = cardEffect as CardEffectAttackFix;
			if (attackFix != null)
			{
				return attackFix.GetFixDamage();
			}

			CardEffectSwitchAttack switchAttack = cardEffect as CardEffectSwitchAttack;
			if (switchAttack != null)
			{
				return CalcDamageInner(switchAttack.GetAttackRate(target), target, self);
			}

            CardEffectSelfSwitchAttack selfSwitchAttack = cardEffect as CardEffectSelfSwitchAttack;
            if (selfSwitchAttack != null)
            {
				return CalcDamageInner(selfSwitchAttack.GetAttackRate(self), target, self);
			}
			return 0;
		}
	}

    public SpecialComPattern()
    {

    }

	private CardData ConvertCard(CardParam param)
	{
		CardData cd = new CardData();

		// Each effect channel is tested against 100. Only pure red, green or blue, or all three at
		// 100 or more, are classified. upPoint takes the matching passive channel, or the sum of
		// all three for white. Other mixes, such as (150,120,30), leave colorType at its default
		// kRed and upPoint at 0.
		if (param.getEffectColor().getR() >= 100 &&
		    param.getEffectColor().getG() < 100 &&
		    param.getEffectColor().getB() < 100)
		{
			cd.colorType = ColorType.kRed;
			cd.upPoint = param.getPassivColor().getRint();
		}

		if (param.getEffectColor().getR() < 100 &&
		    param.getEffectColor().getG() >= 100 &&
		    param.getEffectColor().getB() < 100)
		{
			cd.colorType = ColorType.kGreen;
			cd.upPoint = param.getPassivColor().getGint();
		}

		if (param.getEffectColor().getR() < 100 &&
		    param.getEffectColor().getG() < 100 &&
		    param.getEffectColor().getB() >= 100)
		{
			cd.colorType = ColorType.kBlue;
			cd.upPoint = param.getPassivColor().getBint();
		}

        if (param.getEffectColor().getR() >= 100 &&
		    param.getEffectColor().getG() >= 100 &&
		    param.getEffectColor().getB() >= 100)
		{
			cd.colorType = ColorType.kWhite;
			cd.upPoint = param.getPassivColor().getRint() +
				param.getPassivColor().getGint() +
				param.getPassivColor().getBint();
		}

        cd.timeCost = param.getUseCostTime();
        cd.charaForm = CharaForm.kNone;
        // Any category tag other than these four keeps charaForm at kNone.
        if (param.CategoryTag == "MUK")
        {
            cd.charaForm = CharaForm.kWelt;
        }
        if (param.CategoryTag == "TUN")
        {
            cd.charaForm = CharaForm.kTundere;
        }
        if (param.CategoryTag == "OJY")
        {
            cd.charaForm = CharaForm.kOzyousama;
        }
        if (param.CategoryTag == "YAN")
        {
            cd.charaForm = CharaForm.kYandere;
        }

        // When several form points are positive, the later check wins in the order Muku, Tundere,
        // Ozyousama, Yandere. A card with both Tundere and Yandere points therefore gets kYandere.
        cd.upForm = CharaForm.kNone;
        if (param.getMukuPoint() > 0)
        {
            cd.upForm = CharaForm.kWelt;
        }
        if (param.getTunderePoint() > 0)
        {
            cd.upForm = CharaForm.kTundere;
        }
        if (param.getOzyousamaPoint() > 0)
        {
            cd.upForm = CharaForm.kOzyousama;
        }
        if (param.getYanderePoint() > 0)
        {
            cd.upForm = CharaForm.kYandere;
        }
        // Marks one card by its exact Japanese name. CalcColorEval uses this flag to turn the
        // color bonus into a penalty when life is low.
        cd.suicide = param.getStringDataJp().nameCard == "壊れた心";

		if (param.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
		{
			cd.cardType = CardType.kAction;
		}
		else
		{
			cd.cardType = CardType.kPassive;
		}

        cd.cardEffect = param.getCardEffect();

		// Pulls numeric rates out of the known passive effect kinds. Each field is set only when
		// the effect is of that type.
		CardEffectAttackRate attackRate = cd.cardEffect as CardEffectAttackRate;
		if (attackRate != null)
		{
			cd.atk = attackRate.GetAttackRate();
		}

		CardEffectDefenseRate defenseRate = cd.cardEffect as CardEffectDefenseRate;
		if (defenseRate != null)
		{
			cd.def = defenseRate.GetDefenseRate();
		}

		CardEffectChantSpeed chantSpeed = cd.cardEffect as CardEffectChantSpeed;
		if (chantSpeed != null)
		{
			cd.spd = chantSpeed.GetSpeedRate();
		}

		CardEffectStrong strong = cd.cardEffect as CardEffectStrong;
		if (strong != null)
		{
			cd.strong = true;
		}

		CardEffectRecoverFix recoverFix = cd.cardEffect as CardEffectRecoverFix;
		if (recoverFix != null)
		{
			cd.recover = true;
		}

        if (cd.cardType == CardType.kAction)
        {
            cd.action = true;
        }

		return cd;
	}

	// 敵女全員分を取得する
    protected List<GirlObject> GetEnemyGirl(DeckSystem deckSystem)
    {
        // Opponents are girls whose player index differs from this deck owner's and whose life is
        // above 0. The global player girl is checked before m_listEnemyGirl, so the result
        // includes m_PlayerGirl whenever the deck belongs to another girl.
        List<GirlObject> ret = new List<GirlObject>();
        if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() != deckSystem.m_PlayerGirl.getPlayerIndex() &&
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getLife() > 0.0f)
        {
            ret.Add(SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl);
        }
        foreach (GirlObject enemyPlayer in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl)
        {
            if (enemyPlayer.getPlayerIndex() != deckSystem.m_PlayerGirl.getPlayerIndex() &&
                enemyPlayer.getLife() > 0.0f)
            {
                ret.Add(enemyPlayer);
            }
        }
        return ret;
    }

    /// <summary>
    /// Finds the girl's strictly highest channel and returns true when the card color beats it:
    /// blue beats red, red beats green, green beats blue. For (50,220,80) a red card returns true.
    /// With no strict maximum, for example (200,200,50), the main color stays kWhite, so any card
    /// color counts as weak. A kWhite card against a colored girl returns false.
    /// </summary>
    private bool CalcWeakColor(GirlObject girl, SpecialComPattern.ColorType color)
    {
        float R = girl.GirlData.GetMainColor.getR();
        float G = girl.GirlData.GetMainColor.getG();
        float B = girl.GirlData.GetMainColor.getB();
        ColorType mainColor = ColorType.kWhite;
        ColorType subColor = ColorType.kWhite;

        if (R > G && R > B)
        {
            mainColor = ColorType.kRed;
            if (G > B) { subColor = ColorType.kGreen; }
            if (G < B) { subColor = ColorType.kBlue; }
        }

        if (G > R && G > B)
        {
            mainColor = ColorType.kGreen;
            if (R > B) { subColor = ColorType.kRed; }
            if (R < B) { subColor = ColorType.kBlue; }
        }
        if (B > R && B > G)
        {
            mainColor = ColorType.kBlue;
            if (R > G) { subColor = ColorType.kRed; }
            if (R < G) { subColor = ColorType.kGreen; }
        }

        if(mainColor == SpecialComPattern.ColorType.kWhite && subColor == SpecialComPattern.ColorType.kWhite)
        {
            return true;
        }
        if (mainColor == SpecialComPattern.ColorType.kRed && color == ColorType.kBlue)
        {
            return true;
        }
        if (mainColor == ColorType.kGreen && color == ColorType.kRed)
        {
            return true;
        }
        if (mainColor == ColorType.kBlue && color == ColorType.kGreen)
        {
            return true;
        }

        return false;
    }

   
	/// <summary>
	/// Needs a strict maximum among the four form points. Ties, such as Muku 5 and Ozyousama 5,
	/// give kNone.
	/// </summary>
	private CharaForm CalcHighForm(GirlObject girl)
	{
		int mukuPoint = girl.GirlData.MukuPoint;
		int ozyousamaPoint = girl.GirlData.OzyousamaPoint;
		int yanderePoint = girl.GirlData.YanderePoint;
		int tunderePoint = girl.GirlData.TunderePoint;

		if (mukuPoint > ozyousamaPoint && mukuPoint > yanderePoint && mukuPoint > tunderePoint)
		{
			return SpecialComPattern.CharaForm.kWelt;
		}
		if (ozyousamaPoint > mukuPoint && ozyousamaPoint > yanderePoint && ozyousamaPoint > tunderePoint)
		{
			return SpecialComPattern.CharaForm.kOzyousama;
		}
		if (yanderePoint > mukuPoint && yanderePoint > ozyousamaPoint && yanderePoint > tunderePoint)
		{
			return SpecialComPattern.CharaForm.kYandere;
		}
		if (tunderePoint > mukuPoint && tunderePoint > ozyousamaPoint && tunderePoint > yanderePoint)
		{
			return SpecialComPattern.CharaForm.kTundere;
		}
		return SpecialComPattern.CharaForm.kNone;
	}

    // 女の色弱点か
    private void CalcColorEval(List<CardData> listCards, DeckSystem deckSystem)
	{     
        // For each card, every opponent weak to its color adds kColor once, so two weak opponents
        // give +20. The bonus also needs the girl's own matching channel to be under 200. kWhite
        // cards have no case in the switch and never score here. When own life is under 600, the
        // suicide card gets −5 per weak opponent instead.
        List<GirlObject> enemy =  GetEnemyGirl(deckSystem);
        ColorRGB myColor = deckSystem.m_PlayerGirl.GirlData.GetMainColor;

        foreach (CardData cardData in listCards)
        {
            foreach (GirlObject girl in enemy)
            {
                if (CalcWeakColor(girl, cardData.colorType))
                {
                    bool check = false;
                    switch (cardData.colorType)
                    {
                        case ColorType.kRed: check = myColor.getR() < 200.0f; break;
                        case ColorType.kGreen: check = myColor.getG() < 200.0f; break;
                        case ColorType.kBlue: check = myColor.getB() < 200.0f; break;
                    }

                    if (check)
                    { 
						if (deckSystem.m_PlayerGirl.getLife() < 600 && cardData.suicide)
						{
							cardData.IncEval(EvalType.kDecColor);
						}
						else
						{
							cardData.IncEval(EvalType.kColor);
						}
                    }
                }
            }
        }
    }
    
    // 相手よりパワーアップ時間が短いか
	private void CalcTimeEval(List<CardData> listCards, DeckSystem deckSystem)
	{
        // Finds the smallest timeCost, then tags every card tied with it. kTime adds 0, so scores
        // do not change. With an empty list the first loop never runs, and higher stays null.
        SpecialComPattern.CardData higher = null;

        if (listCards.Count > 0)
        {
            higher = listCards[0];
		}
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            // 一番時間かからないカードを取る
            if (higher.timeCost > cd.timeCost)
            {
				higher = cd;
            }
        }

        if (higher != null)
        {
            foreach (SpecialComPattern.CardData cd in listCards)
            {
                if (higher.timeCost == cd.timeCost)
                {
                    cd.IncEval(EvalType.kTime);
                }
            }
        }

    }
    
	protected int CalcUpPointEval(List<CardData> listCards, DeckSystem deckSystem)
	{
        // Returns the largest upPoint, or 0 for an empty list. Every card tied at that value is
        // tagged with kUpPoint, which adds 0.
        SpecialComPattern.CardData higher = null;
        if (listCards.Count > 0)
        {
            higher = listCards[0];
		}
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            // 一番パワーがでるカードを取る
            if (higher.upPoint < cd.upPoint)
            {
                higher = cd;
            }
        }

        if (higher != null)
        {
            foreach (SpecialComPattern.CardData cd in listCards)
            {
                if (higher.upPoint == cd.upPoint)
                {
                    cd.IncEval(EvalType.kUpPoint);
                }
            }

            return higher.upPoint;
        }

        return 0;
	}

    private void CalcUpFormEval(List<CardData> listCards, DeckSystem deckSystem)
    {
        SpecialComPattern.CharaForm myForm = CalcHighForm(deckSystem.m_PlayerGirl);

        // Each opponent whose dominant form is countered by this card's upForm adds +10. Welt and
        // Yandere counter Ozyousama, Ozyousama counters Tundere, and Tundere counters Yandere. A
        // further +10 goes to a card whose category form matches the girl's own model type, which
        // the basic model never gets. For example, a TUN card raising Tundere, played by a Tundere
        // model against one Yandere-dominant opponent, gets +20.
        foreach (SpecialComPattern.CardData cd in listCards)
        {
			List<GirlObject> enemy = GetEnemyGirl(deckSystem);
            foreach (GirlObject girl in enemy)
            {
                CharaForm enemyForm = CalcHighForm (girl);
                
                switch (cd.upForm)
                {
                    case CharaForm.kWelt:
                        if (enemyForm == CharaForm.kOzyousama)
                        {
                            cd.IncEval(EvalType.kUpFormOther);
                        }
                        break;
                    case CharaForm.kOzyousama:
                        if (enemyForm == CharaForm.kTundere)
                        {
							cd.IncEval(EvalType.kUpFormOther);
                        }
                        break;
                    case CharaForm.kYandere:
                        if (enemyForm == CharaForm.kOzyousama)
                        {
							cd.IncEval(EvalType.kUpFormOther);
                        }
                        break;
                    case CharaForm.kTundere:
                        if (enemyForm == CharaForm.kYandere)
                        {
							cd.IncEval(EvalType.kUpFormOther);
                        }
                        break;
                }
            }

			switch (deckSystem.m_PlayerGirl.GirlData.ModelType)
			{
				case ModelData.eModelType.kMODEL_BASIC:
					break;
                case ModelData.eModelType.kMODEL_TUNDERE:
                    if (cd.charaForm == CharaForm.kTundere)
                    {
                        cd.IncEval(EvalType.kUpFormSame);
                    }
					break;
                case ModelData.eModelType.kMODEL_OZYOUSAMA:
					if (cd.charaForm == CharaForm.kOzyousama)
					{
						cd.IncEval(EvalType.kUpFormSame);
					}
					break;
                case ModelData.eModelType.kMODEL_YANDERE:
					if (cd.charaForm == CharaForm.kYandere)
					{
						cd.IncEval(EvalType.kUpFormSame);
					}
					break;
			}
        }
    }

    // アクションか
	private void CalcActionEval(List<CardData> listCards, DeckSystem deckSystem)
	{
        // Every action card gets kAction, which scores 20 only in phase 3.
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            if(cd.action)
            {
                cd.IncEval(EvalType.kAction);
            }
        }
	}

    // 一定以上のダメージはいるかどうか
    protected void CalcDamageEval(List<CardData> listCards, DeckSystem deckSystem)
    {
		// Sums each action card's damage over living opponents. The card with the highest positive
		// total is kept, and ties keep the earlier card. Only that card gets kDamage, and only
		// when the average per living opponent is at least 100. For example, 250 total over 2
		// opponents averages 125 and adds 10 in phase 2.
		List<GirlObject> enemy = GetEnemyGirl(deckSystem);

        float higherDamage = 0.0f;
		SpecialComPattern.CardData higher = null;

        int enemyAlive = 0;
		foreach (SpecialComPattern.CardData cd in listCards)
		{
            if (cd.action == false)
            {
                continue;
            }

            GirlObject self = deckSystem.m_PlayerGirl;
            float totalDamage = 0.0f;
            enemyAlive = 0;
			foreach (GirlObject girl in enemy)
			{
                if (girl.getLife() <= 0.0f)
                {
                    continue;
                }
                enemyAlive++;
                totalDamage += cd.CalcDamage(girl, self);
			}
            if (higherDamage < totalDamage)
            {
                higherDamage = totalDamage;
                higher = cd;
            }
		}

        if (higher != null)
        {
            // enemyAlive holds the count from the last card's loop. This count is the same for
            // every card, and the guard avoids dividing by zero.
            if (enemyAlive <= 0)
            {
                return;
            }
            float avrDamage = higherDamage / enemyAlive;
            Debug.Log("Damage:" + higherDamage + "  avg:" + avrDamage);

			if (avrDamage >= 100.0f)
			{
                higher.IncEval(EvalType.kDamage);
			}
		}
    }

    // パッシブか
    private void CalcSpecialPassivEval(List<CardData> listCards, DeckSystem deckSystem)
    {
        // A card that lowers attack or defense (a negative rate) or raises speed above 1 gets +10.
        // A strong card gets +30 more, but only while the girl is not already Strong and her life
        // is above 1.
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            if (cd.atk < 0 || cd.def < 0 || cd.spd > 1.0f)
            {
				cd.IncEval(EvalType.kSpecialPassiv);
            }

            if (cd.strong && !deckSystem.m_PlayerGirl.getRecvSystem().m_NetworkParam.m_Strong
                && deckSystem.m_PlayerGirl.getLife() > 1.0f)
            {
                cd.IncEval(EvalType.kSpecialPassiv);
                cd.IncEval(EvalType.kSpecialPassiv);
                cd.IncEval(EvalType.kSpecialPassiv);
            }
        }
    }

	// ステータス系パッシブアップか
	// 　基本はパッシブアップカードが少ないやつに有利にしたい
	protected void CalcStatusPassivEval(List<CardData> listCards, DeckSystem deckSystem)
    {
        // The baseline is the card with the highest strictly positive score so far; if every score
        // is 0 or less, nothing happens. For each card, rate is the current attack rate plus the
        // card's atk, or the defense rate plus its def; def wins when both are set. The card gets
        // +10 when the girl's color sum scaled by rate beats the sum plus the baseline's upPoint.
        // For example, with color (100,100,100), upPoint 30 and rate 1.2, 360 > 330 gives +10. Any
        // card with spd below 1 gets another +10.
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
        if(higher != null)
        { 
		    foreach (SpecialComPattern.CardData cd in listCards)
		    {
                float rate = 1.0f;
                if (cd.atk > 0)
                {
                    rate = atk + cd.atk;
                }
				if (cd.def > 0)
				{
					rate = def + cd.def;
				}

                if(mainColor.getR() + mainColor.getG() + mainColor.getB() + higher.upPoint < 
                    mainColor.getR() * rate + mainColor.getG() * rate + mainColor.getB() * rate)
                {
					cd.IncEval(EvalType.kStatusPassiv);
                }

                if(cd.spd < 1.0f)
                {
					cd.IncEval(EvalType.kStatusPassiv);
				}
			}
        }
    }

    private void CalcRecoverEval(List<CardData> listCards, DeckSystem deckSystem)
    {
        foreach (SpecialComPattern.CardData cd in listCards)
        {
            // 体力が3割を切っていたら
            if (cd.recover && deckSystem.m_PlayerGirl.getLife() <= 300.0f)
            {
                cd.IncEval(EvalType.kRecover);
            }
        }
    }

    // 一番点数が高いのを拾う
    protected int CalcHighPointCard(List<CardData> listCards)
	{
        // Returns the list index of the first card with the top Point. Ties keep the lowest index
        // because the comparison is strict. An empty list returns -1.
        if (listCards.Count > 0)
        {
            CardData higher = listCards[0];
            int idx = 0;
			for (int i = 0; i < listCards.Count; i++)
			{
                CardData cd = listCards[i];
				// 一番パワーがでるカードを取る
				if (higher.Point < cd.Point)
				{
					higher = cd;
					idx = i;
				}
			}
			return idx;
        }
        return -1;
    }

	protected List<CardData> AnalysisCard(DeckSystem deckSystem)
	{
		// Builds one CardData for each non-null slot from 0 to getMaxDeckSlot()−1, in slot order.
		List<CardData> listCards = new List<CardData>();        
        int maxSlot = deckSystem.getMaxDeckSlot();
        for (int i = 0; i < maxSlot; ++i)
		{
			CardParam param = deckSystem.getCardParamForDeck(i);
			if (param != null)
			{
				var cd = ConvertCard(param);
				listCards.Add(cd);
			}
		}
        return listCards;
    }

    // ゲームが終了していたら動かない
    protected bool IsExec()
    {
		// When no GlobalSpace instance exists, this check is skipped and true is returned.
		if (SingletonMonoBehaviour<GlobalSpace>.IsInstance &&
				  SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isEndGame() == true)
		{
			return false;
		}
        return true;
    }

    // 評価値を行う口
	public override ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
    {
        // _card starts at -1, so callers see no choice when the game has ended or the deck is
        // empty.
        ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();
        exec._card = -1;

        if (IsExec() == false)
        {
            return exec;
        }


		List<CardData> listCards = AnalysisCard(deckSystem);
		// Order matters here. CalcStatusPassivEval reads the top score left by the passes before
		// it, so moving it changes its baseline. The recover, action and damage passes that follow
		// only add points and read none.
		CalcColorEval(listCards, deckSystem);
		CalcTimeEval(listCards, deckSystem);
		CalcUpPointEval(listCards, deckSystem);
		CalcUpFormEval(listCards, deckSystem);
		CalcSpecialPassivEval(listCards, deckSystem);
		CalcStatusPassivEval(listCards, deckSystem);
		CalcRecoverEval(listCards, deckSystem);
		CalcActionEval(listCards, deckSystem);
		CalcDamageEval(listCards, deckSystem);
		exec._card = CalcHighPointCard(listCards);

		if (exec._card >= 0)
        {
            // The index passed to comDragCard is the position in listCards that CalcHighPointCard
            // returned.
            deckSystem.comDragCard(exec._card);
        }
        return exec;
    }
}
