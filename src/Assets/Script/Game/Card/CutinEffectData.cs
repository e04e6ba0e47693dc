/*
 * Carries everything needed to show and resolve one card effect: the sender, up to four target
 * player indices, the card id, the sender's color and attack factors, and the fixed-damage and
 * recovery values. convertObjectData flattens the fields into a fixed 24-entry object array.
 * addObjectData appends that array after a caller's header for Photon instantiation data, and
 * loadObjectData reads it back from a given offset, so the write order and the read offsets must
 * stay in step. getAttackColor combines three factor groups into one value per channel.
 */
using UnityEngine;
using System.Collections.Generic;

//---------------------------------------
// カットイン演出準備のためのデータクラス
public class CutinEffectData
{
	private int			m_nSendPlayerIndex;
	/// <summary>
	/// This array has exactly four slots; slots never set stay 0, which the effect loops treat as
	/// no target.
	/// </summary>
	private int[]		m_nTargetPlayerIndex;
	private int			m_nCardId;

	private float		m_fStatusR;
	private float		m_fStatusG;
	private float		m_fStatusB;

	private float		m_fStatusPowerR;
	private float		m_fStatusPowerG;
	private float		m_fStatusPowerB;

	private float		m_fPowerR;
	private float		m_fPowerG;
	private float		m_fPowerB;

	private float		m_fSmallPowerR;
	private float		m_fSmallPowerG;
	private float		m_fSmallPowerB;	

	private float		m_fLifeThreshold;
	private float		m_fFixDamageRate;

	private float		m_fRecoverR;
	private float		m_fRecoverG;
	private float		m_fRecoverB;
	private float		m_fRecoverRate;

	private bool		m_bStandby;

	/// <summary>
	/// Only the sender and the target array are set here; every other field stays at its default 0
	/// until it is set or loaded.
	/// </summary>
	public CutinEffectData()
	{
		m_nSendPlayerIndex = 0;
		m_nTargetPlayerIndex = new int[4];
		m_bStandby = false;
	}

	public int getSendPlayerIndex()
	{
		return m_nSendPlayerIndex;
	}

	public void setSendPlayerIndex( int playerIndex )
	{
		m_nSendPlayerIndex = playerIndex;
	}

	/// <summary>
	/// An index past the fourth slot returns -1 instead of throwing, but a negative index still
	/// throws.
	/// </summary>
	public int getTargetPlayerIndex( int index )
	{
		if( index < m_nTargetPlayerIndex.Length )
		{
			return m_nTargetPlayerIndex[index];
		}
		return -1;
	}

	/// <summary>
	/// There is no bounds check, so an index of 4 or more throws IndexOutOfRangeException; callers
	/// must pass at most four targets.
	/// </summary>
	public void setTargetPlayerIndex( int index, int playerIndex )
	{
		m_nTargetPlayerIndex [index] = playerIndex;
	}

	public int getCardId()
	{
		return m_nCardId;
	}

	public void setCardId( int id )
	{
		m_nCardId = id;
	}

	public float getStatusR()
	{
		return m_fStatusR;
	}

	public void setStatusR( float r )
	{
		m_fStatusR = r;
	}
	
	public float getStatusG()
	{
		return m_fStatusG;
	}
	
	public void setStatusG( float g )
	{
		m_fStatusG = g;
	}
	
	public float getStatusB()
	{
		return m_fStatusB;
	}
	
	public void setStatusB( float b )
	{
		m_fStatusB = b;
	}

	public float getStatusPowerR()
	{
		return m_fStatusPowerR;
	}
	
	public void setStatusPowerR( float r )
	{
		m_fStatusPowerR = r;
	}
	
	public float getStatusPowerG()
	{
		return m_fStatusPowerG;
	}
	
	public void setStatusPowerG( float g )
	{
		m_fStatusPowerG = g;
	}
	
	public float getStatusPowerB()
	{
		return m_fStatusPowerB;
	}
	
	public void setStatusPowerB( float b )
	{
		m_fStatusPowerB = b;
	}
	
	public float getPowerR()
	{
		return m_fPowerR;
	}
	
	public void setPowerR( float r )
	{
		m_fPowerR = r;
	}
	
	public float getPowerG()
	{
		return m_fPowerG;
	}
	
	public void setPowerG( float g )
	{
		m_fPowerG = g;
	}
	
	public float getPowerB()
	{
		return m_fPowerB;
	}
	
	public void setPowerB( float b )
	{
		m_fPowerB = b;
	}

	public float getSmallPowerR()
	{
		return m_fSmallPowerR;
	}
	
	public void setSmallPowerR( float r )
	{
		m_fSmallPowerR = r;
	}
	
	public float getSmallPowerG()
	{
		return m_fSmallPowerG;
	}
	
	public void setSmallPowerG( float g )
	{
		m_fSmallPowerG = g;
	}
	
	public float getSmallPowerB()
	{
		return m_fSmallPowerB;
	}
	
	public void setSmallPowerB( float b )
	{
		m_fSmallPowerB = b;
	}

	public float getLifeThreshold()
	{
		return m_fLifeThreshold;
	}
	
	public void setLifeThreshold( float threshold )
	{
		m_fLifeThreshold = threshold;
	}

	public float getFixDamageRate()
	{
		return m_fFixDamageRate;
	}
	
	public void setFixDamageRate( float rate )
	{
		m_fFixDamageRate = rate;
	}

	public float getRecoverRate()
	{
		return m_fRecoverRate;
	}
	
