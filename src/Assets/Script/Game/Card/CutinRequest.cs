/*
 * A networked request that queues one card effect on the game server and resolves it either
 * directly or through a cut-in. convertObjectData builds its instantiation data, Initialize
 * unpacks it, and Awake registers the request with the game server. Each frame, Update either
 * applies the effect at once when no cut-in is wanted, or, on the server owner and only while the
 * game is not paused, pauses the game and spawns the cut-in prefab for its type. Either way the
 * request is then marked dead, and the owner destroys and unregisters it about one second later.
 */
using UnityEngine;
using System.Collections.Generic;

using Param;

public class CutinRequest : Utility.Behaviour
{
	public enum eCutinType
	{
		kTYPE_NONE,

		kTYPE_ATTACK,
		kTYPE_ATTACK_FIX,
		kTYPE_RECOVER,
		kTYPE_RECOVER_FIX,

		kTYPE_CHANT_CANCEL,
		kTYPE_PASSIV,
	}

	protected eCutinType	m_eCutinType;
	private CutinEffectData m_CutinData;

	private bool	m_bDead;

	private bool	m_bDeath;

	private float	m_fLagTime;
	private float	m_fDestroyDelay;

	private bool	m_bCutin;

	private bool	m_bDamageCutin;

	public void setCutinType( CutinRequest.eCutinType type )
	{
		m_eCutinType = type;
	}

	public void Awake()
	{
		if( !SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate )
		{
			Initialize ();
		}

		m_bDead = false;

		m_fLagTime = 0.0f;
		// After the request is marked dead, the owner waits this many seconds before destroying
		// it, about 60 frames at 60 frames per second.
		m_fDestroyDelay = 1.0f;

		// This registration pairs with removeRequest in DestroyCall, which runs only when the
		// owner destroys the object.
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().addRequest( this );
	}

	public override void Initialize()
	{
		base.Initialize ();

		m_CutinData = new CutinEffectData ();

		// Header layout from convertObjectData: type, death flag, cut-in flag, damage cut-in flag,
		// followed by the CutinEffectData entries from index 4.
		m_eCutinType = (CutinRequest.eCutinType)photonView.instantiationData[0];
		m_bDeath = (bool)photonView.instantiationData [1];

		m_bCutin = (bool)photonView.instantiationData [2];
		m_bDamageCutin = (bool)photonView.instantiationData [3];
		m_CutinData.loadObjectData( photonView.instantiationData, 4 );

		Debug.Log( "Request:" + m_CutinData.getCardId() );
	}

	private void DestroyCall()
	{
		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().removeRequest( this );
	}

	static public object[] convertObjectData( CardParam param, GirlObject player, List<int> listTarget, CutinRequest.eCutinType cutin_type, CreateCutinAddClass addClass, bool cutin, bool damageCut )
	{
		// With four header entries plus the 24 data entries, the payload holds 28 entries in all;
		// the death flag always starts false.
		object[] data = new object[4];
		data [0] = (int)cutin_type;
		data [1] = false;

		data [2] = cutin;
		data [3] = damageCut;

