// Stand-in for Photon PUN classic 1.x: PhotonView, RPCs (run locally, at once), PhotonStream, PhotonMessageInfo.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public class PhotonView : UnityEngine.MonoBehaviour
{
	// PhotonNetwork.Instantiate の間だけ立つ: 生成中の複製の view はこれを受け取る (Awake より前に読めるように)
	internal class Init
	{
		public readonly int ownerId;
		public readonly object[] data;
		public Init(int ownerId, object[] data) { this.ownerId = ownerId; this.data = data; }
	}
	internal static Init s_pending;
	static int s_lastViewId;
	static readonly Dictionary<int, PhotonView> s_views = new Dictionary<int, PhotonView>();

	[NonSerialized] PhotonView m_claimed;		// this once claimed (a copied field points at the original)
	[NonSerialized] int m_viewId;
	[NonSerialized] int m_ownerId;
	[NonSerialized] object[] m_data;

	public int viewID { get { ensure(); return m_viewId; } }
	public int ownerId { get { ensure(); return m_ownerId; } }
	public PhotonPlayer owner { get { return ownerId == PhotonNetwork.player.ID ? PhotonNetwork.player : null; } }
	public bool isMine { get { return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient); } }
	public bool IsMine { get { return isMine; } }
	public object[] instantiationData { get { ensure(); return m_data; } set { ensure(); m_data = value; } }

	public static PhotonView Get(Component component)
	{
		return component.GetComponent<PhotonView>();
	}

	public static PhotonView Find(int viewID)
	{
		PhotonView v;
		return s_views.TryGetValue(viewID, out v) && v != null ? v : null;
	}

	void Awake() { ensure(); }

	void OnDestroy()
	{
		PhotonView v;
		if (ReferenceEquals(m_claimed, this) && s_views.TryGetValue(m_viewId, out v) && ReferenceEquals(v, this)) s_views.Remove(m_viewId);
	}

	void ensure() { if (!ReferenceEquals(m_claimed, this)) claim(s_pending); }

	internal void claim(Init init)
	{
		if (ReferenceEquals(m_claimed, this)) return;
		m_claimed = this;
		m_viewId = ++s_lastViewId;
		s_views[m_viewId] = this;
		m_ownerId = init != null ? init.ownerId : 0;
		m_data = init != null ? init.data : null;
	}

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;		// nobody else in the room
		if (target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) return;
		execute(methodName, parameters ?? new object[0]);
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer == PhotonNetwork.player) execute(methodName, parameters ?? new object[0]);
	}

	// every [PunRPC] method of that name on this GameObject's MonoBehaviours; a trailing PhotonMessageInfo is filled in
	void execute(string methodName, object[] args)
	{
		PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.player, PhotonNetwork.time, this);
		bool found = false;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
		{
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if (m.Name != methodName || !m.IsDefined(typeof(PunRPC), true)) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] call = args;
				if (ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo))
				{
					call = new object[ps.Length];
					args.CopyTo(call, 0);
					call[args.Length] = info;
				}
				if (!fits(ps, call)) continue;
				found = true;
				m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, call, null);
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
	public readonly PhotonPlayer sender;
	public readonly double timestamp;
	public readonly PhotonView photonView;

	public PhotonMessageInfo(PhotonPlayer sender, double timestamp, PhotonView view)
	{
		this.sender = sender;
		this.timestamp = timestamp;
		this.photonView = view;
	}
}

// OnPhotonSerializeView の流れ: 書く側は SendNext、読む側は同じ順で ReceiveNext
public class PhotonStream
{
	readonly bool m_write;
	readonly List<object> m_data;
	int m_read;

	public PhotonStream(bool write, object[] incomingData)
	{
		m_write = write;
		m_data = incomingData == null ? new List<object>() : new List<object>(incomingData);
	}

	public bool isWriting { get { return m_write; } }
	public bool isReading { get { return !m_write; } }
	public int Count { get { return m_data.Count; } }

	public void SendNext(object obj)
	{
		if (!m_write) { Debug.LogError("Error: you cannot write/send to a stream that is in read mode"); return; }
		m_data.Add(obj);
	}

	public object ReceiveNext()
	{
		if (m_write) { Debug.LogError("Error: you cannot read this stream that you are writing!"); return null; }
		return m_data[m_read++];
	}

	public object[] ToArray()
	{
		return m_data.ToArray();
	}
}
