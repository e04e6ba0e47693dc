/*
 * Builds and drives one animated Live2D character for Unity, chosen from four variants that each
 * have their own moc data, four textures, physics and thirteen motions from the shared
 * ResourceManager. Initialize must run first: it fills the resource fields, starts the looping
 * wait motion and calls load to build the model. Update is then called every frame with the
 * owner's Transform. It places the model in world space, shows one of two accessory parts per
 * slot, tints two textures with the stored hair and cloth colours, applies motion then physics,
 * and draws. The setters only change stored state that the next Update reads, and Dispose drops
 * every reference.
 */
using live2d;
using live2d.framework;
using System;
using UnityEngine;

public class ModelData
{
    /// <summary>
    /// Selects the character variant; Initialize and Update each switch on it, so a new value needs
    /// a case in both.
    /// </summary>
    public enum eModelType
    {
        kMODEL_BASIC,
        kMODEL_TUNDERE,
        kMODEL_OZYOUSAMA,
        kMODEL_YANDERE
    }

    /// <summary>
    /// Values double as indices into the motions array, in the order Initialize loads them;
    /// kMOT_MAX is the array length (13), not a playable motion.
    /// </summary>
    public enum eMotionType
    {
        kMOT_ATTACK,
        kMOT_DAMAGE_00,
        kMOT_DAMAGE_01,
        kMOT_DEATH,
        kMOT_DEATH_LOOP,
        kMOT_DRESS_UP,
        kMOT_GET_PASSIVE,
        kMOT_ONE_POINT,
        kMOT_PROTECT,
        kMOT_PROTECT_END,
        kMOT_SPELL,
        kMOT_SPELL_LOOP,
        kMOT_WAIT_LOOP,
        kMOT_MAX
    }

    /// <summary>
    /// Which of two alternative parts the first accessory slot shows; Update checks only for
    /// kACC_1, so any other value counts as kACC_0.
    /// </summary>
    public enum eAcce0
    {
        kACC_0,
        kACC_1
    }

    /// <summary>
    /// Same scheme as eAcce0, for the second accessory slot.
    /// </summary>
    public enum eAcce1
    {
        kACC_0,
        kACC_1
    }

    /// <summary>
    /// Set once by Initialize and read on every Update to pick the per-variant part names and
    /// texture slots.
    /// </summary>
    private ModelData.eModelType m_typeModel;
    private ModelData.eAcce0 _acce0;
    private ModelData.eAcce1 _acce1;
    /// <summary>
    /// Kept after Initialize so load can rebuild the model from it when the model reference is
    /// null.
    /// </summary>
    private TextAsset mocFile;
    /// <summary>
    /// Four textures, bound by array position to texture slots 0 to 3 in load.
    /// </summary>
    private Texture2D[] textureFiles;
    /// <summary>
    /// Sized to kMOT_MAX and indexed by eMotionType; stays null until Initialize runs, which
    /// SetMotion checks and setMotion does not.
    /// </summary>
    private Live2DMotion[] motions;
    private L2DPhysics physics;
    /// <summary>
    /// Created fresh on each Initialize, so any motion started earlier is dropped.
    /// </summary>
    private L2DMotionManager motionManager;
    private Live2DModelUnity live2DModel;
    /// <summary>
    /// Canvas-to-clip matrix built in load; Update multiplies it by the Transform's world matrix
    /// every frame.
    /// </summary>
    private Matrix4x4 live2DCanvasPos;
    /// <summary>
    /// Stored on its own so a layer set before the model exists is still applied when load runs.
    /// </summary>
    private int m_Layer;
    /// <summary>
    /// The six colour fields hold the 0..1 values made by setHairColor and setClothColor; they
    /// start at 0 and are sent every Update whether or not a setter ran.
    /// </summary>
    private float m_HairRed;
    private float m_HairGreen;
    private float m_HairBlue;
    private float m_ClothRed;
    private float m_ClothGreen;
    private float m_ClothBlue;

    /// <summary>
    /// Setting this before or after Initialize both work: the setter pushes the value to a live
    /// model, and load applies the stored value to a new one.
    /// </summary>
    public int layerId
    {
        set
        {
            this.m_Layer = value;
            if (this.live2DModel != null)
            {
                this.live2DModel.setLayer(this.m_Layer);
            }
        }
        get
        {
            return this.m_Layer;
        }
    }

    public ModelData.eModelType ModelType
    {
        get
        {
            return this.m_typeModel;
        }
    }

    public Live2DModelUnity Live2DModel
    {
        get
        {
            return this.live2DModel;
        }
    }

