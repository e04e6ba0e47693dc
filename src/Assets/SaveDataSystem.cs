/*
 * Keeps two small records in local storage through LocalSave.DataFileEncrypting: the chosen
 * language under "LangSave" and player progress flags under "LocalSave". The progress values live
 * in static fields. Each getter calls load, which rereads storage only while m_bDirty is set. Each
 * setter changes one field and writes the whole record back, marking it dirty so the next getter
 * rereads it.
 */
using System;
using UnityEngine;
using System.IO;

public class SaveDataSystem : MonoBehaviour {

    static private LocalizeSystem.Language _language = LocalizeSystem.Language.Japanese;

	void Start () {
		
	}

	static public void loadLang()
	{
		LocalSave.DataFileEncrypting df = new LocalSave.DataFileEncrypting();
		var data = df.Load<LanguageData>("LangSave");
		// With no saved choice the device language picks the default; English and every system
		// language not listed map to English.
		if (data == null) {
			switch (Application.systemLanguage) {
			case SystemLanguage.Japanese:
				_language = LocalizeSystem.Language.Japanese;
				break;
			case SystemLanguage.English:
			default:
				_language = LocalizeSystem.Language.English;
				break;
			case SystemLanguage.Korean:
				_language = LocalizeSystem.Language.Korean;
				break;
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
			case SystemLanguage.ChineseTraditional:
				_language = LocalizeSystem.Language.Chinese;
				break;
			}
		} else {
			_language = data.language;
		}
	}
	/// <summary>
	/// Assigning this does not persist it; saveLang writes whatever value this holds at the time.
	/// </summary>
	static public LocalizeSystem.Language Language
	{
		get{ return _language;}
		set{ _language = value;}
	}

    [Serializable]
   	public class SaveData
    {
        public string   strUniqueCode;
        public float    fVersion;
        public bool     bFirstPlay;
        public bool     bComBattle;
    }
    [Serializable]
    public class LanguageData
    {
        public LocalizeSystem.Language language;
    }

	static public void saveLang()
	{
		LanguageData data = new LanguageData();
        data.language = _language;
		LocalSave.DataFileEncrypting df = new LocalSave.DataFileEncrypting();
		df.Save(data,"LangSave");
	}


	/// <summary>
	/// True means the cached fields must be refreshed from storage; it starts true so that the
	/// first getter reads.
	/// </summary>
	static private bool      m_bDirty       = true;
	static private string    m_strUniqueCode = "NULL";
	static private float     m_fVersion      = 0f;
	static private bool      m_bFirstPlay    = true;
	static private bool      m_bComBattle    = true;
	/// <summary>
	/// Built once when the class is first used, from the persistent data folder.
	/// </summary>
	static private string    filepath        = Application.persistentDataPath + "/LocalSave.dat";

	static public void load()
	{
		if (m_bDirty == true)
		{
			LocalSave.DataFileEncrypting df = new LocalSave.DataFileEncrypting();
			var data = df.Load<SaveData>("LocalSave");
			// With no stored record the cache goes back to the same defaults as the field
			// initializers.
			if (data == null)
			{
				m_strUniqueCode = "NULL";
				m_fVersion      = 0;
				m_bFirstPlay    = true;
                m_bComBattle    = true;
			}
			else
			{
				m_strUniqueCode = data.strUniqueCode    ;
				m_fVersion      = data.fVersion         ;
				m_bFirstPlay    = data.bFirstPlay       ;
				m_bComBattle    = data.bComBattle       ;
            }
		}
		m_bDirty = false;
	}

	/// <summary>
	/// Writes all four fields together, then marks the cache dirty so the next getter reads back
	/// what was stored.
	/// </summary>
	static void save()
	{
		SaveData data         = new SaveData();
		data.strUniqueCode    = m_strUniqueCode;
		data.fVersion         = m_fVersion	   ;
		data.bFirstPlay       = m_bFirstPlay   ;
		data.bComBattle      = m_bComBattle  ;
		LocalSave.DataFileEncrypting df = new LocalSave.DataFileEncrypting();
		df.Save(data,"LocalSave");
		m_bDirty = true;
	}

	static public float getVersion()
	{
		load ();
		return m_fVersion;
	}

	static public void setVersion(float version)
	{
		m_fVersion = version;

		save ();
	}
	static public string getUniqueCode()
	{
		load ();
		return m_strUniqueCode;
	}

	static public void setUniqueCode(string code)
	{
		m_strUniqueCode = code;

		save ();
	}

	static public bool isFirstPlay()
	{
		load ();
		return m_bFirstPlay;
	}

	static public void unsetFirstPlay()
	{
		m_bFirstPlay = false;

		save ();
	}
	static public bool isComBattle()
	{
		load ();
		return m_bComBattle;
	}
	static public void unsetComBattle()
	{
		m_bComBattle = false;

		save ();
	}

	static public void clear()
    {
        // The file is removed only when present, so a second clear leaves storage as it is.
        if (File.Exists(filepath)) {
			File.Delete(filepath);
		}		
		m_bDirty = true;	// 次の get で既定値を読み直す
	}
}
