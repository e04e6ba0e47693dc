/*
 * Manages one player's deck slots. Start fills every empty slot. setDeck arms a reload that Update
 * runs as a state machine: it destroys the current cards one slot at a time, then creates the new
 * phase's cards, with a short delay after each visible step. Cards stay force-locked until the
 * last new card is placed. Update also keeps the stack detail panel in step with the stack panel's
 * first card, and the com methods drop a deck or hand card onto the drop panel as if it had been
 * dragged.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckSystem : MonoBehaviour
{

    /// <summary>
    /// Update moves through these states as Clear, then Add, then back to Stay. Stay is idle.
    /// </summary>
    public enum DeckReload : int
    {
        Stay,
        Clear,
        Add
    }

    public Canvas m_Canvas;

    public GameObject m_DeckSlotPrefab = null;

    public GameObject m_CardPrefab = null;

    public GameObject m_HandPanel;

    public GameObject m_CardStackPanel;

    public GameObject m_DropPanel;

    public GirlObject m_PlayerGirl = null;

    public ScrollView m_DeckView = null;

    public ScrollView m_HandView = null;

    /// <summary>
    /// The phase whose card list the Add state reads. Update sets it back to null on every frame
    /// spent in Stay.
    /// </summary>
    private CustomPhase _ReloadPhase = null;      // ReloadしたいPhase

    /// <summary>
    /// The next slot the Clear step examines. setDeck resets it to 0, and so does the end of Clear.
    /// </summary>
    private int _DestroyCardIndex = 0;            // カレントのカード破壊インデックス
    private int _ReloadCardIndex = 0;             // カレントのカードリロードインデックス
    /// <summary>
    /// Seconds left before the next Clear or Add step. It drops by deltaTime each frame and is set
    /// to 0.05 after each destroyed or created card.
    /// </summary>
    private float _ReloadCycle = 0;               // カード入れ替えの間隔時間
    private DeckReload _DeckReload = DeckReload.Stay;

    public CustomPhase ReloadPhase
    {
        get
        {
            return _ReloadPhase;
        }

        set
        {
            _ReloadPhase = value;
        }
    }

    void Start()
    {

        // A deck that belongs to a girl other than the local player girl hides its canvas but
        // still fills its slots below.
        if (m_PlayerGirl != SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl)
        {
            GetComponent<Canvas>().enabled = false;

        }

        m_DeckView.setPlayerGirl(m_PlayerGirl);

        //		デフォルトでデッキの空白スロットを詰めてセットする

        int count = m_DeckView.getSlotCount();
        for (int i = 0; i < count; i++)
        {
            
            // Each call fills one empty slot, so one call per slot leaves no slot empty.
            addCard(false);
        }
    }

    void Update()
    {
        // While the phase cut runs, the reload state machine is paused and the stack detail panel
        // is kept closed.
        if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PhaseCut)
        {
            if (SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().isStackDetailActive())
            {
                SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setStackDetail(false, null);
            }
        }
        else
        {
            switch (_DeckReload)
            {
                case DeckReload.Stay:
                    ReloadPhase = null;
                    break;
                case DeckReload.Clear:
					// Set on every Clear frame; it is cleared only when Add has placed all new
					// cards.
					this.m_PlayerGirl.ForceCardLock = true;
                    this._ReloadCycle -= Time.deltaTime;
                    // Only slots that held a card reset the delay. An empty slot leaves the delay
                    // negative, so the next frame moves straight to the following slot.
                    if (this._ReloadCycle < 0)
                    {
                        int count = m_DeckView.getSlotCount();

                        if (this._DestroyCardIndex < count)
                        {
                            GameObject slot = m_DeckView.getSlot(_DestroyCardIndex);


                            if (slot.transform.childCount > 0)
                            {
                                if (SingletonMonoBehaviour<GlobalSpace>.Instance.isLocal(this.m_PlayerGirl.getPlayerIndex()))
                                {
                                    SingletonMonoBehaviour<SoundManager>.Instance.createCardReload();
                                }
                                GameObject old = slot.transform.GetChild(0).gameObject;

                                GameObject.Destroy(old);
                                this._ReloadCycle = 0.05f;

                            }

                            // Advances whether or not a card was destroyed. On the next due step
                            // with the index equal to the slot count, the state switches to Add.
                            this._DestroyCardIndex++;
                        }
                        else
                        {

                            this._DestroyCardIndex = 0;
                            this._ReloadCardIndex = 0;
                            this._DeckReload = DeckReload.Add;
                        }
                    }
                    break;
                case DeckReload.Add:
                    this._ReloadCycle -= Time.deltaTime;
                    if (this._ReloadCycle < 0)
                    {

                        // ReloadPhase must have been set by setDeck. Its list length sets how many
                        // slots get new cards; for example, three params fill slots 0, 1 and 2,
                        // with 0.05 s between them.
                        int count = ReloadPhase.getListParam().Count;

                        if (this._ReloadCardIndex < count)
                        {
                            // 新しい手札情報の出力
                            if (SingletonMonoBehaviour<GlobalSpace>.Instance.isLocal(this.m_PlayerGirl.getPlayerIndex()))
                            {
                                SingletonMonoBehaviour<SoundManager>.Instance.createCardReload();
                            }

                            CardParam param = ReloadPhase.getListParam()[_ReloadCardIndex];
                            // A param of type kCARD_ACTION is created with the action flag. New
                            // cards are not drag-locked, and both the view bridge and the
                            // CardObject receive the same param.
                            GameObject slot = addSlot(_ReloadCardIndex, false, (param.getCardType() == CardParam.eCardType.kCARD_ACTION));

                            CardObject obj = slot.GetComponent<CardObject>();

                            slot.GetComponent<CardViewBridge>().SetCardParam(param);
                            obj.setCardParam(param);

                            this._ReloadCycle = 0.05f;
                            this._ReloadCardIndex++;
                        }
                        else
                        {

                            this._DeckReload = DeckReload.Stay;
                            this.m_PlayerGirl.ForceCardLock = false;
                        }
                    }
                    break;
                default:
                    break;
            }

            // Only the local player's deck drives the stack detail panel. It shows the stack
            // panel's first card and hides when the panel is empty.
            if (m_PlayerGirl == SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl)
            {
                if (m_CardStackPanel.transform.childCount == 0)
                {
                    if (SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().isStackDetailActive())
                    {
                        SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setStackDetail(false, null);
                    }
                }
                else
                {
                    SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setStackDetail(true, m_CardStackPanel.transform.GetChild(0).GetComponent<CardObject>());
                }
            }
        }

       

    }

    /// <summary>
    /// Unlocks dragging for every deck card. Every slot must already hold a card, as it does after
    /// Start fills them, because GetChild(0) needs a child.
    /// </summary>
    public void startDeck(){
		int count = m_DeckView.getSlotCount();
		for (int i = 0; i < count; i++){
			GameObject dSlot = m_DeckView.getSlot(i);
			GameObject card = dSlot.transform.GetChild(0).gameObject;
			CardObject obj = card.GetComponent<CardObject>();
			obj.setForceDragLock(false);
		}
	}

    /// <summary>
    /// Unlike addCard, this fills the slot at the given index without checking whether it is empty,
    /// and lets the caller choose the drag lock. It returns the new card.
    /// </summary>
    public GameObject addSlot(int index, bool flgForceDragLock, bool bAction)
    {
        GameObject slot = m_DeckView.getSlot(index);
        GameObject card = m_DeckView.addCard(slot, bAction);

        // Both components are added before any configuration, because every following line reads
        // the CardObject component.
        card.AddComponent<CardObject>();
        card.AddComponent<ClickObject>();

        //		渡されたカードオブジェクトをロックする（リロード待ち中）
        card.GetComponent<CardObject>().setForceDragLock(flgForceDragLock);

        card.GetComponent<CardObject>().setGirlObject(this.m_PlayerGirl);

        card.GetComponent<CardObject>().m_HandPanel = this.m_HandPanel;
        card.GetComponent<CardObject>().m_StackPanel = this.m_CardStackPanel;

        return card;
    }

    /// <summary>
    /// Searches the slots in order and fills the first empty one. It returns null when every slot
    /// is occupied.
    /// </summary>
    public GameObject addCard(bool bAction)
    {
        //		隙間に挿入
        int count = m_DeckView.getSlotCount();
        for (int i = 0; i < count; i++)
        {
            GameObject slot = m_DeckView.getSlot(i);
            if (slot.transform.childCount == 0)
            {

                GameObject card = m_DeckView.addCard(slot, bAction);
                card.AddComponent<CardObject>();
                card.AddComponent<ClickObject>();

                card.GetComponent<CardObject>().m_HandPanel = this.m_HandPanel;
                card.GetComponent<CardObject>().m_StackPanel = this.m_CardStackPanel;

                card.GetComponent<CardObject>().setGirlObject(this.m_PlayerGirl);

                return card;
            }

        }

        return null;
    }

    /// <summary>
    /// Only arms the reload; the cards change over the following frames in Update. A second call
    /// restarts from Clear at slot 0.
    /// </summary>
    public void setDeck(CustomPhase phase)
    {
        this.ReloadPhase = phase;
        this._DestroyCardIndex = 0;
        this._ReloadCardIndex = 0;
        this._DeckReload = DeckReload.Clear;
    }

    //最高デッキスロット数
	public int getMaxDeckSlot(){
		return m_DeckView.getSlotCount();
	}

    /// <summary>
    /// Returns the param of the card in a deck slot, or null when the slot is empty.
    /// </summary>
    public CardParam getCardParamForDeck(int index)
    {
        GameObject slot = m_DeckView.getSlot(index);

        if (slot.transform.childCount > 0)
        {

            GameObject obj = slot.transform.GetChild(0).gameObject;
            if (obj != null)
            {
                return obj.GetComponent<CardObject>().getCardParam();
            }
        }

        return null;
    }

    // カードの最大スロット数
    public int getMaxHandSlot()
    {
        return m_HandView.getSlotCount();
    }

    public CardParam getCardParamForHand(int index)
    {
        GameObject slot = m_HandView.getSlot(index);

        if (slot.transform.childCount > 0)
        {

            GameObject obj = slot.transform.GetChild(0).gameObject;
            if (obj != null)
            {
                return obj.GetComponent<CardObject>().getCardParam();
            }
        }

        return null;
    }


    /// <summary>
    /// Lets code play a hand card by dropping it onto the drop panel. An index at or above the slot
    /// count is ignored, and nothing happens for an empty slot or a card that is not enabled.
    /// </summary>
    public void comDragCardForHand(int handCard)
    {
        int count = m_HandView.getSlotCount();
        if (handCard >= count)
        {
            return;
        }

        int cardIndex = handCard;
        GameObject slot = m_HandView.getSlot(cardIndex);
        if (slot.transform.childCount > 0)
        {
            GameObject card = slot.transform.GetChild(0).gameObject;
            if (card != null)
            {
                CardObject obj = card.GetComponent<CardObject>();
                if (obj.isCardEnable())
                {
                    if (this.m_DropPanel == null)
                    {
                        // With no drop panel assigned, falls back to the third child of this
                        // object's first child.
                        this.m_DropPanel = this.transform.GetChild(0).GetChild(2).gameObject;
                    }
                    this.m_DropPanel.GetComponent<DropTarget>().drop(card.GetComponent<DragObject>());
                }
            }

        }


    }
	/// <summary>
	/// Same as comDragCardForHand but for deck slots, and it logs which check stopped the drop.
	/// </summary>
	public void comDragCard(int dragCard){
		
		int count = m_DeckView.getSlotCount();
		if (dragCard >= count){
			Debug.Log("dragCard >= count");
			return;
		}
		
		//		手札にドロップする
		int cardIndex = dragCard;
		GameObject slot = m_DeckView.getSlot(cardIndex);
		if (slot.transform.childCount > 0){
			GameObject card = slot.transform.GetChild(0).gameObject;
			if (card != null){
				CardObject obj = card.GetComponent<CardObject>();
				if (obj.isCardEnable()){

                    if (this.m_DropPanel == null)
                    {
                        this.m_DropPanel = this.transform.GetChild(0).GetChild(2).gameObject;
                    }
					m_DropPanel.GetComponent<DropTarget>().drop(card.GetComponent<DragObject>());
					Debug.Log("Drop Com Card");
				}else{
					Debug.Log("!isCardEnable");
				}
			}else{
				Debug.Log("card == null");
			}
		}else{
			Debug.Log("slot.transform.childCount <= 0");
		}
	}
}
