/*
 * RotationForever turns its object by a fixed Euler step every frame; RotationLock pins the world
 * rotation each frame, in edit mode as well.
 */
using UnityEngine;

namespace Matching
{
	public class RotationForever : MonoBehaviour
	{
		[SerializeField]
		Vector3 rotation;
		void Update()
		{
			transform.Rotate(rotation);
		}
	}

	[ExecuteInEditMode]
	public class RotationLock : MonoBehaviour
	{
		[SerializeField]
		Vector3 rotation;
		void Update()
		{
			transform.eulerAngles = rotation;
		}
	}
}
