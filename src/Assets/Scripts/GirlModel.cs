/*
 * Drives a Live2D character on a Unity object through four ModelData instances, one per model
 * type, with m_CurrentModel pointing at the one shown. Appearance setters (layer, hair, cloth,
 * accessories) write to all four, so switching form keeps the same look. A form change first picks
 * a target in _cacheCurrentModel, then setAnimation spawns a DressUpBridge whose callback,
 * callbackChangeForm, makes that target current. Each frame Update advances the current model and
 * runs a small motion state machine. One-shot motions return to _backMotionType when they finish,
 * and five seconds of waiting plays the one-point motion. Motion setters store _activeMotionType
 * and forward it to the current model.
 */
using UnityEngine;
using live2d;

public class GirlModel : MonoBehaviour {

  /// <summary>
  /// The getter reads only the shown model, but the setter writes all four so a later form switch
  /// stays on the same layer.
  /// </summary>
  public int layerId
  {
    get { return m_CurrentModel.layerId; }
    set {
      m_BasicModel.layerId = value;
      m_TundereModel.layerId = value;
      m_OzyousamaModel.layerId = value;
      m_YandereModel.layerId = value;
    }
  }

  private ModelData m_BasicModel;
  private ModelData m_TundereModel;
  private ModelData m_OzyousamaModel;
  private ModelData m_YandereModel;
  /// <summary>
  /// Model that is drawn and updated each frame.
  /// </summary>
  private ModelData m_CurrentModel;
  /// <summary>
  /// Target model of a pending form change; it becomes m_CurrentModel only when callbackChangeForm
  /// runs.
  /// </summary>
  private ModelData _cacheCurrentModel;
  private GirlData m_GrilData;

  public float m_fDeath;

  private ModelData.eMotionType _activeMotionType;
  /// <summary>
  /// Looping motion that one-shot motions fall back to in Update; damage and protect setters leave
  /// it unchanged.
  /// </summary>
  private ModelData.eMotionType _backMotionType;

  private int m_WaitLoop;
  private int m_Attack;
  private int m_Damage0;
  private int m_Protect;
  private int m_Chant;
  private int m_ChantLoop;
  private int m_GetPassiv;
  private int m_Death;
  private int m_DeathLoop;

  /// <summary>
  /// Seconds spent in the wait loop, used by Update to trigger the one-point motion.
  /// </summary>
  private float m_fOnePointTime;
  private bool _randomMotion = false;


  [SerializeField]
  private float _rateWaitLoop = default;
  [SerializeField]
  private float _rateAttack = default;
  [SerializeField]
  private float _rateDamage = default;
  [SerializeField]
  private float _rateProtect = default;
  [SerializeField]
  private float _rateChant = default;
  [SerializeField]
  private float _rateChantLoop = default;
  [SerializeField]
  private float _rateGetPassiv = default;
  [SerializeField]
  private float _rateDeath = default;
  [SerializeField]
  private float _rateDeathLoop = default;

  /// <summary>
  /// GirlData handed to setAnimation; callbackChangeForm writes the new accessory values back into
  /// it.
  /// </summary>
  private GirlData _cacheGirlData;


  public GirlData GirlData
  {
    get { return m_GrilData;}
  }

  public int PlayerIndex { get; set; }

  void Awake(){
    // -1 means no player is bound, so callbackChangeForm skips adding a card.
    PlayerIndex = -1;
    m_BasicModel = new ModelData();
    m_BasicModel.Initialize(ModelData.eModelType.kMODEL_BASIC);
    m_TundereModel = new ModelData();
    m_TundereModel.Initialize(ModelData.eModelType.kMODEL_TUNDERE);
    m_OzyousamaModel = new ModelData();
    m_OzyousamaModel.Initialize(ModelData.eModelType.kMODEL_OZYOUSAMA);
    m_YandereModel = new ModelData();
    m_YandereModel.Initialize(ModelData.eModelType.kMODEL_YANDERE);
    // Both references start on the basic model, so no form change is pending.
    _cacheCurrentModel = m_CurrentModel = m_BasicModel;
    
    _activeMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
    setMotion();

    setHairColor(0, 0, 0);
    setClothColor(0, 0, 0);
  }