    public ModelData()
    {
    }

    /// <summary>
    /// All four cases follow the same steps; only the ResourceManager resource set differs. A type
    /// value outside the four cases sets nothing, so load then runs with no moc or textures.
    /// </summary>
    public void Initialize(ModelData.eModelType type)
    {
        // Built before the switch because every case ends by starting the wait motion on it.
        this.motionManager = new L2DMotionManager();
        this.m_typeModel = type;
        switch (this.m_typeModel)
        {
            case ModelData.eModelType.kMODEL_BASIC:
                this.mocFile = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MocFile;
                this.textureFiles = new Texture2D[]
                {
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.Texture00,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.Texture01,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.Texture02,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.Texture03
                };
                this.physics = L2DPhysics.load(SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.Physics.bytes);
                // Index 0 attack, 1 and 2 damage, 3 death, 4 death loop, 5 dress up, 6 get
                // passive, 7 one point, 8 protect, 9 protect end, 10 spell, 11 spell loop, 12 wait
                // loop, matching eMotionType.
                this.motions = new Live2DMotion[(int)ModelData.eMotionType.kMOT_MAX];
                {
                    TextAsset motionAttack = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionAttack;
                    this.motions[0] = Live2DMotion.loadMotion(motionAttack.bytes);
                    // The damage variable is reused for the second damage motion, loaded into
                    // index 2.
                    TextAsset motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionDamage00;
                    this.motions[1] = Live2DMotion.loadMotion(motionDamage.bytes);
                    motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionDamage01;
                    this.motions[2] = Live2DMotion.loadMotion(motionDamage.bytes);
                    TextAsset motionDeath = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionDeath;
                    this.motions[3] = Live2DMotion.loadMotion(motionDeath.bytes);
                    TextAsset motionDeathLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionDeathLoop;
                    this.motions[4] = Live2DMotion.loadMotion(motionDeathLoop.bytes);
                    // Death loop, spell loop and wait loop are the three motions set to repeat,
                    // each without a fade-in on every new pass.
                    this.motions[4].setLoop(true);
                    this.motions[4].setLoopFadeIn(false);
                    TextAsset motionDressUp = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionDressUp;
                    this.motions[5] = Live2DMotion.loadMotion(motionDressUp.bytes);
                    TextAsset motionGetPassive = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionGetPassive;
                    this.motions[6] = Live2DMotion.loadMotion(motionGetPassive.bytes);
                    TextAsset motionOnePoint = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionOnePoint;
                    this.motions[7] = Live2DMotion.loadMotion(motionOnePoint.bytes);
                    // One point and spell (index 10) are set to a fade-out of 0; every other
                    // motion keeps the value loadMotion gave it.
                    this.motions[7].setFadeOut(0);
                    TextAsset motionProtect = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionProtect;
                    this.motions[8] = Live2DMotion.loadMotion(motionProtect.bytes);
                    TextAsset motionProtectEnd = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionProtectEnd;
                    this.motions[9] = Live2DMotion.loadMotion(motionProtectEnd.bytes);
                    TextAsset motionSpell = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionSpell;
                    this.motions[10] = Live2DMotion.loadMotion(motionSpell.bytes);
                    this.motions[10].setFadeOut(0);
                    TextAsset motionSpellLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionSpellLoop;
                    this.motions[11] = Live2DMotion.loadMotion(motionSpellLoop.bytes);
                    this.motions[11].setLoop(true);
                    this.motions[11].setLoopFadeIn(false);
                    TextAsset motionWaitLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaWelt.MotionWaitLoop;
                    this.motions[12] = Live2DMotion.loadMotion(motionWaitLoop.bytes);
                    this.motions[12].setLoop(true);
                    this.motions[12].setLoopFadeIn(false);
                    // The wait loop starts right away, so the model is already animating on its
                    // first Update with no other motion call.
                    this.motionManager.startMotion(this.motions[12], false);
                    break;
                }
            // Same steps as the basic case, using the Risa resource set.
            case ModelData.eModelType.kMODEL_TUNDERE:
                this.mocFile = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MocFile;
                this.textureFiles = new Texture2D[]
                {
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.Texture00,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.Texture01,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.Texture02,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.Texture03
                };
                this.physics = L2DPhysics.load(SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.Physics.bytes);
                this.motions = new Live2DMotion[(int)ModelData.eMotionType.kMOT_MAX];
                {
                    TextAsset motionAttack = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionAttack;
                    this.motions[0] = Live2DMotion.loadMotion(motionAttack.bytes);
                    TextAsset motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionDamage00;
                    this.motions[1] = Live2DMotion.loadMotion(motionDamage.bytes);
                    motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionDamage01;
                    this.motions[2] = Live2DMotion.loadMotion(motionDamage.bytes);
                    TextAsset motionDeath = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionDeath;
                    this.motions[3] = Live2DMotion.loadMotion(motionDeath.bytes);
                    TextAsset motionDeathLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionDeathLoop;
                    this.motions[4] = Live2DMotion.loadMotion(motionDeathLoop.bytes);
                    this.motions[4].setLoop(true);
                    this.motions[4].setLoopFadeIn(false);
                    TextAsset motionDressUp = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionDressUp;
                    this.motions[5] = Live2DMotion.loadMotion(motionDressUp.bytes);
                    TextAsset motionGetPassive = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionGetPassive;
                    this.motions[6] = Live2DMotion.loadMotion(motionGetPassive.bytes);
                    TextAsset motionOnePoint = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionOnePoint;
                    this.motions[7] = Live2DMotion.loadMotion(motionOnePoint.bytes);
                    this.motions[7].setFadeOut(0);
                    TextAsset motionProtect = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionProtect;
                    this.motions[8] = Live2DMotion.loadMotion(motionProtect.bytes);
                    TextAsset motionProtectEnd = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionProtectEnd;
                    this.motions[9] = Live2DMotion.loadMotion(motionProtectEnd.bytes);
                    TextAsset motionSpell = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionSpell;
                    this.motions[10] = Live2DMotion.loadMotion(motionSpell.bytes);
                    this.motions[10].setFadeOut(0);
                    TextAsset motionSpellLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionSpellLoop;
                    this.motions[11] = Live2DMotion.loadMotion(motionSpellLoop.bytes);
                    this.motions[11].setLoop(true);
                    this.motions[11].setLoopFadeIn(false);
                    TextAsset motionWaitLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaRisa.MotionWaitLoop;
                    this.motions[12] = Live2DMotion.loadMotion(motionWaitLoop.bytes);
                    this.motions[12].setLoop(true);
                    this.motions[12].setLoopFadeIn(false);
                    this.motionManager.startMotion(this.motions[12], false);
                    break;
                }
            // Same steps as the basic case, using the Reina resource set.
            case ModelData.eModelType.kMODEL_OZYOUSAMA:
                this.mocFile = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MocFile;
                this.textureFiles = new Texture2D[]
                {
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.Texture00,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.Texture01,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.Texture02,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.Texture03
                };
                this.physics = L2DPhysics.load(SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.Physics.bytes);
                this.motions = new Live2DMotion[(int)ModelData.eMotionType.kMOT_MAX];
                {
                    TextAsset motionAttack = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionAttack;
                    this.motions[0] = Live2DMotion.loadMotion(motionAttack.bytes);
                    TextAsset motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionDamage00;
                    this.motions[1] = Live2DMotion.loadMotion(motionDamage.bytes);
                    motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionDamage01;
                    this.motions[2] = Live2DMotion.loadMotion(motionDamage.bytes);
                    TextAsset motionDeath = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionDeath;
                    this.motions[3] = Live2DMotion.loadMotion(motionDeath.bytes);
                    TextAsset motionDeathLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionDeathLoop;
                    this.motions[4] = Live2DMotion.loadMotion(motionDeathLoop.bytes);
                    this.motions[4].setLoop(true);
                    this.motions[4].setLoopFadeIn(false);
                    TextAsset motionDressUp = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionDressUp;
                    this.motions[5] = Live2DMotion.loadMotion(motionDressUp.bytes);
                    TextAsset motionGetPassive = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionGetPassive;
                    this.motions[6] = Live2DMotion.loadMotion(motionGetPassive.bytes);
                    TextAsset motionOnePoint = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionOnePoint;
                    this.motions[7] = Live2DMotion.loadMotion(motionOnePoint.bytes);
                    this.motions[7].setFadeOut(0);
                    TextAsset motionProtect = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionProtect;
                    this.motions[8] = Live2DMotion.loadMotion(motionProtect.bytes);
                    TextAsset motionProtectEnd = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionProtectEnd;
                    this.motions[9] = Live2DMotion.loadMotion(motionProtectEnd.bytes);
                    TextAsset motionSpell = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionSpell;
                    this.motions[10] = Live2DMotion.loadMotion(motionSpell.bytes);
                    this.motions[10].setFadeOut(0);
                    TextAsset motionSpellLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionSpellLoop;
                    this.motions[11] = Live2DMotion.loadMotion(motionSpellLoop.bytes);
                    this.motions[11].setLoop(true);
                    this.motions[11].setLoopFadeIn(false);
                    TextAsset motionWaitLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaReina.MotionWaitLoop;
                    this.motions[12] = Live2DMotion.loadMotion(motionWaitLoop.bytes);
                    this.motions[12].setLoop(true);
                    this.motions[12].setLoopFadeIn(false);
                    this.motionManager.startMotion(this.motions[12], false);
                    break;
                }
            // Same steps as the basic case, using the Nagisa resource set.
            case ModelData.eModelType.kMODEL_YANDERE:
                this.mocFile = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MocFile;
                this.textureFiles = new Texture2D[]
                {
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.Texture00,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.Texture01,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.Texture02,
                SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.Texture03
                };
                this.physics = L2DPhysics.load(SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.Physics.bytes);
                this.motions = new Live2DMotion[(int)ModelData.eMotionType.kMOT_MAX];
                {
                    TextAsset motionAttack = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionAttack;
                    this.motions[0] = Live2DMotion.loadMotion(motionAttack.bytes);
                    TextAsset motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionDamage00;
                    this.motions[1] = Live2DMotion.loadMotion(motionDamage.bytes);
                    motionDamage = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionDamage01;
                    this.motions[2] = Live2DMotion.loadMotion(motionDamage.bytes);
                    TextAsset motionDeath = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionDeath;
                    this.motions[3] = Live2DMotion.loadMotion(motionDeath.bytes);
                    TextAsset motionDeathLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionDeathLoop;
                    this.motions[4] = Live2DMotion.loadMotion(motionDeathLoop.bytes);
                    this.motions[4].setLoop(true);
                    this.motions[4].setLoopFadeIn(false);
                    TextAsset motionDressUp = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionDressUp;
                    this.motions[5] = Live2DMotion.loadMotion(motionDressUp.bytes);
                    TextAsset motionGetPassive = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionGetPassive;
                    this.motions[6] = Live2DMotion.loadMotion(motionGetPassive.bytes);
                    TextAsset motionOnePoint = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionOnePoint;
                    this.motions[7] = Live2DMotion.loadMotion(motionOnePoint.bytes);
                    this.motions[7].setFadeOut(0);
                    TextAsset motionProtect = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionProtect;
                    this.motions[8] = Live2DMotion.loadMotion(motionProtect.bytes);
                    TextAsset motionProtectEnd = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionProtectEnd;
                    this.motions[9] = Live2DMotion.loadMotion(motionProtectEnd.bytes);
                    TextAsset motionSpell = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionSpell;
                    this.motions[10] = Live2DMotion.loadMotion(motionSpell.bytes);
                    this.motions[10].setFadeOut(0);
                    TextAsset motionSpellLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionSpellLoop;
                    this.motions[11] = Live2DMotion.loadMotion(motionSpellLoop.bytes);
                    this.motions[11].setLoop(true);
                    this.motions[11].setLoopFadeIn(false);
                    TextAsset motionWaitLoop = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCharaNagisa.MotionWaitLoop;
                    this.motions[12] = Live2DMotion.loadMotion(motionWaitLoop.bytes);
                    this.motions[12].setLoop(true);
                    this.motions[12].setLoopFadeIn(false);
                    this.motionManager.startMotion(this.motions[12], false);
                    break;
                }
        }
        // Runs after the switch, once mocFile and textureFiles are filled, because load reads
        // both.
        this.load();
    }

