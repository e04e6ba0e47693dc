/*
 * Loads a ones list and a tens list of ten digit sprites each and pairs them to show two-digit
 * numbers; load() must run before any getter, since both lists start empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceNo
{
	// クラス定義
	private List<Sprite> m_1No;
	private List<Sprite> m_10No;

	public ResourceNo()
	{
		m_1No = new List<Sprite>();
		m_10No = new List<Sprite>();
	}

	public void load()
	{
		Sprite sp = null;
		for(int i=0;i<10;i++)
		{
			//アイテム画像(”0～9”)
			sp = Resources.Load<Sprite>("GameUI/CardData/No/time0"+i);
			m_1No.Add(sp);
		}

		//アイテム画像(”0０”) m_10No[0]にセット
		sp = Resources.Load<Sprite>("GameUI/CardData/No/time00_");
		m_10No.Add(sp);
		for(int i=1;i<10;i++) {
			//アイテム画像(”10～９０”) m_10No[1]～にセット
			sp = Resources.Load<Sprite>("GameUI/CardData/No/time"+i+"0");
			m_10No.Add(sp);
		}
	}
	public Sprite get1Unit(int no){ return m_1No[no]; }
	public Sprite get10Unit(int no){ return m_10No[no]; }

	public struct sSpriteSet
	{
		public Sprite m_1Unit;
		public Sprite m_10Unit;
	};

	public sSpriteSet getNumber2Sprite(int no)
	{
		sSpriteSet sSpriteSet;

		// For example, no = 35 gives t = 3, f = 5; no must be 0 to 99, or an index falls outside a
		// list and throws.
		int t = no / 10;
		int f = no - t*10;

		sSpriteSet.m_10Unit = get10Unit(t);
		sSpriteSet.m_1Unit = get1Unit(f);

		return sSpriteSet;
	}
}
