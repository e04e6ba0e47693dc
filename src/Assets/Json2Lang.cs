/*
 * Shape the language JSON is deserialized into: one LangData per text key, holding that text in
 * four languages.
 */
using System;

// 言語ファイル（JSON）の形 : {"Language":[{"Type":"World1","Japanese":"…","English":"…","Korean":"…","Chinese":"…"}, …]}
[Serializable]
public class Json2Lang
{
	public LangData[] Language;

	[Serializable]
	public class LangData
	{
		public string Type;		// LocalizeSystem.LocalizeKey の名前
		public string Japanese;
		public string English;
		public string Korean;
		public string Chinese;
	}
}