		CutinEffectData	cutinData = new CutinEffectData();
		cutinData.setSendPlayerIndex (player.getPlayerIndex ());
		// More than four targets throws in setTargetPlayerIndex; with fewer, the remaining slots
		// stay 0, meaning no target.
		for (int i = 0; i < listTarget.Count; ++i)
		{
			cutinData.setTargetPlayerIndex (i, listTarget [i]);
		}
		cutinData.setCardId (param.getId ());
		cutinData.setStatusR (player.getMainColor ().getR ());
		cutinData.setStatusG (player.getMainColor ().getG ());
		cutinData.setStatusB (player.getMainColor ().getB ());
		cutinData.setStatusPowerR( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setStatusPowerG( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setStatusPowerB( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setPowerR (param.getAtkRateColor ().getR () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		cutinData.setPowerG (param.getAtkRateColor ().getG () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		cutinData.setPowerB (param.getAtkRateColor ().getB () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		cutinData.setSmallPowerR( param.getAtkRateSmallColor().getR() * player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setSmallPowerG( param.getAtkRateSmallColor().getG() * player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setSmallPowerB( param.getAtkRateSmallColor().getB() * player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		cutinData.setLifeThreshold( param.getLifeThreshold() );
		cutinData.setFixDamageRate (addClass.m_fFixRate);

		cutinData.setRecoverR (addClass.m_fRecoverR);
		cutinData.setRecoverG (addClass.m_fRecoverG);
		cutinData.setRecoverB (addClass.m_fRecoverB);
		cutinData.setRecoverRate (addClass.m_fRecoverRate);

		return cutinData.addObjectData (data);
	}

	/// <summary>
	/// The owner sends this to all clients so that every copy stops processing the request.
	/// </summary>
	[PunRPC]
	public void deadCall()
	{
		m_bDead = true;
	}

	void Update()
	{
		if( IsMine )
		{
			// If the sender has died before the effect resolves, the request is cancelled through
			// deadCall, and setting m_bDead stops the RPC from being sent again. If GlobalSpace is
			// gone, the request is cancelled as well.
			if( SingletonMonoBehaviour<GlobalSpace>.IsInstance )
			{
				GirlObject player = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( m_CutinData.getSendPlayerIndex() );
				if( player.isDeath() && !m_bDead )
				{
					Debug.Log( "rpc deadCall" );
					CallRPC( "deadCall", PhotonTargets.All );
					m_bDead = true;
				}
			}
			else
			{
				Debug.Log( "rpc deadCall 2" );
				CallRPC( "deadCall", PhotonTargets.All );
				m_bDead = true;
			}
		}

		if( IsMine )
		{
			if( m_bDead )
			{
				m_bDeath = true;

				m_bDeath = true;
				// Only the owner counts down and destroys the object; on other clients a dead
				// request only stops updating.
				m_fDestroyDelay -= Time.deltaTime;

				if( m_fDestroyDelay < 0.0f )
				{
					m_fDestroyDelay = 0.0f;
					Utility.Instantiate.Destroy( gameObject );
					DestroyCall();
				}
			}
		}

		// m_bDeath can also arrive through instantiation data or serialization, so a request may
		// already be finished on arrival.
		if( m_bDead || m_bDeath )
		{
			return;
		}

		m_fLagTime += Time.deltaTime;

		if( m_CutinData.isStandby() )
		{
			// Without a cut-in, the effect is applied here on every client that holds the request,
			// not only the owner, each client using its own copy of the data. Chant cancel and
			// passive types apply nothing on this path.
			if( !m_bCutin )
			{
				switch( m_eCutinType )
				{
				case eCutinType.kTYPE_ATTACK:
					for( int index = 0; index < 4; ++index )
					{
						int playerIndex = m_CutinData.getTargetPlayerIndex( index );
						if( playerIndex != 0 )
						{
							GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );
							girl.damageNew( m_CutinData, false, index );
						}
					}
					break;
				case eCutinType.kTYPE_ATTACK_FIX:
					for( int index = 0; index < 4; ++index )
					{
						int playerIndex = m_CutinData.getTargetPlayerIndex( index );
						if( playerIndex != 0 )
						{
							GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );
							girl.damageFix( m_CutinData, false, index );
						}
					}
					break;
				case eCutinType.kTYPE_RECOVER:
					for( int index = 0; index < 4; ++index )
					{
						int playerIndex = m_CutinData.getTargetPlayerIndex( index );
						if( playerIndex != 0 )
						{
							GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );
							girl.recover( m_CutinData, false );
						}
					}
					break;
				case eCutinType.kTYPE_RECOVER_FIX:
					for( int index = 0; index < 4; ++index )
					{
						int playerIndex = m_CutinData.getTargetPlayerIndex( index );
						if( playerIndex != 0 )
						{
							GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl( playerIndex );
							girl.recoverFix( m_CutinData, false );
						}
					}
					break;
				}
				m_bDead = true;
			}
			else
			{
				// Only the game-server owner starts cut-ins, and only while the server is not
				// paused; a request waiting behind another cut-in retries each frame until that
				// cut-in's CustomDamageEffect unpauses.
				if( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isMine() &&
				 ! SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isPause() &&
				 m_CutinData.isStandby() )
				{
					SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().pause( true );

					// This header is read by CustomDamageEffect.Initialize: sender, card id and
					// damage cut-in flag, with the data from index 3.
					object[]	data = new object[3];
					data[0] = m_CutinData.getSendPlayerIndex();
					data[1] = m_CutinData.getCardId();
					data[2] = m_bDamageCutin;
					object[]	subData = m_CutinData.addObjectData( data );
					switch( m_eCutinType )
					{
					case eCutinType.kTYPE_ATTACK:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectAttackPrefab", subData);
						break;
					case eCutinType.kTYPE_ATTACK_FIX:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectAttackFixPrefab", subData);
						break;
					case eCutinType.kTYPE_RECOVER:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectRecoverPrefab", subData);
						break;
					case eCutinType.kTYPE_RECOVER_FIX:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectRecoverFixPrefab", subData);
						break;
					case eCutinType.kTYPE_CHANT_CANCEL:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectChantCancelPrefab", subData);
						break;
					case eCutinType.kTYPE_PASSIV:
						Utility.Instantiate.Create( "Prefab/Game/CutinEffectPassivPrefab", subData);
						break;
					}
					Debug.Log( "rpc deadCall2" );
					CallRPC( "deadCall", PhotonTargets.All );
					Debug.Log( "Destroy:" + m_CutinData.getCardId() );
					m_bDead = true;
				}
			}
		}
	}

	/// <summary>
	/// The read order must match the write order: the type as an int, then the death, cut-in and
	/// damage cut-in flags.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
		{
			stream.SendNext( (int)m_eCutinType );

			stream.SendNext( m_bDeath );
			stream.SendNext( m_bCutin );
			stream.SendNext( m_bDamageCutin );
		}
		else
		{
			m_eCutinType = (eCutinType)stream.ReceiveNext();

			m_bDeath = (bool)stream.ReceiveNext();
			m_bCutin = (bool)stream.ReceiveNext();
			m_bDamageCutin = (bool)stream.ReceiveNext();
		}
	}
}
