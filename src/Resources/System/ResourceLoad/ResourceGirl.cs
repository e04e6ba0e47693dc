/*
 * Holds one character's model data taken from a caller-supplied AssetBundle: a moc asset, a
 * physics asset and three textures, returned through plain getters. All five start null and stay
 * so until load(bundle) has run.
 */
using UnityEngine;

public class ResourceGirl {

	// クラス定義
	private TextAsset m_mocGirl ;
	private TextAsset m_physicsGirl ;
	private Texture2D m_texGirl0 ;
	private Texture2D m_texGirl1 ;
	private Texture2D m_texGirl2 ;

	public ResourceGirl(){
		m_mocGirl = null;
		m_physicsGirl = null;
		m_texGirl0 = null;
		m_texGirl1 = null;
		m_texGirl2 = null;
	}
	/// <summary>
	/// The finalizer only drops the five references; it unloads neither the assets nor the bundle.
	/// </summary>
	~ResourceGirl(){
		m_mocGirl = null;
		m_physicsGirl = null;
		m_texGirl0 = null;
		m_texGirl1 = null;
		m_texGirl2 = null;
	}

	//AssetBundle
	public void load(AssetBundle bundle)
	{
		m_mocGirl = bundle.LoadAsset<TextAsset>("haru_moc");
		m_physicsGirl = bundle.LoadAsset<TextAsset>("haru_physics_json");
		m_texGirl0 = bundle.LoadAsset<Texture2D>("texture_00");
		m_texGirl1 = bundle.LoadAsset<Texture2D>("texture_01");
		m_texGirl2 = bundle.LoadAsset<Texture2D>("texture_02");
	}

    public TextAsset getMoc()
    {
		return m_mocGirl;
    }

    public TextAsset getPhysics()
    {
        return m_physicsGirl;
    }

    public Texture2D getTexture0()
	{
		return m_texGirl0;
	}

	public Texture2D getTexture1()
	{
		return m_texGirl1;
	}

	public Texture2D getTexture2()
	{
		return m_texGirl2;
	}
}
