/*
 * Loads localized strings from a JSON text asset into a per-key list at Awake and returns the text
 * for the current language on request. Each JSON entry's type name is matched against the key enum
 * names. The active language comes from SaveDataSystem once loading is done, and GetMessage reads
 * it on every call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizeSystem :  SingletonMonoBehaviour<LocalizeSystem>
{
    [SerializeField]
    private TextAsset _jsonLanguage;

    public enum Language
    {
        Japanese = 0,
        English = 1,
        Korean = 2,
        Chinese = 3,
    }

    /// <summary>
    /// The names must equal the Type strings in the JSON exactly, since matching compares the
    /// enum's name text with ==.
    /// </summary>
    public enum LocalizeKey
    {
		World1,
		World2,
		World3,
		World4,
		World5,
		World6,

		ManualTitle1,
		Manual1,
		ManualTitle2,
		Manual2,
		ManualTitle3,
		Manual3,
		ManualTitle4,
		Manual4,
		ManualTitle5,
		Manual5,
		ManualTitle6,
		Manual6,
		ManualTitle7,
		Manual7,
		ManualTitle8,
		Manual8,
		ManualTitle9,
		Manual9,
		ManualTitle10,
		Manual10,
		ManualTitle11,
		Manual11,
		ManualTitle12,
		Manual12,

		EnterPlayerName,
		LobbyConnect,
		PlayerWait,
		PlayerAgree,
		PleaseWait,
		NotRoomId,
		EnterRoomId,
        Waiting,
        Action,
        MatchingWait,

		ErrorConnect,
		ErrorConnectMsg,
		ErrorNotMatching,
		ErrorNotEndNormally,
		ErrorConnectMax,
		ErrorLoadException,
		ErrorApplicationUpdate,
		ErrorServerLogin,
		ErrorServerRegist,
		ErrorTrial,
		ErrorTrialMsg,
		ErrorVersion,
		ErrorVersionMsg,
		ErrorMaintenance,
		ErrorMaintenanceMsg,
		ErrorRegister,
		ErrorRegisterMsg,
		ErrorRanking,
		ErrorRankingMsg,
		Error,

		InfoCacheClear,
		CacheClear,

		TwitterResultPC,
		TwitterRoomPC,
		TwitterResultMobile,
		TwitterRoomMobile,

    }

    private class LocalizeData
    {  
        public LocalizeKey Key;
        public string Japanese;
        public string English;
        public string Korean;
        public string Chinese;
    }

    /// <summary>
    /// GetMessage reads this on every call, so a change through initializeLanguage takes effect at
    /// the next lookup.
    /// </summary>
    private Language _language;

    private List<LocalizeData> _listLocalizeData;
    private Json2Lang _json2Lang;

    void Awake()
    { 
        initialize ();

        // Japanese is the value only until the saved language is applied at the end of Awake.
        _language = Language.Japanese;
        _listLocalizeData = new List<LocalizeData>();
        
        string jsonString = _jsonLanguage.ToString();
        _json2Lang = JsonUtility.FromJson<Json2Lang>(jsonString);

        for(int i=0; i<_json2Lang.Language.Length; ++i)
        {
            Json2Lang.LangData langData = _json2Lang.Language[i];
            // Each entry is compared with every key name. Entries whose Type matches no key are
            // dropped, and a repeated Type adds a second record that GetMessage never reaches
            // because it returns the first match.
            foreach (var enumValue in Enum.GetValues(typeof(LocalizeKey)))
            {
                var toStringValue = enumValue.ToString();

                if (langData.Type == toStringValue)
                {
                    LocalizeData localizeData = new LocalizeData();
                    localizeData.Key = (LocalizeKey)enumValue;
                    localizeData.Japanese = langData.Japanese;
                    localizeData.English = langData.English;
                    localizeData.Korean = langData.Korean;
                    localizeData.Chinese = langData.Chinese;
                    _listLocalizeData.Add(localizeData);
                }
            }            
        }

        //  ここでロードされた言語を使用する
        SaveDataSystem.loadLang ();
        // loadLang, called just before, fills SaveDataSystem.Language from saved data or from the
        // device language.
        initializeLanguage (SaveDataSystem.Language);

        DontDestroyOnLoad(this);
    }

    public void initializeLanguage(Language lang)
    {
        _language = lang;
    }

    public Language GetLanguage { get{ return _language; } }

    public string GetMessage(LocalizeKey key)
    {

        // Linear scan over all records on each call; a missing key returns text such as "Not found
        // Enum :ErrorTrial" rather than null.
        foreach(var data in _listLocalizeData)
        {
            if (data.Key == key)
            {
                switch (_language)
                {
                    case Language.Japanese:
                        return data.Japanese;
                    case Language.English:
                        return data.English;
                    case Language.Korean:
                        return data.Korean;
                    case Language.Chinese:
                        return data.Chinese;
                }
            }
        }
        return "Not found Enum :" + key;
    }
}
