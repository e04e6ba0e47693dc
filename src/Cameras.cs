/*
 * Drives the cut-in and damage cut-in cameras. Each camera follows a character, renders only that
 * character's layer into a render texture, and switches off one second after it is disabled. A set
 * call with true turns a camera on at once. A set call with false only clears the flag and starts
 * a one-second lag, and Update deactivates the camera and drops its texture once the lag reaches
 * zero. Start calls both setters with false, so any camera left active is shut down one second
 * after the scene begins.
 */
using UnityEngine;



public class Cameras : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		setCutinCameraRenderTexture(false, -1);
		setCutinDamageCameraRenderTexture(false, -1);
	}
	
	// Update is called once per frame
	void Update () {
		// The lag is clamped at zero so it never goes negative between cut-ins, and a later false
		// call always restarts a full second.
		m_fDamageCutinLag -= Time.deltaTime;
		if ( m_fDamageCutinLag <= 0.0f )
			m_fDamageCutinLag = 0.0f;
		// The camera is only turned off when three things hold: the flag is false, the lag has run
		// out and the camera is still active. A cut-in turned back on within the second keeps
		// running.
		if ( m_bDamageCutin == false && m_fDamageCutinLag <= 0.0f && getCutinDamageCamera().GetActive())
		{
			getCutinDamageCamera().GetComponent<Camera>().targetTexture = null;
			getCutinDamageCamera().SetActive(false);
		}

		m_fCutinLag -= Time.deltaTime;
		if ( m_fCutinLag <= 0.0f )
			m_fCutinLag = 0.0f;
		if ( m_bCutin == false && m_fCutinLag <= 0.0f && getCutinCamera().GetActive())
		{
			getCutinCamera().GetComponent<Camera>().targetTexture = null;
			getCutinCamera().SetActive(false);
		}
	}

	/// <summary>
	/// The cameras are found by child position (1, 3 and 4), so reordering this object's children
	/// changes which camera each call controls.
	/// </summary>
	GameObject	getSubCamera()
	{
		return transform.GetChild(1).gameObject;
	}
	GameObject	getCutinCamera()
	{
		return transform.GetChild(3).gameObject;
	}
	GameObject	getCutinDamageCamera()
	{
		return transform.GetChild(4).gameObject;
	}
	public void setSubCameraRenderTexture( bool flg )
	{
		if ( flg == false )
		{
			getSubCamera().GetComponent<Camera>().targetTexture = null;
		}else{
			getSubCamera().GetComponent<Camera>().targetTexture = Resources.Load<RenderTexture>( "Texture/RenderTexture/EnemyCharacter" );;
		}
	}
	public void setDamageCameraRenderTexture( bool flg )
	{
	}
	public void setCutinCameraRenderTexture( bool flg , int nPlayerIndex )
	{
		GirlObject obj = GlobalSpace.Instance.findGirl( nPlayerIndex );
		if ( obj != null )
		{
			// The camera sits relative to the character: for a character at (10, 50, 0) it moves
			// to (10, 10, -100). If no character is found for the index, the old position is kept.
			Vector3 pos2 = getCutinCamera().transform.position;
			pos2.x = obj.gameObject.transform.position.x;
			pos2.y = obj.gameObject.transform.position.y - 40;
			pos2.z = obj.gameObject.transform.position.z - 100;
			getCutinCamera().transform.position = pos2;
		}

		if ( flg == true )
		{
			getCutinCamera().SetActive(flg);
		}
		m_bCutin = flg;
		// Turning off does not deactivate the camera here, it only arms the one-second lag that
		// Update counts down.
		if ( flg == false )
		{
			m_fCutinLag = 1.0f;
		}else{
			Camera	camera = getCutinCamera().GetComponent<Camera>();
			// The culling mask keeps one bit, for the layer named "Chara" plus the player index.
			// For player 2 that is the "Chara2" layer, so only that character is drawn.
			camera.cullingMask = 1 << LayerMask.NameToLayer( "Chara" + nPlayerIndex );
			camera.targetTexture = Resources.Load<RenderTexture>( "Texture/RenderTexture/CutinTexture" );
		}
	}
	public void setCutinDamageCameraRenderTexture( bool flg , int nPlayerIndex )
	{
		GirlObject obj = GlobalSpace.Instance.findGirl( nPlayerIndex );
		if ( obj != null )
		{
			Vector3 pos2 = getCutinCamera().transform.position;
			pos2.x = obj.gameObject.transform.position.x;
			pos2.y = obj.gameObject.transform.position.y - 40;
			pos2.z = obj.gameObject.transform.position.z - 100;
			getCutinDamageCamera().transform.position = pos2;
		}
		if ( flg == true )
		{
			getCutinDamageCamera().SetActive(flg);
		}
		m_bDamageCutin = flg;
		if ( flg == false )
		{
			m_fDamageCutinLag = 1.0f;
		}else{
			Camera	camera = getCutinDamageCamera().GetComponent<Camera>();
			camera.cullingMask = 1 << LayerMask.NameToLayer( "Chara" + nPlayerIndex );
			camera.targetTexture = Resources.Load<RenderTexture>( "Texture/RenderTexture/CutinDamageTexture" );
		}
	}

	private float				m_fDamageCutinLag;
	private bool				m_bDamageCutin = false;
	private float				m_fCutinLag;
	private bool				m_bCutin = false;
}
