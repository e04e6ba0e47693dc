/*
 * Builds the battle background from an asset-bundle prefab, points its canvas at the given camera,
 * shows the enemy texture and hangs a new life display under the enemy life anchor. Later callers
 * tint the phase panels, the three channel gauges and an optional plane with one color, drive the
 * animator's "In" flag, and parent enemy character objects to three anchors. EnemyLife is set only
 * by createLife, which only Instantiate calls, so it stays null on an instance not created through
 * Instantiate.
 */
using Background;

using UnityEngine;
using UnityEngine.UI;

public class BackgroundBridge : MonoBehaviour
{
	[SerializeField]	private Canvas				_Canvas;
	[SerializeField]	private Animator			_Animator;

	[SerializeField]	private Image				_PhaseBase;
	[SerializeField]	private Image				_UI_Base_A;
	[SerializeField]	private Image				_UI_Base_B;
	[SerializeField]	private Image				_UI_Base_C;
	[SerializeField]	private ColorGauge			_TextR;
	[SerializeField]	private ColorGauge			_TextG;
	[SerializeField]	private ColorGauge			_TextB;

	[SerializeField]	private GameObject[]		_LocatePlayerPassivs;
	[SerializeField]	private GameObject[]		_LocateEnemyPassivs;

	[SerializeField]	private RawImage			_EnemyCharacter;
	[SerializeField]	private GameObject			_EnemyLifeLocate;
	[SerializeField]	private GameObject			_EnemyLocate1;
	[SerializeField]	private GameObject			_EnemyLocate2;
	[SerializeField]	private GameObject			_EnemyLocate3;

	[SerializeField]	private GameObject			_matPlane;

	private LifeBridge _EnemyLife;

	private void
	Start()
	{
	}

	/// <summary>
	/// The canvas camera, the enemy texture and the life display are all set here, before the
	/// caller gets the component back.
	/// </summary>
	static public BackgroundBridge
	Instantiate( Camera camera, Texture texEnemy )
	{
		GameObject prefab = null;
		switch( SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode )
		{
			// Only the two asset-bundle load modes assign a prefab; any other mode leaves it null.
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				prefab				= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabBackground;
				break;
		}
		GameObject copy_object 				= GameObject.Instantiate( prefab );
		BackgroundBridge self				= copy_object.GetComponent<BackgroundBridge>();
		self._Canvas.worldCamera			= camera;
		self._EnemyCharacter.texture		= texEnemy;
		self.createLife();
		return self;
	}

	/// <summary>
	/// Resets local position, rotation and scale after parenting, so the life display sits at the
	/// anchor's origin whatever transform its prefab had.
	/// </summary>
	private void
	createLife()
	{
		LifeBridge bridge = LifeBridge.Instantiate();
		bridge.transform.SetParent(_EnemyLifeLocate.transform);
		bridge.transform.localPosition	= Vector3.zero;
		bridge.transform.localRotation	= Quaternion.identity;
		bridge.transform.localScale		= Vector3.one;
		_EnemyLife						= bridge.GetComponent<LifeBridge>();
	}

	private void
	SetColor( Image img, Color c )
	{
		if( img.color != c )
		{
			img.color		= c;
		}
	}

	private void
	SetColor( ColorGauge t, float value )
	{
		t.value		= value;
	}

	/// <summary>
	/// Each gauge gets one channel in the 0 to 1 range and shows it scaled by its own max. With the
	/// default 255, r = 0.5 reads 128, because ColorGauge rounds up.
	/// </summary>
	public void
	SetColor( Color c )
	{
		SetColor( _PhaseBase, c );
		SetColor( _UI_Base_A, c );
		SetColor( _UI_Base_B, c );
		SetColor( _UI_Base_C, c );
		SetColor( _TextR, c.r );
		SetColor( _TextG, c.g );
		SetColor( _TextB, c.b );
		// The plane is optional. Reading Renderer.material gives this renderer its own material
		// instance, so the tint stays off other objects that share the asset.
		if( _matPlane != null )
		{
			_matPlane.GetComponent<Renderer>().material.color	= c;
		}
	}

	public void
	SetIn()
	{
		_Animator.SetBool( "In", true );
	}

	public void
	SetOut()
	{
		_Animator.SetBool( "In", false );
	}

	public GameObject[]
	LocatePlayerPassivs
	{
		get { return _LocatePlayerPassivs; }
	}

	public GameObject[]
	LocateEnemyPassivs
	{
		get { return _LocateEnemyPassivs; }
	}

	public Camera
	WorldCamera
	{
		get { return _Canvas.worldCamera; }
	}

	/// <summary>
	/// The object lands at the anchor's origin at unit local scale and takes the anchor's world
	/// rotation, whatever pose it had before.
	/// </summary>
	private void
	SetCharacter(GameObject girlObject, Transform parent )
	{
		girlObject.transform.SetParent(parent);
		girlObject.transform.localPosition = Vector3.zero;
		girlObject.transform.localScale    = Vector3.one;
		girlObject.transform.rotation      = parent.rotation;
	}

	public void
	SetEnemy1(GameObject girlObject)
	{
		SetCharacter(girlObject, _EnemyLocate1.transform);
	}

	public void
	SetEnemy2(GameObject girlObject)
	{
		SetCharacter(girlObject, _EnemyLocate2.transform);
	}

	public void
	SetEnemy3(GameObject girlObject)
	{
		SetCharacter(girlObject, _EnemyLocate3.transform);
	}

	public LifeBridge
	EnemyLife
	{
		get { return _EnemyLife; }
	}
}
