/*
 * Loads a Live2D model, its four textures, physics and one looping wait motion from Resources,
 * then redraws the model every frame under this object's transform. Start gathers the assets and
 * calls load(), which builds the model and the canvas projection. Update reloads the model when it
 * is null. While playing, Update then sets part opacities and texture colors, lets the motion
 * manager and physics write parameters, and calls update() before draw().
 */
using UnityEngine;
using live2d;
using live2d.framework;


/// <summary>
/// Live2Dモデルのプレビュー
/// </summary>
public class Live2DPreviewScript : MonoBehaviour
{
	TextAsset				mocFile;
	Texture2D[]				textureFiles;

	Live2DMotion			motion;
	L2DPhysics				physics;
	L2DMotionManager		motionManager;
	Live2DModelUnity		live2DModel;
	Matrix4x4				live2DCanvasPos;

	[SerializeField]
	Color					colorHair = Color.white;

	[SerializeField]
	Color					colorCloth = Color.white;

	private void load()
	{
		live2DModel = Live2DModelUnity.loadModel(mocFile.bytes);
		live2DModel.setRenderMode(1);

		for (int num = 0; num < textureFiles.Length; ++num)
		{
			live2DModel.setTexture(num, textureFiles[num]);
		}

		float width = live2DModel.getCanvasWidth();

		// Orthographic projection of a square canvas with sides of length width: x runs 0..width
		// from left to right, and y runs from width at the bottom to 0 at the top, so canvas y
		// grows downward; z is kept within -50..50.
		live2DCanvasPos = Matrix4x4.Ortho(0, width, width, 0, -50.0f, 50.0f);
	}

	void Start()
	{
		this.mocFile = Resources.Load<TextAsset>("Welt/Welt.moc");
		this.textureFiles = new Texture2D[4];
		for(int i=0;i<this.textureFiles.Length;i++)
		{
			// Builds the paths texture_00 to texture_03; the array index becomes the texture slot
			// that load() assigns.
			this.textureFiles[i] = Resources.Load<Texture2D>("Welt/Welt.2048/texture_0" + i);
		}

		this.physics = L2DPhysics.load(Resources.Load<TextAsset>("Welt/physics").bytes);

		this.motionManager = new L2DMotionManager();
		TextAsset mtn = Resources.Load<TextAsset>("Welt/mtn/MOT_WAIT_LOOP_00.mtn");
		motion = Live2DMotion.loadMotion(mtn.bytes);
		motion.setLoop(true);
		motion.setLoopFadeIn(false);

		motionManager.startMotion(motion, false);

		// load() runs last because it reads mocFile and textureFiles, which must be filled first.
		load();
	}
	
	void Update()
	{
		//---nullならロードし直す
		if (live2DModel == null)
		{
			load();
		}

		// Recombined each frame, so moving or scaling this object moves the drawn model.
		live2DModel.setMatrix(this.transform.localToWorldMatrix * live2DCanvasPos);

		// Outside play mode only the current pose is drawn, with no part opacities, colors, motion
		// or physics applied.
		if (!Application.isPlaying)
		{
			live2DModel.update();
			live2DModel.draw();
			return;
		}

		live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON2" , 0.0f);
		live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON" , 1.0f);
		live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON2" , 0.0f);
		live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON" , 1.0f);

		live2DModel.setTextureColor(1, colorHair.r, colorHair.g, colorHair.b);
		live2DModel.setTextureColor(3, colorCloth.r, colorCloth.g, colorCloth.b);
		
		// Motion and physics write parameters first, update() then applies them and draw() renders
		// the result, so this order keeps each frame current.
		motionManager.updateParam(live2DModel);

		if(physics!=null)
		{
			physics.updateParam(live2DModel);
		}

		live2DModel.update();
		live2DModel.draw();
	}
}
