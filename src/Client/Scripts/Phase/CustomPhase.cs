/*
 * Base for per-phase card decks. A subclass's initialize fills listParam, setDeck hands those
 * cards to a DeckSystem, and reloadAddCard later draws one more qualifying card. isAdd decides
 * eligibility by comparing the girl's colors, points and model type with each card's limits.
 * Random draws pick a database index within the span of one phase's cards, and m_listupCard
 * records every id seen so checkFullCard can tell when all of a phase's cards have come up.
 */
using UnityEngine;
using System.Collections.Generic;

//カスタムフェイズ※切り出し
public class CustomPhase {

	protected int m_PhaseNo;
	
	protected List<CardParam> listParam;

	protected List<int> m_listupCard;
	
	/// <summary>
	/// Ids already placed during initialize, which subclasses use to reject duplicates.
	/// </summary>
	protected List<int> m_listDoubleCheck;
	
	public virtual void initialize( GirlObject girl ){
		m_PhaseNo = 0;
		listParam = new List<CardParam>();
		listParam.Clear();
		
		m_listDoubleCheck = new List<int>();
		m_listDoubleCheck.Clear();
		m_listupCard = new List<int>();
		m_listupCard.Clear();
	}
	
	public List<CardParam> getListParam(){
		return listParam;
	}
	
	public int getPhaseNo(){
		return m_PhaseNo;
	}
	
	public void update(){
	}
	
	public void setDeck( DeckSystem deck, bool flg ){
		// With flg false the deck builds itself from this phase. With true, a slot is made per
		// card, marked as an action slot when the card type is action, and the card parameter is
		// set on both the view bridge and the card object.
		if( !flg ){
			deck.setDeck( this );
			return;
		}
		for( int i = 0; i < getListParam().Count; i++ ){
			CardParam param = getListParam()[i];
			GameObject card = deck.addSlot( i, flg, param.getCardType() == CardParam.eCardType.kCARD_ACTION );
			//デッキに既存するので入れるだけ
			CardObject co = card.GetComponent<CardObject>();
			card.GetComponent<CardViewBridge>().SetCardParam( param );
			//この時点は演出フェイズではありませんので、まだview側にこないので、セットしておきます。
			co.setCardParam( param );
		}
	}

	/// <summary>
	/// Shared by all phases; subclasses keep drawing until this many cards are accepted.
	/// </summary>
	public static int CardCount = 4;	//1フェイズでデッキに入るカードの枚数が増えることが起こりえるので変更
	
	public bool isFindDoubleCheck( int id ){
		foreach (int temp in m_listDoubleCheck) {
			if( temp == id ){
				return true;
			}
		}
		return false;
	}
	