	public void setRecoverRate( float rate )
	{
		m_fRecoverRate = rate;
	}

	public float getRecoverR()
	{
		return this.m_fRecoverR;
	}

	public void setRecoverR( float r )
	{
		this.m_fRecoverR = r;
	}
	
	public float getRecoverG()
	{
		return this.m_fRecoverG;
	}
	
	public void setRecoverG( float g )
	{
		this.m_fRecoverG = g;
	}
	
	public float getRecoverB()
	{
		return this.m_fRecoverB;
	}
	
	public void setRecoverB( float b )
	{
		this.m_fRecoverB = b;
	}

	/// <summary>
	/// Returns true unconditionally, so the standby checks in CutinRequest.Update never block.
	/// </summary>
	public bool isStandby()
	{
		return true;
	}

	/// <summary>
	/// Multiplies status, power and status-power per channel; for example, status R 0.5, power R 2
	/// and status-power R 1.5 give R = 0.5 × 2 × 1.5 = 1.5. The small-power values take no part in
	/// this.
	/// </summary>
	public ColorRGB	getAttackColor()
	{
		ColorRGB color = new ColorRGB();
		color.setR( getStatusR() * getPowerR() * getStatusPowerR() );
		color.setG( getStatusG() * getPowerG() * getStatusPowerG() );
		color.setB( getStatusB() * getPowerB() * getStatusPowerB() );
		return color;
	}

	/// <summary>
	/// The order here defines the wire layout: index 0 is the sender, 1 to 4 the targets, 5 the
	/// card id, and 6 to 23 the eighteen floats. loadObjectData reads the same positions.
	/// </summary>
	private object[] convertObjectData()
	{
		List<object>	objList = new List<object> ();
		objList.Clear ();
		objList.Add (m_nSendPlayerIndex);
		objList.Add (m_nTargetPlayerIndex [0]);
		objList.Add (m_nTargetPlayerIndex [1]);
		objList.Add (m_nTargetPlayerIndex [2]);
		objList.Add (m_nTargetPlayerIndex [3]);
		objList.Add (m_nCardId);

		objList.Add (m_fStatusR);
		objList.Add (m_fStatusG);
		objList.Add (m_fStatusB);
		objList.Add (m_fStatusPowerR);
		objList.Add (m_fStatusPowerG);
		objList.Add (m_fStatusPowerB);
		objList.Add (m_fPowerR);
		objList.Add (m_fPowerG);
		objList.Add (m_fPowerB);
		objList.Add (m_fSmallPowerR);
		objList.Add (m_fSmallPowerG);		
		objList.Add (m_fSmallPowerB);		
		objList.Add (m_fLifeThreshold);
		objList.Add (m_fFixDamageRate);

		objList.Add (m_fRecoverR);
		objList.Add (m_fRecoverG);
		objList.Add (m_fRecoverB);
		objList.Add (m_fRecoverRate);
		
		object[] objData = new object[ objList.Count ];
		for (int i = 0; i < objList.Count; ++i) 
		{
			objData [i] = objList [i];
		}
		
		return objData;
	}
	
	/// <summary>
	/// Returns a new array with src first and the 24 data entries after it, so the data begins at
	/// src.Length; for a 3-entry header the reader calls loadObjectData(data, 3).
	/// </summary>
	public object[] addObjectData( object[] src )
	{
		object[] subData = convertObjectData ();
		object[] dst = new object[subData.Length + src.Length];
		for (int i = 0; i < src.Length; ++i)
		{
			dst [i] = src [i];
		}
		for (int i = 0; i < subData.Length; ++i)
		{
			dst [src.Length + i] = subData[i];
		}
		return dst;
	}

	/// <summary>
	/// Each read is an unboxing cast, so entries must be a boxed int or float exactly as
	/// convertObjectData stores them. Another numeric type such as a double throws
	/// InvalidCastException, and an array shorter than readStart + 24 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void loadObjectData( object[] data, int readStart )
	{
		m_nSendPlayerIndex = (int)data[readStart + 0];
		m_nTargetPlayerIndex[0] = (int)data[readStart + 1];
		m_nTargetPlayerIndex[1] = (int)data[readStart + 2];
		m_nTargetPlayerIndex[2] = (int)data[readStart + 3];
		m_nTargetPlayerIndex[3] = (int)data[readStart + 4];
		m_nCardId = (int)data [readStart + 5];
		m_fStatusR = (float)data [readStart + 6];
		m_fStatusG = (float)data [readStart + 7];
		m_fStatusB = (float)data [readStart + 8];
		m_fStatusPowerR = (float)data [readStart + 9];
		m_fStatusPowerG = (float)data [readStart + 10];
		m_fStatusPowerB = (float)data [readStart + 11];
		m_fPowerR = (float)data [readStart + 12];
		m_fPowerG = (float)data [readStart + 13];
		m_fPowerB = (float)data [readStart + 14];
		m_fSmallPowerR = (float)data [readStart + 15];
		m_fSmallPowerG = (float)data [readStart + 16];
		m_fSmallPowerB = (float)data [readStart + 17];
		m_fLifeThreshold = (float)data [readStart + 18];
		m_fFixDamageRate = (float)data [readStart + 19];

		m_fRecoverR = (float)data [readStart + 20];
		m_fRecoverG = (float)data [readStart + 21];
		m_fRecoverB = (float)data [readStart + 22];
		m_fRecoverRate = (float)data [readStart + 23];
	}
}
