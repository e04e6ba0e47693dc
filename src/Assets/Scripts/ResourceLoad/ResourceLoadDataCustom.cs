/*
 * Base class for resource loaders. Subclasses mark completion through the write-only
 * setLoadFinish, and callers poll isLoadFinish. ErrorLoad puts localized error text into
 * SystemSetting, then requests the ErrorWindow scene.
 */
using UnityEngine;

public class ResourceLoadDataCustom {

	protected bool  _LoadFinish = false;


	protected bool  setLoadFinish{
		set{ _LoadFinish = value; }
	}
	public bool  isLoadFinish{
		get{ return _LoadFinish; }
	}

	public void ErrorLoad()
	{
		SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow = false;
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage( LocalizeSystem.LocalizeKey.Error );
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage( LocalizeSystem.LocalizeKey.ErrorLoadException );
		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene( "ErrorWindow" );

	}
}
