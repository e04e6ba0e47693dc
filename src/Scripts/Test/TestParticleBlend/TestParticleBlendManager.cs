/*
 * Test scene setup: it puts Photon into offline mode, then optionally spawns the loaded prefab at
 * the given offset and a chant effect at the camera's origin, both as children of the camera.
 */
using UnityEngine;

namespace Test.ParticleBlend
{
	public class TestParticleBlendManager : MonoBehaviour
	{
		[SerializeField]
		Camera camera;
		[SerializeField]
		bool spawnWelt;
		[SerializeField]
		bool spawnEffect;

		[SerializeField]
		Vector3 offset = new Vector3(0, 0, 20);

		void Start()
		{
			PhotonNetwork.offlineMode = true;
			// Falls back to Camera.main when no camera is assigned in the inspector.
			if (!camera)
			{
				camera = Camera.main;
			}

			if (spawnWelt)
			{
				var prefab = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
				var go = Instantiate(prefab);
				go.transform.SetParent(camera.transform);
				go.transform.localPosition = offset;
			}

			if (spawnEffect)
			{
				var go = EffectActionChantBridge.Instantiate();
				go.transform.SetParent(camera.transform);
				go.transform.localPosition = Vector3.zero;
				go.transform.localRotation = Quaternion.identity;
			}

		}
	}
}
