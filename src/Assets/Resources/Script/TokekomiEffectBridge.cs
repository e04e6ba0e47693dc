/*
 * Spawns the TokekomiEffect prefab and tints its three particle systems with one color, restarting
 * each system so the new start color shows at once.
 */
using UnityEngine;

/// <summary>
/// 溶け込みエフェクトクラス
/// </summary>
public class TokekomiEffectBridge : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem _lensBubble02;
	[SerializeField]
	private ParticleSystem _lensBubble02_1;
	[SerializeField]
	private ParticleSystem _star;

	/// <summary>
	/// インスタンス化
	/// </summary>
	/// <param name="c">溶け込みエフェクトのカラー</param>
	public static TokekomiEffectBridge Instantiate(Color c)
	{
		var prefab = Resources.Load<GameObject>("Prefab/TokekomiEffect");
		var instance = Object.Instantiate(prefab);
		var bridge = instance.GetComponent<TokekomiEffectBridge>();
		bridge.initialize(c);
		return bridge;
	}

	protected void setStartColor(ParticleSystem particle, Color c)
	{
		var main = particle.main;
		main.startColor = c;
		main.playOnAwake = true;
		//---非アクティブ→アクティブで再び実行
		particle.gameObject.SetActive(false);
		particle.gameObject.SetActive(true);
	}

	void initialize(Color c)
	{
		setStartColor(_lensBubble02, c);
		setStartColor(_lensBubble02_1, c);
		setStartColor(_star, c);
	}
}