  void OnDestroy()
  {
    Debug.Log("  GirlModel Destroy");
    // Each of the four models is disposed, not just the current one.
    m_BasicModel.Dispose ();
    m_TundereModel.Dispose ();
    m_OzyousamaModel.Dispose ();
    m_YandereModel.Dispose ();
  }

  // Use this for initialization
  void Start () {
 
  }
  /// <summary>
  /// Zeroes every rate that Update passes to the set* rate methods each frame.
  /// </summary>
  public void resetFull() {
    _rateWaitLoop = 0f;
    _rateAttack = 0f;
    _rateDamage = 0f;
    _rateProtect = 0f;
    _rateChant = 0f;
    _rateChantLoop = 0f;
    _rateGetPassiv = 0f;
    _rateDeath = 0f;
    _rateDeathLoop = 0f;
  }
  void Update() {
    m_CurrentModel.Update(transform);

    setWaitLoop(_rateWaitLoop);
    setAttack(_rateAttack);
    setDamage(_rateDamage);
    setProtect(_rateProtect);
    setChant(_rateChant);
    setChantLoop(_rateChantLoop);
    setGetPassiv(_rateGetPassiv);
    setDeath(_rateDeath);
    setDeathLoop(_rateDeathLoop);
   
    // Death plays once and then holds in the death loop; Update has no branch that leaves the
    // death loop.
    if(_activeMotionType == ModelData.eMotionType.kMOT_DEATH)
    {
      if (m_CurrentModel.isPlaying() == false) {
        SetDeathLoop();
      }
    }

    if (_activeMotionType == ModelData.eMotionType.kMOT_PROTECT)
    {
      if (m_CurrentModel.isPlaying() == false) {
        SetProtectEnd();
      }
    }

    // One-shot motions return to the stored back motion when done. Example: after SetSpell, a
    // SetDamage00 keeps the spell loop as back motion, so the damage ends in the spell loop. After
    // SetAttack it ends in the wait loop.
    if (_activeMotionType == ModelData.eMotionType.kMOT_PROTECT_END
      || _activeMotionType == ModelData.eMotionType.kMOT_ATTACK
      || _activeMotionType == ModelData.eMotionType.kMOT_DAMAGE_00
      || _activeMotionType == ModelData.eMotionType.kMOT_DAMAGE_01
      || _activeMotionType == ModelData.eMotionType.kMOT_DRESS_UP
      || _activeMotionType == ModelData.eMotionType.kMOT_GET_PASSIVE
      || _activeMotionType == ModelData.eMotionType.kMOT_ONE_POINT
      )
    {
      if (m_CurrentModel.isPlaying() == false)
      {
        if(_backMotionType == ModelData.eMotionType.kMOT_WAIT_LOOP)
        {
          SetWaitLoop();
        }
        if (_backMotionType == ModelData.eMotionType.kMOT_SPELL_LOOP)
        {
          SetSpellLoop();
        }
      }
    }

    if (_activeMotionType == ModelData.eMotionType.kMOT_SPELL)
    {
      if (m_CurrentModel.isPlaying() == false)
      {
        SetSpellLoop();
      }
    }

    if (_activeMotionType == ModelData.eMotionType.kMOT_WAIT_LOOP)
    {
      // The timer grows only while waiting. Once it passes 5 seconds, SetOnePoint runs and stores
      // the wait loop as back motion, so the one-point motion later returns to waiting and the
      // count starts again.
      m_fOnePointTime += Time.deltaTime;

      if (m_fOnePointTime > 5.0f)
      {
        SetOnePoint();
        m_fOnePointTime = 0.0f;
      }
    }
    else
    {
      // Any other motion resets the count, so the 5 seconds must be spent waiting without a break.
      m_fOnePointTime = 0.0f;
    }
  }

