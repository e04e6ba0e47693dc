/*
 * Drives one life panel: a life gauge and a damage gauge scaled against 1000, a numeric life
 * label, a name, four digit images and a CanvasGroup for fading. Instantiate tints the digit
 * images black, keeping their own alpha. setLifeGauge also picks a blue, yellow or red gauge color
 * from how full it is. setAlpha fades the group and the gauge, and shows the damage bar only at
 * full opacity.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBridge : MonoBehaviour
{
	[SerializeField]	private GameObject	_Damage;
	[SerializeField]	private GameObject	_Gauge;
	[SerializeField]	private Image		_1000;
	[SerializeField]	private Image		_100;
	[SerializeField]	private Image		_10;
	[SerializeField]	private Image		_1;
	[SerializeField]	private Image		_Frame;
	[SerializeField]	private Text		_Name;
	[SerializeField]	private Text		_Life;
	[SerializeField]	private CanvasGroup _Group;

	static public LifeBridge
	Instantiate()
	{
		GameObject prefab = null;
		switch( SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode )
		{
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				// Only the two asset-bundle load modes assign a prefab; any other mode leaves it
				// null.
				prefab				= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabLife;
				break;
		}
		GameObject copy_object 			= GameObject.Instantiate( prefab );
		LifeBridge bridge				= copy_object.GetComponent<LifeBridge>();

		bridge.setColor( new Color( 0.0f, 0.0f, 0.0f ) );

		return bridge;
	}

	public void
	SetName( string name )
	{
		if( _Name.text != name )
		{
			_Name.text	= name;
		}
	}

	public void
	setDamageGauge( int gauge )
	{
		Vector3 scale = new Vector3();

		// 1000 is full width: a gauge of 250 scales the bar to 0.25.
		float seed = gauge / 1000.0f;

		scale.x		= seed;
		scale.y		= 1.0f;
		scale.z		= 1.0f;
		if( _Damage.transform.localScale.x != seed ){
			_Damage.transform.localScale= scale;
		}
	}
	private ResourceLife.sSpriteSet
	CalcNumber2Sprite(int no)
	{
		ResourceLife.sSpriteSet ret = new ResourceLife.sSpriteSet();

		// For values 0 to 9999 each part is one decimal digit: 2345 splits into 2, 3, 4 and 5,
		// which pick the thousands, hundreds, tens and ones sprites.
		int hundred = no / 1000;
		int ten     = ( no - hundred * 1000 ) / 100;
		int unit    = ( no - hundred * 1000 - ten * 100 ) / 10;
		int scratch = ( no - hundred * 1000 - ten * 100 - unit * 10 );
		switch( SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode )
		{
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				ret.m_1000Unit		= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.Life1000( hundred );
				ret.m_100Unit		= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.Life100( ten );
				ret.m_10Unit		= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.Life10( unit );
				ret.m_1Unit			= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.Life1( scratch );
				break;
		}
		return ret;
	}

	public void
	setLifeGauge( int gauge )
	{
		Vector3 scale = new Vector3();

		// Uses the same 1000 scale as the damage gauge, so 300 scales to 0.3.
		float seed = gauge / 1000.0f;

		if( _Gauge.transform.localScale.x != seed ){
			scale.x			= seed;
			scale.y			= 1.0f;
			scale.z			= 1.0f;
			_Gauge.transform.localScale= scale;
		}

		Image img = _Gauge.GetComponent<Image>();

		Color color	= new Color(
			50.0f / 255.0f,
			50.0f / 255.0f,
			150.0f / 255.0f );
		// Keeps the image's current alpha so that fading set by setAlpha survives a color change.
		color.a = img.color.a;

		// Above 0.5 the bar is blue, at 0.5 or below yellow, and at 0.1 or below red. Since the
		// second test overrides the first, 300 (0.3) is yellow and 80 (0.08) is red.
		if( seed <= 0.5f )
		{
			color.r = 150.0f / 255.0f;
			color.g	= 150.0f / 255.0f;
			color.b	= 50.0f / 255.0f;
		}

		if( seed <= 0.1f )
		{
			color.r = 150.0f / 255.0f;
			color.g = 50.0f / 255.0f;
			color.b = 50.0f / 255.0f;
		}

		// Only the RGB channels are compared, because alpha was copied from the image.
		if(
			(img.color.r != color.r ) ||
			(img.color.g != color.g ) ||
			(img.color.b != color.b ) )
		{
			img.color		= color;
		}

		// The label is written on every call, even when the gauge has not changed.
		_Life.text			= gauge.ToString();
	}

	public void
	setColor( Color color )
	{
		// Each digit image keeps its own alpha, so only the RGB part of the given color applies.
		color.a				= _1000.color.a;
		_1000.color			= color;
		color.a				= _100.color.a;
		_100.color			= color;
		color.a				= _10.color.a;
		_10.color			= color;
		color.a				= _1.color.a;
		_1.color			= color;
	}

	public void
	setAlpha( float alpha )
	{
		// The group alpha and the gauge image alpha are both set to the given value.
		_Group.alpha		= alpha;
		Color color			= _1000.color;
		color.a				= alpha;
		color				= _Gauge.GetComponent<Image>().color;
		color.a				= alpha;
		if( _Gauge.GetComponent<Image>().color.a != alpha )
		{
			_Gauge.GetComponent<Image>().color	= color;
		}

		color				= _Damage.GetComponent<Image>().color;
		// The damage bar is all or nothing: fully visible only at alpha 1 or more, so 0.99 already
		// hides it.
		if( alpha >= 1.0f )
		{
			color.a			= 1.0f;
		}
		else
		{
			color.a			= 0.0f;
		}
		if( _Damage.GetComponent<Image>().color.a != color.a )
		{
			_Damage.GetComponent<Image>().color	= color;
		}
	}
}
