// Stand-in for Photon PUN classic 1.x: PhotonView, RPCs (run locally, at once), PhotonStream, PhotonMessageInfo.
using System;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class PhotonView : UnityEngine.MonoBehaviour
{
	// set only during PhotonNetwork.Instantiate: the views of the clone being made take it (readable before Awake)
	internal class Init
	{
		public readonly int ownerId;
		public readonly object[] data;
		public Init(int ownerId, object[] data) { this.ownerId = ownerId; this.data = data; }
	}
	internal static Init s_pending;
	static int s_lastViewId;

	[NonSerialized] PhotonView m_claimed;		// this once claimed (a copied field points at the original)
	[NonSerialized] int m_viewId;
	[NonSerialized] int m_ownerId;
	[NonSerialized] object[] m_data;

	public int viewID { get { ensure(); return m_viewId; } }
	public int ownerId { get { ensure(); return m_ownerId; } }
	public bool isMine { get { return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient); } }
	public object[] instantiationData { get { ensure(); return m_data; } set { ensure(); m_data = value; } }

	public static PhotonView Get(Component component)
	{
		return component.GetComponent<PhotonView>();
	}

	void Awake() { ensure(); }

	void ensure() { if (!ReferenceEquals(m_claimed, this)) claim(s_pending); }

	internal void claim(Init init)
	{
		if (ReferenceEquals(m_claimed, this)) return;
		m_claimed = this;
		m_viewId = ++s_lastViewId;
		m_ownerId = init != null ? init.ownerId : 0;
		m_data = init != null ? init.data : null;
	}

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;		// nobody else in the room
		if (target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) return;
		execute(methodName, parameters ?? new object[0]);
	}

	// every [PunRPC] method of that name on this GameObject's MonoBehaviours
	void execute(string methodName, object[] args)
	{
		bool found = false;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
		{
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if (m.Name != methodName || !m.IsDefined(typeof(PunRPC), true)) continue;
				if (!fits(m.GetParameters(), args)) continue;
				found = true;
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
		if (!found) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [PunRPC] property! Args: " + args.Length);
	}

	static bool fits(ParameterInfo[] ps, object[] args)
	{
		if (ps.Length != args.Length) return false;
		for (int i = 0; i < ps.Length; i++)
		{
			Type t = ps[i].ParameterType;
			if (args[i] == null ? t.IsValueType : !t.IsInstanceOfType(args[i])) return false;
		}
		return true;
	}
}

public struct PhotonMessageInfo
{
}

// what OnPhotonSerializeView takes: one client has nothing to send, so nothing calls it
public class PhotonStream
{
	public bool isWriting { get { return false; } }

	public void SendNext(object obj)
	{
	}

	public object ReceiveNext()
	{
		return null;
	}
}