  /// <summary>
  /// Switches the shown model at once without touching _cacheCurrentModel or playing a dress-up.
  /// </summary>
  public void setDefault()
  {
    m_CurrentModel = m_BasicModel;
  }

  private void setMotion()
  {

  }
   
  public void setHairColor( float r, float g, float b )
  {
    m_BasicModel.setHairColor(r,g,b);
    m_TundereModel.setHairColor(r,g,b);
    m_OzyousamaModel.setHairColor(r,g,b);
    m_YandereModel.setHairColor(r,g,b);
  }

  public void setClothColor( float r, float g, float b )
  {
    m_BasicModel.setClothColor(r,g,b);
    m_TundereModel.setClothColor(r,g,b);
    m_OzyousamaModel.setClothColor(r,g,b);
    m_YandereModel.setClothColor(r,g,b);
  }

  public void setAcce0( int acce )
  {
    m_BasicModel.setAcce0( acce );
    m_TundereModel.setAcce0( acce );
    m_OzyousamaModel.setAcce0( acce );
    m_YandereModel.setAcce0( acce );
  }
  
  public void setAcce1( int acce )
  {
    m_BasicModel.setAcce1( acce );
    m_TundereModel.setAcce1( acce );
    m_OzyousamaModel.setAcce1( acce );
    m_YandereModel.setAcce1( acce );
  }
  
  /// <summary>
  /// Runs when the DressUpBridge calls back. It shows the target model and copies the target's
  /// accessories to all four models and to the cached GirlData. It then requests the dress-up curve
  /// animation if a GirlObject is present. It adds a card only when GlobalSpace exists and a player
  /// is bound.
  /// </summary>
  private void callbackChangeForm(bool local)
  {
    m_CurrentModel	= _cacheCurrentModel;
    _cacheGirlData.Acce0 = _cacheCurrentModel.getAcce0();
    _cacheGirlData.Acce1 = _cacheCurrentModel.getAcce1();
    setAcce0(_cacheGirlData.Acce0);
    setAcce1(_cacheGirlData.Acce1);
    GirlObject girlObj = GetComponent<GirlObject>();
    if (girlObj != null)
      GirlCurvController.requestAnimation(GirlAnimation.eAnimPtn.kANIM_DRESS_UP, girlObj);
    if (SingletonMonoBehaviour<GlobalSpace>.IsInstance && PlayerIndex >= 0)
    {
      SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine.addCard(this.PlayerIndex);
    }
  }

  /// <summary>
  /// Creates a DressUpBridge, registers callbackChangeForm with it, and places it on the
  /// GirlObject's position and layer when one exists.
  /// </summary>
  private void setAnimation(GirlData data, bool local)
  {
    setMotion();

    DressUpBridge dressUpBridge = DressUpBridge.Instantiate();
    dressUpBridge.SetCallback(callbackChangeForm,local);
    _cacheGirlData = data;


    GirlObject girlObj = GetComponent<GirlObject>();
    if (girlObj != null)
    {
      dressUpBridge.gameObject.transform.position = girlObj.gameObject.transform.position;
      dressUpBridge.SetLayer(girlObj.gameObject.layer);
    }
  }

  /// <summary>
  /// Applies data at once: colors, accessories, and a direct model switch with no bridge or
  /// animation. Model types outside the four cases fall to the basic model.
  /// </summary>
  public void setGirlDataResult(GirlData data)
  {
    m_GrilData = data;

    setHairColor(data.GetMainColor.getR(), data.GetMainColor.getG(), data.GetMainColor.getB());
    setClothColor(data.GetMainColor.getR(), data.GetMainColor.getG(), data.GetMainColor.getB());

    setAcce0(data.Acce0);
    setAcce1(data.Acce1);
    
    switch (data.ModelType)
    {
    default:
    case ModelData.eModelType.kMODEL_BASIC:
      m_CurrentModel = m_BasicModel;
      break;
    case ModelData.eModelType.kMODEL_TUNDERE:
      m_CurrentModel = m_TundereModel;
      break;
    case ModelData.eModelType.kMODEL_OZYOUSAMA:
      m_CurrentModel = m_OzyousamaModel;
      break;
    case ModelData.eModelType.kMODEL_YANDERE:
      m_CurrentModel = m_YandereModel;
      break;
    }
  }


