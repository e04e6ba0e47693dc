/*
 * Holds the server-provided asset bundle addresses and runs the one-time sound and BGM load. Each
 * static Bundle property reads one field of SocialSv.LoginData.AssetBundleAddress every time it is
 * accessed. DownloadAndCache is a coroutine: it waits for Unity's Caching system to become ready,
 * yields the results of SoundManager's Load and then LoadBgm, and only then sets the flag behind
 * DonwloadFinish. LoadCount and MaxLoadCount read the progress and count straight from
 * SoundManager's database, so the counts stay with SoundManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// リソースのダウンロードを行う
/// </summary>
public class ResourceDownload
{
    /// <summary>
    /// ダウンロード数
    /// </summary>
    private int _LoadCount = 0;

    private int version;
    
    //リソース種類
    public static string BundleCommonSystem
    {
        // No value is cached, so these properties give usable addresses only after login data has
        // been set.
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CommonSystem);
        }
    }
    public static string BundleBattleUIURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.BattleUI);
        }
    }
    public static string BundleResultURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.Result);
        }
    }
    public static string BundleCardViewPrefabURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CardViewPrefab);
        }
    }
    public static string BundleSePackURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.SePack);
        }
    }
    public static string BundleBgmURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.Bgm);
        }
    }
    public static string BundleParamURL
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.Param);
        }
    }
    public static string BundleCommonUI
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CommonUI);
        }
    }
    public static string BundleRoomMatch
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.RoomMatch);
        }
    }
    public static string BundleCharacterWelt
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CharacterWelt);
        }
    }
    public static string BundleCharacterReina
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CharacterReina);
        }
    }
    public static string BundleCharacterRisa
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CharacterRisa);
        }
    }
    public static string BundleCharacterNagisa
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.CharacterNagisa);
        }
    }
    public static string BundleOptionCreditUI
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.OptionCreditUI);
        }
    }
    public static string BundleMatchManualUI
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.MatchManualUI);
        }
    }
    public static string BundleTitle
    {
        get
        {
            return (SocialSv.LoginData.AssetBundleAddress.Title);
        }
    }

    public ResourceDownload()
    {
		// Starts as not finished. Only DownloadAndCache sets this to true; LoadLocalSound leaves
		// it false.
		_DownLoadFinish = false;
    }

    /// <summary>
    /// ダウンロードが終わっているか
    /// </summary>
    /// <value><c>true</c> if donwload finish; otherwise, <c>false</c>.</value>
    public bool DonwloadFinish
    {
        get
        {
            return _DownLoadFinish;
        }
    }
    /// <summary>
    /// 読み込み数
    /// </summary>
    /// <value>The load count.</value>
    public int LoadCount
    {
        get
        {
            // Reads the sound database's progress on every call; ResourceManager.DownloadProcess
            // uses it as the number of completed items.
            return SoundManager.Instance.Database.Progress;
        }
    }
    /// <summary>
    /// 最大読み込み数
    /// </summary>
    /// <value>The max load count.</value>
    public int MaxLoadCount
    {
        get
        {
            // The total item count for the percentage in ResourceManager.DownloadProcess, which
            // divides by it.
            return SoundManager.Instance.Database.Count;
        }
    }
    private float _progress;
    public float Progress
    {
        get
        {
            return _progress;
        }
    }

    /// <summary>
    /// ローカルロード
    /// </summary>
    public void LoadLocalCommonSystem()
    {
    }

    /// <summary>
    /// ローカルのSound読み込み
    /// </summary>
    public void LoadLocalSound()
    {
        // The same two calls in the same order as DownloadAndCache, but made directly, without
        // waiting for Caching.ready and without setting the finish flag.
        SoundManager.Instance.Load();
        SoundManager.Instance.LoadBgm();
    }

    public void Dispose()
    {
      
    }

    /// <summary>
    /// ダウンロードして、キャッシュする
    /// </summary>
    /// <returns>The and cache.</returns>
    /// <param name="parent">Parent.</param>
	public IEnumerator DownloadAndCache(MonoBehaviour parent)
    {
        // Caching.ready is false until Unity's asset bundle cache has initialised. Checking once
        // per frame holds off the sound loads until then.
        while (!Caching.ready)
        {
            yield return null;

        }

        // Yielding the returned value lets the caller's coroutine wait on it before BGM loading
        // starts, so sound and BGM never load at the same time.
        yield return SoundManager.Instance.Load();
        yield return SoundManager.Instance.LoadBgm();
        // Set only after both loads have been yielded, so DonwloadFinish turning true means both
        // have completed.
        _DownLoadFinish = true;
        yield return null;


    }

    /// <summary>
    /// ダウンロード完了フラグ
    /// </summary>
    private bool _DownLoadFinish;
}
