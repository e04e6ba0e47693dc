/*
 * Drives two card panels, a detail view and a stack view, each with text fields, an embedded card
 * icon and an animator. The icon setters take ownership of the CardViewBridge passed in: they
 * strip components from it, parent it into the panel, and destroy it later when it is replaced or
 * cleared. The stack panel also caches the CardParam last passed to SetStackIcon, which
 * GetCacheParam returns.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetailViewBridge : MonoBehaviour
{
	[SerializeField]	private Text		_DetailName;
	[SerializeField]	private Text		_DetailString;
	[SerializeField]	private Image		_DetailIcon;
	[SerializeField]	private Animator	_DetailAnimator;

	[SerializeField]	private Text		_StackCardType;
	[SerializeField]	private Text		_StackUseCostTime;
	[SerializeField]	private Text		_StackName;
	[SerializeField]	private Image		_StackIcon;
	[SerializeField]	private Animator	_StackAnimator;

	private CardViewBridge	_DetailIconCard;
	private CardViewBridge	_StackIconCard;
	private CardParam		_cacheCardParam;

	static public DetailViewBridge
	Instantiate()
	{
		GameObject prefab = null;
		switch( SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode )
		{
			// Only the two asset-bundle load modes assign a prefab; any other mode leaves it null.
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				prefab				= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabDetailView;
				break;
		}
		GameObject copy_object 			= GameObject.Instantiate( prefab );
		return copy_object.GetComponent<DetailViewBridge>();
	}

	// Use this for initialization
	private void
	Start()
	{
	}

	public void
	SetDetailName(string name)
	{
		if( _DetailName.text != name )
		{
			_DetailName.text	= name;
		}
	}

	public void
	SetDetailString( string detail )
	{
		if( _DetailString.text != detail )
		{
			_DetailString.text	= detail;
		}
	}

	public void
	SetDetailIcon( CardViewBridge img )
	{
		// The old card is detached before Destroy because Destroy only takes effect at the end of
		// the frame, while detaching takes it out of the panel at once.
		if( _DetailIconCard ){
			_DetailIconCard.transform.SetParent(null);
			Destroy(_DetailIconCard.gameObject);
		}
		_DetailIconCard = img;
		if( _DetailIconCard ){
			// DestroyImmediate removes these components now, before the card is reparented and
			// laid out in this panel. Passing null skips this block and just leaves the panel
			// empty.
			DestroyImmediate(_DetailIconCard.GetComponent<Animator>());
			DestroyImmediate(_DetailIconCard.GetComponent<DragObject>());
			DestroyImmediate(_DetailIconCard.GetComponent<ButtonObject>());
			_DetailIconCard.transform.SetParent(_DetailIcon.transform);
			_DetailIconCard.transform.localRotation	= Quaternion.identity;
			_DetailIconCard.transform.localScale	= Vector3.one;
			_DetailIconCard.transform.localPosition= Vector3.zero;
			_DetailIconCard.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		}
	}

	public void
	ChangeDetail()
	{
		_DetailAnimator.Play("Click");
	}

	public void
	SetDetailActive(bool flg)
	{
		_DetailAnimator.SetBool("Active",flg);
	}

	public bool
	IsDetailActive()
	{
		// Reports the animator's current state on layer 0, not the flag, so it becomes true only
		// once the animator has reached "In" after SetDetailActive(true).
		return _DetailAnimator.GetCurrentAnimatorStateInfo(0).IsName( "Base Layer.In" );
	}

	public void
	SetStackCardType( string type )
	{
		if( _StackCardType.text != type )
		{
			_StackCardType.text	= type;
		}
	}

	public void
	SetUseCostTime( string time )
	{
		if( _StackUseCostTime.text != time )
		{
			_StackUseCostTime.text	= time;
		}
	}

	public void
	SetStackName( string name )
	{
		if( _StackName.text != name )
		{
			_StackName.text	= name;
		}
	}

	public CardParam
	GetCacheParam()
	{
		return _cacheCardParam;
	}

	public void
	SetStackIcon( CardViewBridge img, CardParam param )
	{
		// Cached even when img is null, so GetCacheParam always returns the last param passed.
		_cacheCardParam = param;

		if( img == null )
		{
			if( _StackIconCard )
			{
				Destroy( _StackIconCard.gameObject );
			}
			_StackIconCard = img;
		}
		else
		{
			// When a card is already shown, the incoming card is destroyed and the existing one is
			// kept and laid out again. The new card is adopted only when the panel was empty.
			if( _StackIconCard )
			{
				Destroy( img.gameObject );
				img = null;
			}
			else
			{
				_StackIconCard = img;
			}
			if( _StackIconCard )
			{
				// Unlike the detail icon, ButtonObject is kept here and the local scale is not
				// reset.
				DestroyImmediate( _StackIconCard.GetComponent<Animator>() );
				DestroyImmediate( _StackIconCard.GetComponent<DragObject>() );
				_StackIconCard.transform.SetParent( _StackIcon.transform );
				_StackIconCard.transform.localRotation 	= Quaternion.identity;
				_StackIconCard.transform.localPosition	= Vector3.zero;
				_StackIconCard.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			}
		}
	}

	public void
	ChangeStack()
	{
		_StackAnimator.Play("Click");
	}

	public void
	SetStackActive(bool flg)
	{
		_StackAnimator.SetBool("Active",flg);
	}

	public bool
	IsStackActive()
	{
		// Reads the flag itself, so it reflects the last SetStackActive call at once, unlike
		// IsDetailActive.
		return _StackAnimator.GetBool("Active");
	}
}
