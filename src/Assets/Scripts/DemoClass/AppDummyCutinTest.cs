/*
 * Offline test that plays a skill cut-in and then a chain of four small damage effects on one
 * spawned girl. Each Start handler passes a pure color, from which
 * CutinBackgroundBridge.Initialize derives the attribute: red gives flame, green wind, blue ice
 * and white holy. The cut-in's end event destroys it and starts the first damage effect. Each
 * damage effect's end event then starts the next, renaming the girl and raising the cut-in number
 * from 0 to 3.
 */
using UnityEngine;

public class AppDummyCutinTest : MonoBehaviour
{

	private GirlObject _girlObject;

	void Start()
	{
		PhotonNetwork.offlineMode = true;

		var obj = Resources.Load<GameObject>("Prefab/Game/GirlObjectPrefab");
		GameObject b = GameObject.Instantiate(obj) as GameObject;

		_girlObject = b.GetComponent<GirlObject>();
	}


	void Update()
	{

	}

	public void StartFire()
	{
		Color color = new Color(1, 0, 0);
		StartCutin(color);
	}

	public void StartWind()
	{
		Color color = new Color(0, 1, 0);
		StartCutin(color);
	}

	public void StartWater()
	{
		Color color = new Color(0, 0, 1);
		StartCutin(color);
	}

	public void StartWhite()
	{
		// (1,1,1) has no single largest channel, so it yields kHoly.
		Color color = new Color(1, 1, 1);
		StartCutin(color);
	}


	private void StartCutin(Color color)
	{
		var script = CutinBackgroundBridge.Instantiate();

		color.a = 1.0f;

		script.Initialize(color, "テストプレイヤ", "てすとアクション", "test action test action");

		script.SetEndEvent(() =>
		{
			Destroy(script.gameObject);

			var effect = DamageBridge.Instantiate();
			// The lambdas capture color itself, so the red written here replaces the cut-in color
			// for every later step.
			color.r = 1.0f;
			color.g = 0.0f;
			color.b = 0.0f;
			color.a = 1.0f;

			_girlObject.setPlayerName("プレイヤ1", 0);
			effect.InitializeColor(color, "120", _girlObject, DamageBridge.eSoundType.kSmall, 0);

			GirlCurvController.requestAnimation( GirlAnimation.eAnimPtn.kANIM_DAMAGE, _girlObject );

			effect.SetEndEvent(() =>
			{
				var effect2 = DamageBridge.Instantiate();
				color.r = 1.0f;
				color.g = 0.0f;
				color.b = 0.0f;
				color.a = 1.0f;

				_girlObject.setPlayerName("プレイヤ2", 0);
				effect2.InitializeColor(color, "120", _girlObject, DamageBridge.eSoundType.kSmall, 1);

				GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DAMAGE, _girlObject);
				effect2.SetEndEvent(() =>
				{
					var effect3 = DamageBridge.Instantiate();
					color.r = 1.0f;
					color.g = 0.0f;
					color.b = 0.0f;
					color.a = 1.0f;

					_girlObject.setPlayerName("プレイヤ3", 0);
					effect3.InitializeColor(color, "120", _girlObject, DamageBridge.eSoundType.kSmall, 2);

					GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DAMAGE, _girlObject);

					effect3.SetEndEvent(() =>
					{
						var effect4 = DamageBridge.Instantiate();
						color.r = 1.0f;
						color.g = 0.0f;
						color.b = 0.0f;
						color.a = 1.0f;

						_girlObject.setPlayerName("プレイヤ4", 0);
						effect4.InitializeColor(color, "120", _girlObject, DamageBridge.eSoundType.kSmall, 3);

						GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DAMAGE, _girlObject);
					});
				});
			});
		});

		// The attack motion is requested as soon as the cut-in is set up; the damage chain starts
		// only later, from the end event.
		_girlObject.rpcMotionAttack();

	}
}
