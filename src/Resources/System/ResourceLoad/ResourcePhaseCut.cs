/*
 * Loads the PhaseCut2, PhaseCut3 and PhaseCutSpeed sprites from a caller-supplied AssetBundle;
 * each property stays null until load(bundle) runs, or when the bundle lacks that name.
 */
using UnityEngine;

//フェイズ演出アイコン管理
public class ResourcePhaseCut
{
	private Sprite m_PhaseCut2 = null;
	private Sprite m_PhaseCut3 = null;
	private Sprite m_PhaseCutSpeed = null;

	//AssetBundle
	public void load(AssetBundle bundle)
	{
		m_PhaseCut2 = bundle.LoadAsset<Sprite>("PhaseCut2");
		m_PhaseCut3 = bundle.LoadAsset<Sprite>("PhaseCut3");
		m_PhaseCutSpeed = bundle.LoadAsset<Sprite>("PhaseCutSpeed");
	}

	//フェイズ2のスプライト取得
	public Sprite PhaseCut2{
		get{ return m_PhaseCut2; }
	}

	//フェイズ3のスプライト取得
	public Sprite PhaseCut3{
		get{ return m_PhaseCut3; }
	}

	//高速詠唱のスプライト取得
	public Sprite PhaseCutSpeed{
		get{ return m_PhaseCutSpeed; }
	}
}
