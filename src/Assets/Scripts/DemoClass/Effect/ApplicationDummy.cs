/*
 * Effect test scene with one handler per effect: the skill cut-in background, a small damage
 * effect, and several effect bridges created through their own Instantiate methods. Only the chant
 * effects are kept in _effect. Each new chant first removes the previous one through EndParticle,
 * so at most one is held at a time; the other effects are not tracked here.
 */
using UnityEngine;
using UnityEngine.Events;


namespace EffectTest
{
	/// <summary>
	/// エフェクトのテストプログラム
	/// </summary>
	public class ApplicationDummy : MonoBehaviour
	{

		/// <summary>
		/// Start replaces the serialized reference with a newly spawned girl.
		/// </summary>
		[SerializeField] private GirlObject _GirlObject = null;

		private EffectParticleBridge _effect;



		void Start()
		{
			PhotonNetwork.offlineMode = true;

			var obj = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
			GameObject b = GameObject.Instantiate(obj) as GameObject;

			_GirlObject = b.GetComponent<GirlObject>();
		}


		void Update()
		{
		}


		/// <summary>
		/// カットイン生成
		/// </summary>
		public void StartBackground()
		{
			var script = CutinBackgroundBridge.Instantiate();

			Color color = new Color();
			color.r = 1.0f;
			color.g = 0.0f;
			color.b = 0.0f;
			color.a = 1.0f;
			// Red gives the flame attribute; the end event destroys the cut-in.
			script.Initialize( color, "テストプレイヤ", "てすとアクション", "test action test action" );

			script.SetEndEvent(() =>
			{
				Destroy( script.gameObject );
			});
		}


		/// <summary>
		/// ダメージエフェクト生成
		/// </summary>
		public void StartEffect()
		{
			var effect = DamageBridge.Instantiate();
			
			Color color = new Color();
			color.r = 1.0f;
			color.g = 0.0f;
			color.b = 0.0f;
			color.a = 1.0f;

			_GirlObject.setPlayerName( "プレイヤテスト", 0 );
			// InitializeColor tints this red to (1,0,0.3) before use.
			effect.InitializeColor(color, "120", _GirlObject, DamageBridge.eSoundType.kSmall, 0);
		}


		/// <summary>
		/// 搭化詞(継続)生成
		/// </summary>
		public void StartStrong()
		{
			var effect = StrongBridge.InstantiateLocal();
		}


		/// <summary>
		/// 文化詞(予測)生成
		/// </summary>
		public void StartActionChant()
		{
			EndParticle();	// 前のエフェクトは消す
			_effect = EffectActionChantBridge.Instantiate();
		}
		

		/// <summary>
		/// 状態詞(効果適用)生成
		/// </summary>
		public void StartStatusChant()
		{
			EndParticle();
			_effect = EffectStatusChangeBridge.Instantiate();
		}


		/// <summary>
		/// パーティクルの削除
		/// </summary>
		public void EndParticle()
		{
			// Does nothing when no chant effect is held; clearing the field keeps an already
			// destroyed object from being destroyed again.
			if (_effect != null)
			{
				Destroy(_effect.gameObject);
				_effect = null;
			}
		}


		/// <summary>
		/// スキルゲット演出生成
		/// </summary>
		public void StartPassivGet()
		{
			var effect = PassivGetBridge.Instantiate();
		}


		/// <summary>
		/// WIN/LOSE演出生成
		/// </summary>
		public void StartCutinWinLose()
		{
			var cutin = CutinWinLoseBridge.Instantiate();
		}

	}

}
