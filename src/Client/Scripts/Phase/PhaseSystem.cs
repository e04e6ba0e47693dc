/*
 * Chooses the phase object that supplies the player's deck. initDeck builds the opening deck from
 * Phase1, or from PhaseDevelop in debug mode, and reloadPhase replaces it to match the server's
 * current phase.
 */
using UnityEngine;

public class PhaseSystem  {

	private CustomPhase m_Phase;
	
	//デッキ作成
	public PhaseSystem() {
		m_Phase = null;
	}
	
	//ゲーム開始最初のデッキを作成します
	public void initDeck( DeckSystem deck ) {
		
		m_Phase = null;
		if( !SingletonMonoBehaviour<SystemSetting>.Instance.bDebug ){
			m_Phase = new Phase1();
		}
		else {
			m_Phase = new PhaseDevelop();
		}
		
		m_Phase.initialize( deck.m_PlayerGirl );
		// Passing true makes setDeck create a slot for each card, while reloadPhase passes false
		// so the deck rebuilds itself from the phase.
		m_Phase.setDeck( deck, true );
	}
	
	public void update( DeckSystem deck ){
	}

	//フェイズのリロード処理
	public void reloadPhase( DeckSystem deck ){
		m_Phase = null;
		switch ( GlobalSpace.Instance.getGameServer().getPhase() )
		{
		case 1:
			if(!SingletonMonoBehaviour<SystemSetting>.Instance.bDebug){
				m_Phase = new Phase1();
			}
			else{
				m_Phase = new PhaseDevelop();
			}
			break;
		case 2:
			m_Phase = new Phase2();
			break;
		case 3:
			m_Phase = new Phase3();
			break;
		}

		m_Phase.initialize( deck.m_PlayerGirl );
		m_Phase.setDeck( deck, false );
	}

	//カードの追加
	public void addCard( DeckSystem deck ){
		// Needs initDeck or reloadPhase to have set a phase first.
		m_Phase.reloadAddCard( deck );
	}
}
