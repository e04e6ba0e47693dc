/*
 * Lets the same network objects run either through Photon or entirely on this client. When
 * GlobalSpace reports NativeInstantiate, Instantiate loads the prefab from Resources locally,
 * stores the data on its PhotonView and calls Initialize on each Behaviour. Behaviour then treats
 * itself as owned and turns RPCs into direct method calls. Otherwise, all calls go to
 * PhotonNetwork.
 */
using System.Reflection;
using UnityEngine;

namespace Utility
{
	// ネットワークオブジェクトの基底
	// Native（GlobalSpace.SetNative : COM戦）で生成されたものは Photon を通さずローカルで完結する
	public class Behaviour : Photon.MonoBehaviour
	{
		private bool m_bNative = false;

		// instantiationData が揃った後に呼ばれる（通常は Awake、Native は Instantiate.Create から）
		public virtual void Initialize()
		{
			// The mode is captured once here, so an object keeps the mode active at
			// initialization; before Initialize runs it counts as non-native.
			m_bNative = Utility.Instantiate.IsNative;
		}

		public bool IsMine
		{
			get { return m_bNative || photonView.isMine; }
		}

		protected void CallRPC(string method, PhotonTargets target = PhotonTargets.All, params object[] args)
		{
			if (!m_bNative)
			{
				photonView.RPC(method, target, args);
				return;
			}

			// Native : 自分の [PunRPC] メソッドをその場で呼ぶ
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null || !info.IsDefined(typeof(PunRPC), true))
			{
				Debug.LogError("RPC method not found:" + method);
				return;
			}
			info.Invoke(this, args);
		}
	}

	// ネットワークオブジェクトの生成・削除
	public static class Instantiate
	{
		public static bool IsNative
		{
			get
			{
				GlobalSpace space = SingletonMonoBehaviour<GlobalSpace>.Instance;
				// False when no GlobalSpace exists, so everything then goes through Photon.
				return space != null && space.NativeInstantiate;
			}
		}

		public static GameObject Create(string path)
		{
			return Create(path, null);
		}

		public static GameObject Create(string path, object[] data)
		{
			if (IsNative)
			{
				return createNative(path, data);
			}
			return PhotonNetwork.Instantiate(path, Vector3.zero, Quaternion.identity, 0, data);
		}

		// マスターが持つシーンオブジェクト
		public static GameObject CreateSceneObject(string path)
		{
			if (IsNative)
			{
				return createNative(path, null);
			}
			return PhotonNetwork.InstantiateSceneObject(path, Vector3.zero, Quaternion.identity, 0, null);
		}

		public static void Destroy(GameObject obj)
		{
			PhotonView view = obj.GetComponent<PhotonView>();
			if (IsNative || view == null || !view.isMine)
			{
				// 自分の物でなければローカルだけ消す
				Object.Destroy(obj);
				return;
			}
			PhotonNetwork.Destroy(obj);
		}

		private static GameObject createNative(string path, object[] data)
		{
			// Resources.Load returns null for an unknown path, and Instantiate then throws.
			GameObject obj = (GameObject)Object.Instantiate(Resources.Load<GameObject>(path));
			PhotonView view = obj.GetComponent<PhotonView>();
			if (view != null)
			{
				view.instantiationData = data;
			}
			// Behaviour here is Utility.Behaviour, so only components derived from this class are
			// initialized.
			foreach (Behaviour behaviour in obj.GetComponents<Behaviour>())
			{
				behaviour.Initialize();
			}
			return obj;
		}
	}
}
