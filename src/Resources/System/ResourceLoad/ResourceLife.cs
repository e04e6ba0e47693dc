/*
 * Loads life-counter digit sprites from Resources into one list per decimal place and splits a
 * number into four digits to pick a sprite from each list. load() must run once before
 * getNumber2Sprite, since the lists start empty.
 */
using UnityEngine;	
using System.Collections.Generic;

public class ResourceLife
{
	// クラス定義
	private List<Sprite> m_1Unit;
	private List<Sprite> m_10Unit;
	private List<Sprite> m_100Unit;
	private List<Sprite> m_1000Unit;

	public ResourceLife()
	{
		m_1Unit = new List<Sprite>();
		m_10Unit = new List<Sprite>();
		m_100Unit = new List<Sprite>();
		m_1000Unit = new List<Sprite>();
	}

	public void load()
	{
		Sprite sp = null;
		for(int i=0;i<10;i++)
		{
			//ライフ数字画像
			sp = Resources.Load<Sprite>("GameUI/Life/LifeNo/Life1_"+i);
			m_1Unit.Add(sp);
		}
		for(int i=0;i<10;i++)
		{
			//ライフ数字画像
			sp = Resources.Load<Sprite>("GameUI/Life/LifeNo/Life10_"+i);
			m_10Unit.Add(sp);
		}
		for(int i=0;i<10;i++)
		{
			//ライフ数字画像
			sp = Resources.Load<Sprite>("GameUI/Life/LifeNo/Life100_"+i);
			m_100Unit.Add(sp);
		}
		// Only three thousands sprites are loaded, so the largest number getNumber2Sprite can show
		// is 2999.
		for(int i=0;i<3;i++)
		{
			//ライフ数字画像
			sp = Resources.Load<Sprite>("GameUI/Life/LifeNo/Life1000_"+i);
			m_1000Unit.Add(sp);
		}
	}
	public struct sSpriteSet
	{
		public Sprite m_1Unit;
		public Sprite m_10Unit;
		public Sprite m_100Unit;
		public Sprite m_1000Unit;
	};

	public sSpriteSet getNumber2Sprite(int no)
	{
		sSpriteSet sSpriteSet;

		// Splits no into digits, e.g. 2345 gives k = 2, c = 3, d = 4, f = 5; a negative no, or one
		// of 3000 or more, gives an index outside its list and throws ArgumentOutOfRangeException.
		int k = no / 1000;	//1000
		int c = (no - k*1000) / 100;	//100
		int d = (no - k*1000 - c*100) / 10;	//10
		int f = (no - k*1000 - c*100 - d*10);	//1

		sSpriteSet.m_1000Unit = m_1000Unit[k];
		sSpriteSet.m_100Unit = m_100Unit[c];
		sSpriteSet.m_10Unit = m_10Unit[d];
		sSpriteSet.m_1Unit = m_1Unit[f];

		return sSpriteSet;
	}
}