  /// <summary>
  /// Unlike setGirlDataResult, this changes the shown model only through the bridge callback, and
  /// only when the chosen model differs from the pending one. Accessories are applied only when
  /// network is true.
  /// </summary>
  public void setGirlData( GirlData data, bool network )
  {

    m_GrilData = data;

    setHairColor( data.GetMainColor.getR(), data.GetMainColor.getG(), data.GetMainColor.getB() );
    setClothColor( data.GetMainColor.getR(), data.GetMainColor.getG(), data.GetMainColor.getB() );
    if (network)
    {
      setAcce0(data.Acce0);
      setAcce1(data.Acce1);
    }

    var backupModelData = _cacheCurrentModel;
    switch (data.ModelType)
    {
    default:
    case ModelData.eModelType.kMODEL_BASIC:
      _cacheCurrentModel = m_BasicModel;
      break;
    case ModelData.eModelType.kMODEL_TUNDERE:
      _cacheCurrentModel = m_TundereModel;
      break;
    case ModelData.eModelType.kMODEL_OZYOUSAMA:
      _cacheCurrentModel = m_OzyousamaModel;
      break;
    case ModelData.eModelType.kMODEL_YANDERE:
      _cacheCurrentModel = m_YandereModel;
      break;
    }
    if (backupModelData != _cacheCurrentModel)
    {
      setAnimation(data, false);
    }
  }

  /// <summary>
  /// Each branch requires the point to reach its threshold and to be strictly greater than the
  /// other three, so at most one branch matches. Example: Tundere 12, others 5, threshold 10
  /// selects the Tundere model. A tie such as Tundere 12 and Ozyousama 12 matches no branch and
  /// keeps the pending model. data.ModelType is written alongside the choice.
  /// </summary>
  public void changeForm(GirlData data, bool local)
  {
    var backupModelData = _cacheCurrentModel;
    if (data.TunderePoint >= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_nTundereThreshold
      && data.TunderePoint > data.OzyousamaPoint
      && data.TunderePoint > data.YanderePoint
      && data.TunderePoint > data.MukuPoint)
    {
      data.ModelType = ModelData.eModelType.kMODEL_TUNDERE;
      _cacheCurrentModel = m_TundereModel;
    }

    if (data.OzyousamaPoint >= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_nOzyousamaThreshold
      && data.OzyousamaPoint > data.TunderePoint
      && data.OzyousamaPoint > data.YanderePoint
      && data.OzyousamaPoint > data.MukuPoint)
    {
      data.ModelType = ModelData.eModelType.kMODEL_OZYOUSAMA;
      _cacheCurrentModel = m_OzyousamaModel;
    }

    if (data.YanderePoint >= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_nYandereThreshold
      && data.YanderePoint > data.TunderePoint
      && data.YanderePoint > data.OzyousamaPoint
      && data.YanderePoint > data.MukuPoint)
    {
      data.ModelType = ModelData.eModelType.kMODEL_YANDERE;
      _cacheCurrentModel = m_YandereModel;
    }

    if (data.MukuPoint >= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getSystemParameter().m_nMukuThreshold
      && data.MukuPoint  > data.TunderePoint
      && data.MukuPoint  > data.OzyousamaPoint
      && data.MukuPoint > data.YanderePoint)
    {
      data.ModelType = ModelData.eModelType.kMODEL_BASIC;
      _cacheCurrentModel = m_BasicModel;
    }
    // The dress-up plays only when the chosen model differs from the pending one.
    if (backupModelData != _cacheCurrentModel)
    {
      setAnimation(data, local);
      // For a local change, a sound plays and randomAcce changes the target's accessories, which
      // callbackChangeForm copies to all four models when it runs.
      if (local)
      {
        SingletonMonoBehaviour<SoundManager>.Instance.createFormChange();
        (_cacheCurrentModel as ModelData).randomAcce();
      }
    }

  }