    /// <summary>
    /// Builds the drawable model from the stored moc bytes and textures; Initialize calls it, and
    /// Update calls it again when the model reference is null.
    /// </summary>
    private void load()
    {
        this.live2DModel = Live2DModelUnity.loadModel(this.mocFile.bytes);
        this.live2DModel.setRenderMode(1);
        // Reads the layerId property, so a layer set before Initialize is applied here.
        this.live2DModel.setLayer(this.layerId);
        // Texture i goes to slot i, so the four textures fill slots 0 to 3, the same slots
        // Update's setTextureColor calls use.
        for (int i = 0; i < this.textureFiles.Length; i++)
        {
            this.live2DModel.setTexture(i, this.textureFiles[i]);
        }
        // The canvas width is used for both axes, so the projected area is a square.
        float canvasWidth = this.live2DModel.getCanvasWidth();
        // Bottom is the width and top is 0, so y grows downward. With a width of 1000, x 0..1000
        // maps to -1..1 and y 0 maps to the top edge (+1) while y 1000 maps to -1.
        this.live2DCanvasPos = Matrix4x4.Ortho(0f, canvasWidth, canvasWidth, 0f, -50f, 50f);
    }

    /// <summary>
    /// Only clears references; nothing is freed explicitly. It reads textureFiles.Length without a
    /// null check, so it expects Initialize to have run. Update and isPlaying must not run
    /// afterwards: load would read the cleared mocFile, and the motion manager is gone.
    /// </summary>
    public void Dispose()
    {
        this.mocFile = null;
        for (int i = 0; i < this.textureFiles.Length; i++)
        {
            this.textureFiles[i] = null;
        }
        if (this.motions != null)
        {
            for (int j = 0; j < this.motions.Length; j++)
            {
                this.motions[j] = null;
            }
        }
        this.physics = null;
        this.motionManager = null;
        this.live2DModel = null;
    }

