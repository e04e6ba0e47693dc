/*
 * Creates and drives a ModelData a few frames after start: Update counts _lagFrame up to 2, builds
 * the yandere model on the third call, and from the fourth call onward re-applies colors and
 * updates the model under this transform every frame.
 */
using UnityEngine;
using live2d;
using live2d.framework;

/// <summary>
/// 2dアニメーション
/// </summary>
public class Live2DScript : MonoBehaviour
{
	/// <summary>
	/// モデルデータ
	/// </summary>
	ModelData	_modelData;

	/// <summary>
	/// 遅延
	/// </summary>
	int			_lagFrame;

	/// <summary>
	/// 変更色
	/// </summary>
	[SerializeField]
	float		_r;

	[SerializeField]
	float		_g;

	[SerializeField]
	float		_b;

	void Start()
	{
		// 遅延
		_lagFrame = 0;
	}
	
	void Update()
	{
		// _lagFrame stays at 3 because that case does not increment it; setMotion needs
		// _modelData, which exists only after case 2 has run.
		switch (_lagFrame)
		{
		default :
			++_lagFrame;
			break;

		case 2 :
			_modelData = new ModelData();
			_modelData.Initialize(ModelData.eModelType.kMODEL_YANDERE);
			++_lagFrame;
			break;

		case 3 :
			_modelData.setClothColor(_r, _g, _b);
			_modelData.setHairColor(255.0f, 255.0f, 255.0f);
			_modelData.Update(transform);
			break;
		}
		
	}

	/// <summary>
	/// モーション設定
	/// </summary>
	public void setMotion()
	{
		_modelData.setMotion();
	}
}
