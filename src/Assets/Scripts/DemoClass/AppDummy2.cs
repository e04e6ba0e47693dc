/*
 * Offline test scene that spawns a girl. Its three handlers each create a local DamageBridge for
 * her: small and big hits with damage text 120, and protect with text 0.
 */
using UnityEngine;

public class AppDummy2 : MonoBehaviour {


	private GirlObject _girl;

	void Start()
	{
		PhotonNetwork.offlineMode = true;

		var obj = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
		GameObject b = GameObject.Instantiate(obj) as GameObject;

		_girl = b.GetComponent<GirlObject>();
	}


	void Update()
	{
	}

	public void OnCreateDamageEffect()
	{
		var effect = DamageBridge.Instantiate();
		// White passes through InitializeColor's tint rule unchanged, since every channel is above
		// zero.
		Color color = new Color( 1, 1, 1 );

		effect.InitializeColor( color, "120", _girl, DamageBridge.eSoundType.kSmall, 0 );
	}

	public void OnCreateDamageEffectBig()
	{
		var effect = DamageBridge.Instantiate();
		Color color = new Color( 1, 1, 1 );

		effect.InitializeColor( color, "120", _girl, DamageBridge.eSoundType.kBig, 0 );
	}

	public void OnCreateDamageEffectProtect()
	{
		var effect = DamageBridge.Instantiate();
		Color color = new Color( 1, 1, 1 );

		effect.InitializeColor( color, "0", _girl, DamageBridge.eSoundType.kProtect, 0 );
	}
}