  /// <summary>
  /// Returns the model being shown, not a pending target.
  /// </summary>
  public ModelData ModelData
  {
    get { return m_CurrentModel; }
  }

  public void setWaitLoop(float rate) {

  }

  public void setAttack(float rate) {

  }

  public void setDamage(float rate) {

  }

  public void setProtect(float rate) {

  }

  public void setChant(float rate) {

  }

  public void setChantLoop(float rate) {

  }

  public void setGetPassiv(float rate) {

  }

  public void setDeath(float rate) {

  }

  public void setDeathLoop(float rate) {

  }


  /// <summary>
  /// The motion type is recorded even when no model is current, so Update's checks still follow it.
  /// </summary>
  public void SetMotion(ModelData.eMotionType type)
  {
    _activeMotionType = type;
    if (m_CurrentModel != null)
    {
      m_CurrentModel.SetMotion(_activeMotionType);
    }
  }

  /// <summary>
  /// Lets the model choose its own motion and sets _randomMotion, but leaves _activeMotionType
  /// unchanged.
  /// </summary>
  public void SetRandomMotion()
  {
    if (m_CurrentModel != null)
    {
      m_CurrentModel.setMotion();
      _randomMotion = true;
    }
  }

  public void SetAttack()
  {
    _backMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_ATTACK);
  }

  public void SetDamage00()
  {
    SetMotion(ModelData.eMotionType.kMOT_DAMAGE_00);
  }
  public void SetDamage01()
  {
    SetMotion(ModelData.eMotionType.kMOT_DAMAGE_01);
  }

  public void SetDeath()
  {
    SetMotion(ModelData.eMotionType.kMOT_DEATH);
  }

  public void SetDeathLoop()
  {
    SetMotion(ModelData.eMotionType.kMOT_DEATH_LOOP);
  }

  public void SetDressUp()
  {
    _backMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_DRESS_UP);
  }
  
  public void SetGetPassive()
  {
    _backMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_GET_PASSIVE);
  }
  
  public void SetOnePoint()
  {
    _backMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_ONE_POINT);
  }

  public void SetProtect()
  {
    SetMotion(ModelData.eMotionType.kMOT_PROTECT);
  }

  public void SetProtectEnd()
  {
    SetMotion(ModelData.eMotionType.kMOT_PROTECT_END);
  }

  public void SetSpell()
  {
    _backMotionType = ModelData.eMotionType.kMOT_SPELL_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_SPELL);
  }

  public void SetSpellLoop()
  {
    _backMotionType = ModelData.eMotionType.kMOT_SPELL_LOOP;
    SetMotion(ModelData.eMotionType.kMOT_SPELL_LOOP);
  }

  /// <summary>
  /// Ignored during death or the death loop, so the one-shot return path in Update cannot revive a
  /// dead character.
  /// </summary>
  public void SetWaitLoop()
  {
    if (_activeMotionType != ModelData.eMotionType.kMOT_DEATH
      && _activeMotionType != ModelData.eMotionType.kMOT_DEATH_LOOP)
    {
      _backMotionType = ModelData.eMotionType.kMOT_WAIT_LOOP;
      SetMotion(ModelData.eMotionType.kMOT_WAIT_LOOP);
    }
  }

  /// <summary>
  /// Writes a Live2D parameter by name on the current model only; the other three models keep their
  /// values.
  /// </summary>
  public void setMotion( string name, float rate ) {
    m_CurrentModel.Live2DModel.setParamFloat( name, rate );
  }
}
