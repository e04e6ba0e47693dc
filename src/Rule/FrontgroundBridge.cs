/*
 * Builds the front battle layer from an asset-bundle prefab: the player's portrait texture, a life
 * display under the player life anchor, and six text fields for player and enemy attack, defense
 * and speed rates. Instantiate creates the life display right away. Start creates it only if none
 * exists yet, which covers an instance placed in a scene rather than instantiated. Rate setters
 * format with two decimals and write only when the text changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrontgroundBridge : MonoBehaviour
{
	[SerializeField]	private GameObject	_PlayerLifeLocate;
	[SerializeField]	private Text		_PlayerAttackRate;
	[SerializeField]	private Text		_PlayerDefenseRate;
	[SerializeField]	private Text		_PlayerSpeedRate;
	[SerializeField]	private Text		_EnemyAttackRate;
	[SerializeField]	private Text		_EnemyDefenseRate;
	[SerializeField]	private Text		_EnemySpeedRate;

	[SerializeField]	private RawImage	_PlayerCharacter;
	[SerializeField]	private GameObject	_PlayerLocate;

	private LifeBridge _PlayerLife;

	static public FrontgroundBridge
	Instantiate( Texture texPlayer )
	{
		GameObject prefab = null;
		switch( SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode )
		{
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			// Only the two asset-bundle load modes assign a prefab; any other mode leaves it null.
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				prefab				= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabFrontground;
				break;
		}
		GameObject copy_object 			= GameObject.Instantiate( prefab );
		FrontgroundBridge self			= copy_object.GetComponent<FrontgroundBridge>();
		self.CreateLife();
		self._PlayerCharacter.texture	= texPlayer;
		return self;
	}

	private void
	CreateLife()
	{
		LifeBridge bridge = LifeBridge.Instantiate();
		bridge.transform.SetParent(_PlayerLifeLocate.transform);
		bridge.transform.localPosition	= Vector3.zero;
		bridge.transform.localRotation	= Quaternion.identity;
		bridge.transform.localScale		= Vector3.one;
		_PlayerLife						= bridge.GetComponent<LifeBridge>();
	}

	private void
	Start()
	{
		// After Instantiate, Start runs later and finds the life display already made, so only
		// scene-placed instances create one here.
		if( !_PlayerLife )
		{
			CreateLife();
		}
	}

	private void
	SetText( Text _text, float value )
	{
		// "N2" uses the current culture's grouping: 1.5 gives "1.50", and 1234.5 gives "1,234.50"
		// under a comma-grouping culture.
		var text = value.ToString("N2");
		if( text != _text.text )
		{
			_text.text = text;
		}
	}

	public void
	SetPlayerAttackRate( float rate )
	{
		SetText( _PlayerAttackRate, rate );
	}


	public void
	SetPlayerDefenseRate( float rate )
	{
		SetText( _PlayerDefenseRate, rate );
	}


	public void
	SetPlayerSpeedRate( float rate )
	{
		SetText( _PlayerSpeedRate, rate );
	}

	public void
	SetEnemyAttackRate( float rate )
	{
		SetText( _EnemyAttackRate, rate );
	}


	public void
	SetEnemyDefenseRate( float rate )
	{
		SetText( _EnemyDefenseRate, rate );
	}


	public void
	SetEnemySpeedRate( float rate )
	{
		SetText( _EnemySpeedRate, rate );
	}

	public void
	SetPlayerCharacter(GameObject girlObject)
	{
		// Keeps the object's world rotation; only local position and scale are reset to the
		// anchor's origin and unit size.
		girlObject.transform.SetParent(_PlayerLocate.transform);
		girlObject.transform.localPosition = Vector3.zero;
		girlObject.transform.localScale    = Vector3.one;
	}

	public LifeBridge
	PlayerLife
	{
		get { return _PlayerLife; }
	}
}
