// Stand-in for Live2D Cubism 2 SDK framework (live2d.framework): L2DMotionManager, L2DPhysics.
using UnityEngine;

namespace live2d.framework
{
	// one motion plays at a time: a new one replaces the last; time is Time.time
	public class L2DMotionManager
	{
		Live2DMotion m_motion;
		float m_start;

		public void startMotion(Live2DMotion motion, bool isDelete)
		{
			m_motion = motion;
			m_start = Time.time;
		}

		public bool isFinished()
		{
			return m_motion == null || (!m_motion.loop && Time.time - m_start >= m_motion.duration);
		}

		// a blank motion has no curves to apply; drops the motion once it has run out
		public bool updateParam(Live2DModelUnity model)
		{
			if (isFinished()) { m_motion = null; return false; }
			return true;
		}
	}

	public class L2DPhysics
	{
		public static L2DPhysics load(byte[] buf) { return new L2DPhysics(); }

		// a blank physics file holds no hair or cloth to swing
		public void updateParam(Live2DModelUnity model) { }
	}
}
