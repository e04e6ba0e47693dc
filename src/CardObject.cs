/*
 * Drives one card in a player's hand through drag, drop and chant; setGirlObject and setCardParam
 * must run before Update, which reads both each frame. Each frame, Update decides whether the card
 * can be dragged and undoes a cancelled chant. While a chant runs, it counts down the stack time
 * and blends the card's passive and defense colors into the girl; at zero it pushes the card
 * effect onto the girl and destroys the card. DropTarget begins a chant by locking entry and
 * running DropRoutine, which fades the card, moves it under the stack panel and calls
 * startStackTime.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CardObject : MonoBehaviour
{
    public GameObject	m_HandPanel;
	public GameObject	m_StackPanel;

	private	GirlObject	m_PlayerGirl;
    private CardParam   m_CardParam;

	/// <summary>
	/// Base chant length from the card's use cost; startStackTime scales it by the girl's speed
	/// rate.
	/// </summary>
	private	float		m_fStackCostTime;// 通常時間管理
	private	bool		m_bStartStack;	// スタック開始
    private	float		m_fStackTime;	// スタック管理
    /// <summary>
    /// Chant length at start, kept as the denominator for the blend rate in MainColorChange.
    /// </summary>
    private float       m_fStartStackTime;//スタック開始管理

    //開始時の色を変えるタイム
    private float _fStackColorChangeTime;

    //スタック管理を表示用に流用
    private float       m_fViewStackCostTime;

    //クールタイム
    private	bool		m_bCoolTimeLock;// クールタイムがブロックしているかどうか
	private	float		m_fCoolTime;	// クールタイム管理

    //スタック開始無効フレーム
	private	float		m_fStackLag;	// スタック開始無効フレーム

    /// <summary>
    /// Recomputed in every Update from the stack panel and the lock flags, so a value from
    /// setCardEnable lasts only until then.
    /// </summary>
    private	bool		m_bCardEnable;	// クールタイムもスタック中でも使わないし使えない判定

    private bool        m_bActioned;//アクション成功
    /// <summary>
    /// Counts Updates since the action finished; m_bActioned clears once this exceeds 3.
    /// </summary>
    private int         m_nActionedLag;//アクション成功したフレームから他人の打ち消し表示までのフレーム差

    private int         m_nHandId;

    private	bool		m_bForceDragLock;	// 強制ドラッグロック（権限移譲可能性のある攻撃カードと攻め返しカードが競合したときにリロードさせるロジック用）

    private ButtonObject _btnObj;
    private DragObject _dragObj;
    private CardViewBridge _cardView;
    private GameObject _effect;

    public void setGirlObject(GirlObject girl)
    {
        m_PlayerGirl = girl;
    }

	void Awake()
    {
        m_bStartStack = false;
		m_fStackCostTime = 0.0f;
        m_bCoolTimeLock = false;
        m_fCoolTime = 0.0f;
        m_bCardEnable = false;
        m_bForceDragLock = false;

        // The display and drag methods below work through these cached components.
        _btnObj = GetComponent<ButtonObject>();
        _dragObj = GetComponent<DragObject>();
        _cardView = GetComponent<CardViewBridge>();
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        DestroyEffect();
    }


    public void setForceDragLock(bool flg)
    {
        m_bForceDragLock = flg;
    }

	public CardParam.eCardType getCardType()
	{
		return (m_CardParam.getCardType());
	}

    public CardParam getCardParam()
    {
        return (m_CardParam);
    }

    public float getViewStackCostTime()
    {
        return (m_fViewStackCostTime);
    }

	public void setCardEnable(bool flg)
	{
		m_bCardEnable = flg;
	}

	public bool isCardEnable()
	{
		return (m_bCardEnable);
	}

    public void MainColorChange()
    {
        // Advances by scaled frame time; dividing by the start time gives the blend rate, so 1 s
        // into a 4 s chant gives 0.25.
        _fStackColorChangeTime += Time.deltaTime * GlobalSpace.TimeSpeedRate;

        SetMainColorChangeRate(m_CardParam.getPassivColor(), m_CardParam.getDefenseColor(), _fStackColorChangeTime / m_fStartStackTime);
    }

    //受動を主人格に、防御を従人格に反映する
    public void SetMainColorChangeRate(ColorRGB passiv, ColorRGB defense, float rate)
    {
        // Clamps the rate into 0..1 before scaling both colors, so input past the chant's end or
        // below zero stays bounded.
        if (rate <= 0)
        {
            rate = 0;
        }
        if (rate >= 1)
        {
            rate = 1;
        }

        ColorRGB subcolor = passiv.calcRate(rate);
        m_PlayerGirl.setMainSubRGB(subcolor);

        subcolor = defense.calcRate(rate);
        m_PlayerGirl.setDefenseSubColor(subcolor);
    }

    //ドロップして確定したときに直接色を外見に反映する
    public void FixMainColorChange()
    {
        // ここリセット
        SetMainColorChangeRate(m_CardParam.getPassivColor(), m_CardParam.getDefenseColor(), 1); //これにしないと誤差でカードの受動色と本体の色が不一致になって、リロードしたり機銃を入力できなかったりする

        // After the final blend the timer restarts and the sub colors are folded away: main and
        // defense colors are set from the girl's own totals, then both sub colors are zeroed.
        _fStackColorChangeTime = 0;

        m_PlayerGirl.setMainRGB(m_PlayerGirl.getMainColor());
        m_PlayerGirl.setMainSubRGB(ColorRGB.zero);

        m_PlayerGirl.setDefenseColor(m_PlayerGirl.getSumDefenseColor());
        m_PlayerGirl.setDefenseSubColor(ColorRGB.zero);
    }

    //判定用即時版
	public void MainColorChangeImmediate()
    {
        // Adds the card's passive color to the girl's main color at once, with no blend, then sets
        // the defense color directly to the card's defense color rather than adding to it.
        ColorRGB color = new ColorRGB();
        color.setR(m_CardParam.getPassivColor().getR());
        color.setG(m_CardParam.getPassivColor().getG());
        color.setB(m_CardParam.getPassivColor().getB());
        ColorRGB addColor = color;

        ColorRGB dcolor = m_PlayerGirl.getMainColor();
        dcolor.incColor(addColor);
        m_PlayerGirl.setMainRGB(dcolor);

        color.setR(m_CardParam.getDefenseColor().getR());
        color.setG(m_CardParam.getDefenseColor().getG());
        color.setB(m_CardParam.getDefenseColor().getB());
        m_PlayerGirl.setDefenseColor(color);
    }

    void Update()
    {
		// After the server reports the end of the game nothing is updated, including the enable
		// state and the chant timer.
		if (GlobalSpace.Instance.getGameServer().isEndGame())
		{
			return;
		}

        float speedRate = m_PlayerGirl.getSpeedRate();
        //スタック管理を表示用に流用
        m_fViewStackCostTime = m_fStackTime;

		// 選択中マークの更新
		setText(m_CardParam.getNameCard());
		// Shows the chant length the card would take now: a use cost of 5 s at speed rate 1.2
		// shows 6.
		setNo((int)Mathf.Floor(m_fStackCostTime *speedRate));

        int replace_hand = 0;
        // 場に出ていない ＝ スタックがカラになっているとき
        if (m_StackPanel.transform.childCount == 0)
        {
            // The card becomes usable only after the stack panel has stayed empty for more than
            // one second of unscaled time; any card in the stack resets the wait.
            m_fStackLag += Time.deltaTime;
            if (m_fStackLag > 1.0f)
            {
                m_bCardEnable = true;
            }
            else
            {
                m_bCardEnable = false;
            }
        }
        else
        {
            m_fStackLag = 0f;
            m_bCardEnable = false;
        }

        // Global, per-girl and entry locks override the stack check; ForceEnterLock is held from
        // DropTarget until DropRoutine ends.
        if (GlobalSpace.Instance.ForceCardLock || m_PlayerGirl.isDeath() || m_PlayerGirl.ForceCardLock|| m_PlayerGirl.ForceEnterLock)
        {
            m_bCardEnable = false;
        }
        if (!m_bCardEnable || m_bForceDragLock || DragObject.dragObject == _dragObj)
        {
            _cardView.SetSwipe(false);
        }
        // クールタイム中でもスタック中でもない(=カードが使えるとき)
        if (!m_bCoolTimeLock && m_bCardEnable)
        {
            DragObject drag = _dragObj;
            bool tsun = true;//ツンコンディション
            bool deredere = true;//デレコンディション
            bool yan = true;//ヤンコンディション
            bool yami = true;//闇コンディション
            bool mukumuku = true;//ムクコンディション
            bool ozyousama = true;//お嬢様コンディション
            bool untag = true;//ツープラじゃないコンディション

            int tsun_limit = m_CardParam.LimitTunderePoint;
            int ozyousama_limit =m_CardParam.LimitOzyousamaPoint;
            int yan_limit = m_CardParam.LimitYanderePoint;
            int mukumuku_limit = m_CardParam.LimitMukuPoint;

            bool lock_flg = false;//false:通常時, true:使えない場合の縛り
            // With every condition flag true, lock_flg is true unless the force drag lock is set;
            // true unlocks dragging and shows the card enabled.
            lock_flg = (tsun && deredere && yan && yami && mukumuku && ozyousama && untag && !m_bForceDragLock);

            drag.setDragLock(!lock_flg);

            if (lock_flg || m_PlayerGirl.ForceEnterLock)
            {
                setNormalColor();
            }
            else
            {
                setHideColor();
            }
        }
        else
        {
            DragObject drag = _dragObj;
            // The implicit Unity object test skips the lock when the component is missing or
            // destroyed.
            if (drag)
            {
                drag.setDragLock(true);
            }
            setHideColor();
        }

        // 誰かがチャント入力をキャンセルしたとき
        if (m_PlayerGirl.isChantCancel() || m_PlayerGirl.isDeath())
        {
			//場に出ているカードが自身のインスタンスである
			if (m_StackPanel.transform.childCount > 0 && m_StackPanel.transform.GetChild(0).gameObject == gameObject)
			{
				// Only the card that is the stack panel's first child handles the cancel, so other
				// hand cards that see the same flag leave it alone; the sound plays only for the
				// local player's girl.
				if (m_PlayerGirl.getPlayerIndex() == GlobalSpace.Instance.m_PlayerGirl.getPlayerIndex())
				{
					SoundManager.Instance.createChantCancel();
				}
				// チャントをキャンセルしました
				if (getCardParam().getCardType() == CardParam.eCardType.kCARD_ACTION)
				{
					// Clears the standby color and the chant state; clearing the cancel flag here
					// keeps the cancel from being handled again next frame.
					ColorRGB color = m_PlayerGirl.getStandbyColor();
					color.setR(0.0f);
					color.setG(0.0f);
					color.setB(0.0f);
					m_PlayerGirl.setStandbyColor(color);

					m_bStartStack = false;
					m_PlayerGirl.setChantCancel(false);
					m_PlayerGirl.setStackCardParam(null);
					_fStackColorChangeTime = 0;
					SetMainColorChangeRate(m_CardParam.getPassivColor(), m_CardParam.getDefenseColor(), 0);	// 途中までの色を戻す
					// The action card returns to the first hand slot that has no child and gets a
					// fresh DragObject; with no free slot it is destroyed.
					int handCount = m_HandPanel.transform.childCount;
					bool instance_delete = true;
					for (int i = 0; i < handCount; ++i)
					{
						if (m_HandPanel.transform.GetChild(i).childCount == 0)
						{
							DragObject drag = gameObject.AddComponent<DragObject>();
							m_HandPanel.GetComponent<ScrollView>().setCard(gameObject);
							instance_delete = false;
							break;
						}
					}
					if (instance_delete)
					{
						Destroy(gameObject);
					}
				}
				// A passive card is never returned to the hand; it is always destroyed after the
				// same reset.
				if (getCardParam().getCardType() == CardParam.eCardType.kCARD_PASSIV)
				{
					ColorRGB color = m_PlayerGirl.getStandbyColor();
					color.setR(0.0f);
					color.setG(0.0f);
					color.setB(0.0f);
					m_PlayerGirl.setStandbyColor(color);

					m_bStartStack = false;
					m_PlayerGirl.setChantCancel(false);
					m_PlayerGirl.setStackCardParam(null);
					SetMainColorChangeRate(m_CardParam.getPassivColor(), m_CardParam.getDefenseColor(), 0);	// 途中までの色を戻す
					Destroy(gameObject);
				}
			}
        }

        if (m_bActioned)
        {
            ++m_nActionedLag;
            if (m_nActionedLag > 3)
            {
                m_bActioned = false;
            }
        }

        // ポーズ中でないかどうか
        if (!GlobalSpace.Instance.getGameServer().isPause())
        {
			// While paused, the chant timer and colors stand still. An empty stack clears the
			// girl's stack param, and a running chant sets it again each frame below.
			if (m_StackPanel.transform.childCount == 0)
			{
				m_PlayerGirl.setStackCardParam(null);
			}
            // チャント中
            if (m_bStartStack)
            {
                m_PlayerGirl.setStackCardParam(m_CardParam);

                // チャント管理
                m_fStackTime -= Time.deltaTime * GlobalSpace.TimeSpeedRate;
                // Only the global time speed applies here; the girl's speed rate is already built
                // into the start time by startStackTime.
                setText(m_CardParam.getNameCard() + "\r\n" + Mathf.Floor(m_fStackTime));
                MainColorChange();

                // 攻撃行動カードの場合は待機モードにする
                if (m_CardParam.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
                {
                    // Standby color grows each frame by effect color over effect time: effect R
                    // 120, effect cost 2 s and speed rate 1.5 give 40 per scaled second.
                    ColorRGB effectTime = new ColorRGB();
                    float speedrate = m_PlayerGirl.getSpeedRate();
                    float effectcost = m_CardParam.getEffectCostTime() *speedrate;//効果時間
                    effectTime.setR((m_CardParam.getEffectColor().getR() / effectcost) * Time.deltaTime * GlobalSpace.TimeSpeedRate);
                    effectTime.setG((m_CardParam.getEffectColor().getG() / effectcost) * Time.deltaTime * GlobalSpace.TimeSpeedRate);
                    effectTime.setB((m_CardParam.getEffectColor().getB() / effectcost) * Time.deltaTime * GlobalSpace.TimeSpeedRate);
                    ColorRGB addColor = effectTime;

                    ColorRGB dColor = m_PlayerGirl.getStandbyColor();
                    dColor.incColor(addColor);
                    m_PlayerGirl.setStandbyColor(dColor);
                }

                // スタック終了
                if (m_fStackTime <= 0.0f)
                {
                    // On completion the sound plays only for the local player, and
                    // FixMainColorChange commits the full blend before the card effect is pushed.
                    if (m_PlayerGirl.getPlayerIndex() == GlobalSpace.Instance.m_PlayerGirl.getPlayerIndex())
                    {
                        SoundManager.Instance.createChantFinish();
                    }

                    FixMainColorChange();

                    m_bStartStack = false;

                    // 攻撃行動カードの場合は待機モード、行動モードにする
                    if (m_CardParam.getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
                    {
                        // An attack action resets the standby color, pushes its effect and marks
                        // both the girl's event and this card as actioned; kACT_CANCEL actions
                        // also play the passive motion.
                        ColorRGB color = m_PlayerGirl.getStandbyColor();
                        color.setR(0.0f);
                        color.setG(0.0f);
                        color.setB(0.0f);
                        m_PlayerGirl.setStandbyColor(color);
                        int handCount = m_HandPanel.transform.childCount;
                        bool instance_delete = true;
                        if (m_CardParam.getActType() != CardParam.eActType.kACT_CANCEL)
                        {
						}
						else
						{
							m_PlayerGirl.motionGetPassiv();
						}
						m_PlayerGirl.pushCardEffect(m_CardParam.getCardEffect(), m_PlayerGirl.getPlayerIndex());
						m_PlayerGirl.getEvent().m_bActioned = true;
                        m_bActioned = true;
                        m_nActionedLag = 0;
                        if (instance_delete)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (m_CardParam.getCardType() == CardParam.eCardType.kCARD_PASSIV)
                    {
                        // Reached only for passive cards outside the attack action category; they
                        // also add their emotion parameters to the girl.
                        m_PlayerGirl.motionGetPassiv();
                        m_PlayerGirl.pushCardEffect(m_CardParam.getCardEffect(), m_PlayerGirl.getPlayerIndex());
                        m_PlayerGirl.addEmotionParam(m_CardParam);


                        Destroy(gameObject);
                    }
                }
            }
        }
    }

	public void setColor(ColorRGB color,float rate = 1.0f)
	{
		// Channels are on a 0 to 255 scale, so R 255 at rate 0.5 becomes 0.5; alpha is always 1.
		Vector4 setColor = new Vector4(color.getR() *rate / 255.0f, color.getG() * rate / 255.0f, color.getB() * rate / 255.0f, 1.0f);

        _btnObj.setColor(setColor);
	}

	public void setText(string text)
	{
        _btnObj.setText(text);
	}

	public void setNo(int no)
	{
        _btnObj.setNo(no);
	}

	public void setTextColor(Vector4 color)
	{
        _btnObj.setTextColor(color);
	}

	public void setHideColor()
	{
        _cardView.SetEnable(CardViewBridge.eEnable.Disable);
	}

	public void setNormalColor()
	{
        _cardView.SetEnable(CardViewBridge.eEnable.Enable);
	}

	public void setCardParam(CardParam param)
	{
        // Must run before Update; it also resets the chant length to the card's use cost.
        _btnObj.setCardParam(param);
		m_CardParam = param;
		setNormalColor();
        m_fStackCostTime = m_CardParam.getUseCostTime();
    }

	public void startStackTime()
	{
        // Start and remaining time both take the speed rate: a 4 s use cost at rate 1.5 makes a 6
        // s chant.
        m_bStartStack = true;
        float speedRate = m_PlayerGirl.getSpeedRate();//速さ倍率
        m_fStartStackTime = m_fStackTime = m_fStackCostTime * speedRate;
    }

    public void setHandSetting()
    {
        // 選択中マークの更新
        setText(m_CardParam.getNameCard());
        // Shows the effect cost, but each Update overwrites the number with the scaled use cost.
        setNo((int)Mathf.Floor(m_CardParam.getEffectCostTime()));
    }

    public void DropTarget(Canvas canvas, GameObject stackPanel, DeckSystem deckSystem)
    {
        // Blocks every card bound to this girl until DropRoutine finishes, since Update disables
        // cards while ForceEnterLock is set.
        m_PlayerGirl.ForceEnterLock = true;

        var drag = this.GetComponent<DragObject>();
        if (drag != null)
        {
            drag.SnapEndPosition();
        }

        TokekomiEffectBridge effect = TokekomiEffectBridge.Instantiate(m_CardParam.getEffectColor().convertColor());
        effect.gameObject.transform.SetParent(canvas.transform);
        effect.transform.localPosition = new Vector3()
        {
            x = 0,
            y = 0,
            z = 0,
        };
        // The world position overrides the local origin set just above, so the effect appears
        // where the card was dropped; scale 6 enlarges it in x and y.
        effect.transform.position = transform.position;
        effect.transform.localScale = new Vector3()
        {
            x = 6f,
            y = 6f,
            z = 1.0f,
        };

        //場にカードが出ている隙に連続で場に出せるのを防止
        stackPanel.GetComponent<StackPanelObject>().setDropLock(this);

        //ここで重複防止も可能
        Destroy(GetComponent<Animator>());

        //チャント開始の擬音
        if (GlobalSpace.Instance.isLocal(deckSystem.m_PlayerGirl.getPlayerIndex()))
		{
			// The input sound plays only when the dropping deck's player is local.
			SoundManager.Instance.createCardInput();
		}
		StartCoroutine(DropRoutine(stackPanel, deckSystem, effect.gameObject));
	}

    public void DestroyEffect()
    {
        if (_effect != null)
        {
            Destroy(_effect);
        }
    }

	IEnumerator DropRoutine(GameObject stackPanel, DeckSystem deckSystem, GameObject effect)
	{
		float alpha = 1.0f;
		float time = 0;

        var cardView = this.GetComponent<CardViewBridge>();
        var buttonObject = this.GetComponent<ButtonObject>();
        float defScale = buttonObject.getScale();
        float scale = defScale;
		// The fade lasts 0.3 s of unscaled time: alpha falls at 1/0.3 per second down to 0, and
		// scale grows by 1 per second, about 0.3 in all.
		float maxTime = 0.3f;
		float rate = (1.0f / maxTime);

        DragObject drag = this.GetComponent<DragObject>();
        drag.PositionLock = true;
        while (time < maxTime)
		{
			time += Time.deltaTime;
			scale += Time.deltaTime *1.0f;
			alpha -= Time.deltaTime *rate;
			if (alpha < 0.0f)
			{
				alpha = 0.0f;
			}
            cardView.SetAlpha(alpha);
            buttonObject.setScale(scale);
            yield return null;
		}
        drag.PositionLock = false;
        Vector3 v;
        v.x = v.y = v.z = 0;
        // Reparenting into the stack panel makes that panel non-empty, which keeps cards tied to
        // it disabled in Update while the chant runs.
        this.transform.SetParent (stackPanel.transform);
        this.transform.localPosition = v;
        buttonObject.setScale(defScale);

        startStackTime();

        cardView.SetAlpha(1.0f);

        // The entry lock is released, and the engine is told of the added card, only after the
        // chant has started.
        m_PlayerGirl.ForceEnterLock = false;

        GlobalSpace.Instance.m_GameEngine.addCard(deckSystem.m_PlayerGirl.getPlayerIndex());

        // The effect is kept so DestroyEffect can remove it when the card is destroyed.
        _effect = effect;
		yield break;
	}


}
