/*
 * Tears down the resource and sound managers, clears Unity's cache, waits five seconds, stores the
 * server version and then requests the ResourceDownload scene.
 */
using UnityEngine;

public class seqClearCache : cSequence
{
	private bool _nexted;
	private bool _result;

	private float _lag = 5.0f;
	
	// Use this for initialization
	void Start ()
	{
		// Each manager is unloaded and destroyed only if an instance exists.
		if (SingletonMonoBehaviour<ResourceManager>.IsInstance)		
		{			
			SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.Unload();			
			SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.Unload();
					
			DestroyImmediate(SingletonMonoBehaviour<ResourceManager>.Instance.gameObject);		
		}		
		
		if (SingletonMonoBehaviour<SoundManager>.IsInstance)		
		{			
			SingletonMonoBehaviour<SoundManager>.Instance.stopBgmBattle();			
			SingletonMonoBehaviour<SoundManager>.Instance.stopBgmSequence();			
			SingletonMonoBehaviour<SoundManager>.Instance.stopBgmTitle();			
			SingletonMonoBehaviour<SoundManager>.Instance.stopBgmResult();
					
			SingletonMonoBehaviour<SoundManager>.Instance.Database.Unload();		
			
			DestroyImmediate(SingletonMonoBehaviour<SoundManager>.Instance.gameObject);		
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!_nexted)
		{
			// ClearCache is retried every frame until it succeeds. After that the result stays
			// true.
			if(!_result) _result = Caching.ClearCache();

			if (_result)
			{
				// The five-second lag is about 300 frames at 60 frames per second.
				_lag -= Time.deltaTime;

				if (_lag < 0.0f)
				{
					float version = SocialSv.MasterData.ServerVersion;

					SaveDataSystem.setVersion(version);

                    UnityEngine.Debug.Log("SvVer:" + version);

					SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("ResourceDownload", false);
					// Stops Update from requesting the scene a second time.
					_nexted = true;
				}
			}
		}
	}
}
