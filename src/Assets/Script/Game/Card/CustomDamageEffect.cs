/*
 * Plays a card's cut-in on every client and then applies its effect. Initialize unpacks the
 * network instantiation data. Start frames the sender in the cut-in camera, spawns the background
 * with the card's name and detail, plays the attack motion for attack types, and hooks the
 * background's end event to endCutin. endCutin applies damage, recovery or chant cancel to each
 * target. The owning client then lifts the game-server pause and destroys the shared object.
 */
using UnityEngine;

//---------------------------------------
// カットイン演出 (Prefab/Game/CutinEffect*Prefab)
// CutinRequest が [送信者, カードID, ダメージカットイン] + CutinEffectData で作る。
// 送信者のカットインを見せ、終わったら対象に効果を与えて、ゲームサーバーのポーズを解く
public class CustomDamageEffect : Utility.Behaviour
{
	[SerializeField]
	private CutinRequest.eCutinType	m_eCutinType;	// プレハブごとの種類

	private CutinEffectData	m_CutinData;
	private bool			m_bDamageCutin;

	private CutinBackgroundBridge	m_Background;

	void Awake()
	{
		// When NativeInstantiate is set, Awake skips Initialize, so Initialize has to run some
		// other way before Start reads m_CutinData.
		if( !SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate )
		{
			Initialize();
		}
	}

	public override void Initialize()
	{
		base.Initialize();

		m_CutinData = new CutinEffectData();
		// The layout matches what CutinRequest.Update builds: sender, card id and damage cut-in
		// flag, then the serialized CutinEffectData, which therefore starts at index 3.
		m_bDamageCutin = (bool)photonView.instantiationData[2];
		m_CutinData.loadObjectData( photonView.instantiationData, 3 );
	}

	void Start()
	{
		GirlObject sender = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( m_CutinData.getSendPlayerIndex() );
		CardParam param = SingletonMonoBehaviour<CardDatabase>.Instance.getCard( m_CutinData.getCardId() );

		// 送信者をカットインカメラで映し、背景にカード名と説明
		SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinCameraRenderTexture( true, m_CutinData.getSendPlayerIndex() );
		m_Background = CutinBackgroundBridge.Instantiate();
		m_Background.Initialize( param.getEffectColor().convertColor(), sender.getPlayerName(), param.getNameCard(), param.getDetail() );
		m_Background.SetEndEvent( endCutin );

		if( m_eCutinType == CutinRequest.eCutinType.kTYPE_ATTACK || m_eCutinType == CutinRequest.eCutinType.kTYPE_ATTACK_FIX )
		{
			sender.rpcMotionAttack();
		}
	}

	// カットイン終了: 効果を与える (ダメージは DamageBridge の演出で減る)
	void endCutin()
	{
		Destroy( m_Background.gameObject );

		for( int index = 0; index < 4; ++index )
		{
			int playerIndex = m_CutinData.getTargetPlayerIndex( index );
			GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );
			// Unset target slots in CutinEffectData stay 0, so index 0 marks an empty slot;
			// players that findGirl cannot find are skipped as well.
			if( playerIndex == 0 || girl == null )
			{
				continue;
			}
			// Types with no case here, such as kTYPE_PASSIV, apply nothing to the target.
			switch( m_eCutinType )
			{
			case CutinRequest.eCutinType.kTYPE_ATTACK:
				girl.damageNew( m_CutinData, m_bDamageCutin, index );
				break;
			case CutinRequest.eCutinType.kTYPE_ATTACK_FIX:
				girl.damageFix( m_CutinData, m_bDamageCutin, index );
				break;
			case CutinRequest.eCutinType.kTYPE_RECOVER:
				girl.recover( m_CutinData, true );
				break;
			case CutinRequest.eCutinType.kTYPE_RECOVER_FIX:
				girl.recoverFix( m_CutinData, true );
				break;
			case CutinRequest.eCutinType.kTYPE_CHANT_CANCEL:
				girl.setChantCancel( true );
				break;
			}
		}

		// CutinRequest がかけたポーズを解く (ダメージ演出中は DamageBridge がポーズする)
		if( IsMine )
		{
			// Only the owner unpauses and destroys the networked object; other clients only remove
			// their local background above.
			SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pause( false );
			Utility.Instantiate.Destroy( gameObject );
		}
	}
}