	public void addCard( int id ){
		listParam.Add( SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ) );
	}

	public void reloadAddCard( DeckSystem deck ){
		CardParam param = null;
		int nPhaseNo = m_PhaseNo;

		// Tries up to 9999 draws; if none qualifies, param stays null and no card is added. Every
		// drawn id, accepted or not, is recorded for checkFullCard.
		for( int ii = 0; ii < 9999; ii++ ){
			int id = randomPhaseCard( nPhaseNo );
			//以下showになる可能性がある.
			pushListupCard( id );
			if (isAdd( deck.m_PlayerGirl, id, nPhaseNo) ) {
				param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id );
				listParam.Add( param );
				break;
			}
		}
		
		if( param != null ){
			//カードを追加
			GameObject card = deck.addCard( param.getCardType() == CardParam.eCardType.kCARD_ACTION );
			//なんかカードで追加する際に失敗しやがる事がある、、、
			if( card != null){
					card.GetComponent<CardViewBridge>().SetCardParam( param );
					CardObject co = card.GetComponent<CardObject>();
					co.setCardParam( param );	//追加されたカードは同期確認せずにセットしておきます
			}
		}
	}

	public bool isAdd( GirlObject girl, int id, int nPhase ){
		// 色情報
		ColorRGB colorRGB = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).getLimitColor();	
		// ゾッコン
		int ToQ = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).LimitTunderePoint;
		// 攻撃
		int Ren = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).LimitOzyousamaPoint;
		// 防御
		int Len = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).LimitYanderePoint;
		// 速度
		int Mok = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).LimitMukuPoint;
		string categoryTag = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( id ).CategoryTag;

		bool isR = true;
		bool isG = true;
		bool isB = true;
		bool isToQ = true;
		bool isRen = true;
		bool isLen = true;
		bool isMok = true;
		bool retB = false;

		// Every main color channel and each of the four points must reach the card's limit, so a
		// girl with red 3 fails a card limited to red 5.
		isR = girl.getMainColor().getR() >= colorRGB.getR();
		isG = girl.getMainColor().getG() >= colorRGB.getG();
		isB = girl.getMainColor().getB() >= colorRGB.getB();
		isToQ = girl.GirlData.TunderePoint >= ToQ;
		isRen = girl.GirlData.OzyousamaPoint >= Ren;
		isLen = girl.GirlData.YanderePoint >= Len;
		isMok = girl.GirlData.MukuPoint >= Mok;

		retB = isR && isG && isB && isToQ && isRen && isLen && isMok;
		
		// A tag other than NONE must match the girl's model type: MUK for basic, OJY for
		// ozyousama, TUN for tundere, YAN for yandere. Other model types or a missing model keep
		// the earlier result.
		if (categoryTag != "NONE") {
			GirlModel gameModel = girl.GirlModel;
			if (gameModel != null) {
				switch (gameModel.ModelData.ModelType)
				{
				case ModelData.eModelType.kMODEL_BASIC:
					if ( categoryTag != "MUK") 
					{
						retB = false;
					}
					break;
				case ModelData.eModelType.kMODEL_OZYOUSAMA:
					if ( categoryTag != "OJY") 
					{
						retB = false;
					}
					break;
				case ModelData.eModelType.kMODEL_TUNDERE:
					if (categoryTag != "TUN")
					{
						retB = false;
					}
					break;
				case ModelData.eModelType.kMODEL_YANDERE:
					if (categoryTag != "YAN")
					{
						retB = false;
					}
					break;
				}
			}
		}

		return retB;
	}

	public void pushListupCard( int id ){
		// Each id is kept once, so the count equals the number of distinct ids drawn.
		for( int ii = 0; ii < m_listupCard.Count; ii++ ){
			if( m_listupCard[ii] == id ){
				return;
			}
		}
		m_listupCard.Add(id);
	}

	//一巡したか
	public bool checkFullCard( int nPhase ){
		//フェイズ毎のカード枚数と一致しているかどうか
		int cnt = 0;
		for( int ii = 0; ii < SingletonMonoBehaviour<CardDatabase>.Instance.getCardCount(); ii++ ){
			CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( ii );
			if(param.getPhase() == nPhase){
				cnt++;
			}
		}
		// Compares the distinct ids drawn with the number of database cards that carry this phase.
		return m_listupCard.Count == cnt;
	}
	
	public int findPhase0Card(){
		for( int ii=0; ii < SingletonMonoBehaviour<CardDatabase>.Instance.getCardCount(); ii++ ){
			var c = SingletonMonoBehaviour<CardDatabase>.Instance.getCard(ii);
			if(c.getPhase() == 0){
				return c.getId();
			}
		}
		// Returns -1 when no card has phase 0.
		return -1;
	}
	
	public int findCardJp( string name ){
		for( int ii = 0; ii < SingletonMonoBehaviour<CardDatabase>.Instance.getCardCount(); ii++ ){
			var c = SingletonMonoBehaviour<CardDatabase>.Instance.getCard(ii);
			if(c.getStringDataJp().nameCard == name){
				return c.getId();
			}
		}
		// Returns -1 when no card has exactly this Japanese name.
		return -1;
	}

	public int randomPhaseCard( int nPhase ){
		int min = 9999999;
		int max = -1;
		int out1;
		int out2;
		int out3;
		switch (nPhase)
		{
		case 1:
			out1 = 100;
			out2 = 0;
			out3 = 0;
			break;
		case 2:
			out1 = 0;
			out2 = 100;
			out3 = 0;
			break;
		case 3:
			out1 = 0;
			out2 = 0;
			out3 = 100;
			break;
		default:
			out1 = 0;
			out2 = 0;
			out3 = 100;
			break;
		}

		// With these thresholds phase 1 always yields 1, phase 2 yields 2, and phase 3 or any
		// other value yields 3, since one threshold is 100 and the rest are 0.
		int gainPhase = nPhase;
		int roll = Random.Range(0, 100);
		if (roll < out3)	{
			gainPhase = 3;
		}
		else {
			if (roll < out2) {
				gainPhase = 2;
			}
			else {
				if (roll < out1) {
					gainPhase =  1;
				}
			}
		}
		
		for( int ii=0; ii < SingletonMonoBehaviour<CardDatabase>.Instance.getCardCount(); ii++ ){
			CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( ii );
			if( param.getPhase() == gainPhase ){
				if( min > ii ){
					min = ii;
				}
				if( max < ii ){
					max = ii;
				}
			}
		}
		
		// Random.Range excludes the upper bound, hence max + 1. Any index from the first to the
		// last matching card can come back, so the result is a card of that phase only when each
		// phase's cards sit together in the database.
		return Random.Range( min, max + 1 );
	}
}