    /// <summary>
    /// True while the motion manager reports an unfinished motion; the three looping motions keep
    /// this true.
    /// </summary>
    public bool isPlaying()
    {
        return !this.motionManager.isFinished();
    }

    /// <summary>
    /// Called once per frame with the Transform that positions the character; the order is matrix,
    /// state, motion, physics, then update and draw.
    /// </summary>
    public void Update(Transform transform)
    {
        // Recreates the model from the stored moc and textures when the reference is null.
        if (this.live2DModel == null)
        {
            this.load();
        }
        // Unity matrices apply right to left, so canvas coordinates go through the canvas matrix
        // first and then the Transform's local-to-world matrix.
        this.live2DModel.setMatrix(transform.localToWorldMatrix * this.live2DCanvasPos);
        // Outside play mode only the bare model is stepped and drawn, so editor views skip
        // accessories, tints, motion and physics.
        if (!Application.isPlaying)
        {
            this.live2DModel.update();
            this.live2DModel.draw();
            return;
        }
        switch (this.m_typeModel)
        {
            case ModelData.eModelType.kMODEL_BASIC:
                // For each slot, one part is set fully visible and its partner fully hidden. Both
                // are set every frame, so changing the accessory value takes effect on the next
                // Update.
                if (this._acce0 == ModelData.eAcce0.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HEAD_RIBBON", 1f);
                }
                if (this._acce1 == ModelData.eAcce1.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_BREAST_RIBBON", 1f);
                }
                // Hair tint goes to texture slot 1 and cloth tint to slot 3; the slots differ by
                // variant, as the other cases show.
                this.live2DModel.setTextureColor(1, this.m_HairRed, this.m_HairGreen, this.m_HairBlue);
                this.live2DModel.setTextureColor(3, this.m_ClothRed, this.m_ClothGreen, this.m_ClothBlue);
                // Motion writes parameters before physics runs, so the physics writes land on top
                // of this frame's motion values.
                this.motionManager.updateParam(this.live2DModel);
                if (this.physics != null)
                {
                    this.physics.updateParam(this.live2DModel);
                }
                break;
            // Hat or hair ornaments in the first slot, and two accessory parts in the second.
            case ModelData.eModelType.kMODEL_TUNDERE:
                if (this._acce0 == ModelData.eAcce0.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAT", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAT", 1f);
                }
                if (this._acce1 == ModelData.eAcce1.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORIES", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORIES2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORIES2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORIES", 1f);
                }
                this.live2DModel.setTextureColor(1, this.m_HairRed, this.m_HairGreen, this.m_HairBlue);
                // This variant tints cloth in texture slot 2, not slot 3.
                this.live2DModel.setTextureColor(2, this.m_ClothRed, this.m_ClothGreen, this.m_ClothBlue);
                this.motionManager.updateParam(this.live2DModel);
                if (this.physics != null)
                {
                    this.physics.updateParam(this.live2DModel);
                }
                break;
            // Hair ornaments and a pair of accessory parts; hair tint goes to slot 0 here.
            case ModelData.eModelType.kMODEL_OZYOUSAMA:
                if (this._acce0 == ModelData.eAcce0.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 1f);
                }
                if (this._acce1 == ModelData.eAcce1.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORY", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORY2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORY2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_ACCESSORY", 1f);
                }
                this.live2DModel.setTextureColor(0, this.m_HairRed, this.m_HairGreen, this.m_HairBlue);
                this.live2DModel.setTextureColor(3, this.m_ClothRed, this.m_ClothGreen, this.m_ClothBlue);
                this.motionManager.updateParam(this.live2DModel);
                if (this.physics != null)
                {
                    this.physics.updateParam(this.live2DModel);
                }
                break;
            // Hair ornaments in the first slot and wing parts in the second, with tints in slots 1
            // and 3.
            case ModelData.eModelType.kMODEL_YANDERE:
                if (this._acce0 == ModelData.eAcce0.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_HAIR_ORNAMENTS", 1f);
                }
                if (this._acce1 == ModelData.eAcce1.kACC_1)
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_WING", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_WING2", 1f);
                }
                else
                {
                    this.live2DModel.setPartsOpacity("PARTS_01_WING2", 0f);
                    this.live2DModel.setPartsOpacity("PARTS_01_WING", 1f);
                }
                this.live2DModel.setTextureColor(1, this.m_HairRed, this.m_HairGreen, this.m_HairBlue);
                this.live2DModel.setTextureColor(3, this.m_ClothRed, this.m_ClothGreen, this.m_ClothBlue);
                this.motionManager.updateParam(this.live2DModel);
                if (this.physics != null)
                {
                    this.physics.updateParam(this.live2DModel);
                }
                break;
        }
        // Shared by every variant: the model is stepped after all parameters and part opacities
        // for the frame are set, then drawn.
        this.live2DModel.update();
        this.live2DModel.draw();
    }

    /// <summary>
    /// Maps 0..255 channel values to 25/255..1 so no channel reaches full black. Example: r = 128
    /// gives 128/255 × 230/255 ≈ 0.453, plus 25/255 ≈ 0.098, for about 0.551; r = 255 gives exactly
    /// 1, and r = 0 gives about 0.098. Inputs are not clamped, so values above 255 give results
    /// above 1.
    /// </summary>
    public void setHairColor(float r, float g, float b)
    {
        float range = 230f;
        float max = 255f;
        this.m_HairRed = r / max * range / max + 25f / max;
        this.m_HairGreen = g / max * range / max + 25f / max;
        this.m_HairBlue = b / max * range / max + 25f / max;
    }

    /// <summary>
    /// Same mapping as setHairColor, stored for the cloth texture slot.
    /// </summary>
    public void setClothColor(float r, float g, float b)
    {
        float range = 230f;
        float max = 255f;
        this.m_ClothRed = r / max * range / max + 25f / max;
        this.m_ClothGreen = g / max * range / max + 25f / max;
        this.m_ClothBlue = b / max * range / max + 25f / max;
    }

    /// <summary>
    /// Returns the stored slot value as an int, 0 or 1 when set through randomAcce.
    /// </summary>
    public int getAcce0()
    {
        return (int)_acce0;
    }

    /// <summary>
    /// The int is cast without a range check; Update treats every value but 1 as kACC_0.
    /// </summary>
    public void setAcce0(int acce)
    {
        _acce0 = (ModelData.eAcce0)acce;
    }

    public int getAcce1()
    {
        return (int)_acce1;
    }

    /// <summary>
    /// Unchecked cast, as in setAcce0, for the second accessory slot.
    /// </summary>
    public void setAcce1(int acce)
    {
        _acce1 = (ModelData.eAcce1)acce;
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes the upper bound, so with 13 motions the
    /// index is 0 to 12; the looping death, spell and wait motions can be picked too. Unlike
    /// SetMotion, this reads motions without a null check.
    /// </summary>
    public void setMotion()
    {
        int count = this.motions.Length;
        int index = UnityEngine.Random.Range(0, count);
        this.motionManager.startMotion(this.motions[index], false);
    }

    /// <summary>
    /// Plays the motion stored at the index of the given type. Passing kMOT_MAX indexes past the
    /// 13-element array, so it is not a valid argument.
    /// </summary>
    public void SetMotion
    (
        ModelData.eMotionType type
    )
    {
        // Skips the call when Initialize has not yet filled the motion array.
        if (this.motions != null)
        {
            this.motionManager.startMotion(this.motions[(int)type], false);
        }
    }

    /// <summary>
    /// Each slot is drawn on its own, 0 or 1 with the upper bound excluded, so the four
    /// combinations of the two slots are possible; the parts change on the next Update.
    /// </summary>
    public void randomAcce()
    {
        int acce = UnityEngine.Random.Range(0, 2);
        this._acce0 = (ModelData.eAcce0)acce;
        acce = UnityEngine.Random.Range(0, 2);
        this._acce1 = (ModelData.eAcce1)acce;
    }
}
