/*
 * Takes two sprites named Detail and StackDetail from a caller-supplied AssetBundle; each property
 * is null until load(bundle) has run, or if the bundle lacks that name.
 */
using UnityEngine;

public class ResourceDetail
{
	private Sprite m_Detail = null;
	private Sprite m_StackDetail = null;

	//AssetBundle
	public void load(AssetBundle bundle)
	{
		m_Detail = bundle.LoadAsset<Sprite>("Detail");
		m_StackDetail = bundle.LoadAsset<Sprite>("StackDetail");
	}

	//詳細画像
	public Sprite Detail
	{
		get{ return m_Detail; }
	}
	//詳細重ねがけ画像
	public Sprite StackDetail
	{
		get{ return m_StackDetail; }
	}
}
