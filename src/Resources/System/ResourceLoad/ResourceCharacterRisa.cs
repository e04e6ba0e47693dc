/*
 * Holds every asset needed to build the Risa character model: one moc file, thirteen motion files,
 * one physics file and four textures, all pulled by fixed paths from a Resources folder. A caller
 * must run load() once before reading any property, since each backing field is null until then.
 * The class keeps no other state and matches ResourceCharacterWelt field for field, differing only
 * in the folder name inside each path.
 */
using UnityEngine;

public class ResourceCharacterRisa
{
	// クラス定義
	private TextAsset _mocFile;
	/// <summary>
	/// Motion assets, one field per motion; each looping variant is its own asset, apart from its
	/// one-shot counterpart, so each has its own property.
	/// </summary>
	private TextAsset _motionAttack;
	private TextAsset _motionDamage00;
	private TextAsset _motionDamage01;
	private TextAsset _motionDeath;
	private TextAsset _motionDeathLoop;
	private TextAsset _motionDressUp;
	private TextAsset _motionGetPassive;
	private TextAsset _motionOnePoint;
	private TextAsset _motionProtect;
	private TextAsset _motionProtectEnd;
	private TextAsset _motionSpell;
	private TextAsset _motionSpellLoop;
	private TextAsset _motionWaitLoop;
	private TextAsset _physicsFile;
	private Texture2D _texture00;
	private Texture2D _texture01;
	private Texture2D _texture02;
	private Texture2D _texture03;

	//Resourcesフォルダからロードする
	public void load()
	{
		// Resources.Load paths leave out the real file extension, so the ".moc" and ".mtn" seen
		// here are part of the asset names themselves; an asset missing at its path leaves its
		// field null instead of raising an exception.
		_mocFile = Resources.Load<TextAsset>("Risa/Risa.moc");
		_motionAttack = Resources.Load<TextAsset>("Risa/mtn/MOT_ATTACK_00.mtn");
		_motionDamage00 = Resources.Load<TextAsset>("Risa/mtn/MOT_DAMAGE_00.mtn");
		_motionDamage01 = Resources.Load<TextAsset>("Risa/mtn/MOT_DAMAGE_01.mtn");
		_motionDeath = Resources.Load<TextAsset>("Risa/mtn/MOT_DEATH_00.mtn");
		_motionDeathLoop = Resources.Load<TextAsset>("Risa/mtn/MOT_DEATH_LOOP_00.mtn");
		_motionDressUp = Resources.Load<TextAsset>("Risa/mtn/MOT_DRESS_UP_00.mtn");
		_motionGetPassive = Resources.Load<TextAsset>("Risa/mtn/MOT_GETPASSIVE_00.mtn");
		_motionOnePoint = Resources.Load<TextAsset>("Risa/mtn/MOT_ONE_POINT_00.mtn");
		_motionProtect = Resources.Load<TextAsset>("Risa/mtn/MOT_PROTECT_00.mtn");
		_motionProtectEnd = Resources.Load<TextAsset>("Risa/mtn/MOT_PROTECT_END_00.mtn");
		_motionSpell = Resources.Load<TextAsset>("Risa/mtn/MOT_SPELL_00.mtn");
		_motionSpellLoop = Resources.Load<TextAsset>("Risa/mtn/MOT_SPELL_LOOP_00.mtn");
		_motionWaitLoop = Resources.Load<TextAsset>("Risa/mtn/MOT_WAIT_LOOP_00.mtn");
		_physicsFile = Resources.Load<TextAsset>("Risa/physics");
		// The four textures are loaded by index 00 to 03 from one folder; a texture missing from
		// that sequence leaves only its own field null.
		_texture00 = Resources.Load<Texture2D>("Risa/Risa.2048/texture_00");
		_texture01 = Resources.Load<Texture2D>("Risa/Risa.2048/texture_01");
		_texture02 = Resources.Load<Texture2D>("Risa/Risa.2048/texture_02");
		_texture03 = Resources.Load<Texture2D>("Risa/Risa.2048/texture_03");
	}

	//MOCファイルゲット
	public TextAsset MocFile{
		// Returns whatever load() stored, so it reads null both before load() and when the moc
		// asset was not found.
		get { return _mocFile; }
	}
	//攻撃ファイルゲット
	public TextAsset MotionAttack{
		get { return _motionAttack; }
	}
	//ダメージ00ファイルゲット
	public TextAsset MotionDamage00{
		get { return _motionDamage00; }
	}
	//ダメージ01ファイルゲット
	public TextAsset MotionDamage01{
		get { return _motionDamage01; }
	}
	//死ファイルゲット
	public TextAsset MotionDeath{
		get { return _motionDeath; }
	}
	//死Loopファイルゲット
	public TextAsset MotionDeathLoop{
		get { return _motionDeathLoop; }
	}
	//着替えファイルゲット
	public TextAsset MotionDressUp{
		get { return _motionDressUp; }
	}
	//パッシブ獲得ファイルゲット
	public TextAsset MotionGetPassive{
		get { return _motionGetPassive; }
	}
	//勝利ポイントファイルゲット
	public TextAsset MotionOnePoint{
		get { return _motionOnePoint; }
	}
	//守備ファイルゲット
	public TextAsset MotionProtect{
		get { return _motionProtect; }
	}
	//守備終了ファイルゲット
	public TextAsset MotionProtectEnd{
		get { return _motionProtectEnd; }
	}
	//スペルファイルゲット
	public TextAsset MotionSpell{
		get { return _motionSpell; }
	}
	//スペルLoopファイルゲット
	public TextAsset MotionSpellLoop{
		get { return _motionSpellLoop; }
	}
	//待機Loopファイルゲット
	public TextAsset MotionWaitLoop{
		get { return _motionWaitLoop; }
	}
	//物理ファイルゲット
	public TextAsset Physics{
		get { return _physicsFile; }
	}
	//テクスチャ
	public Texture2D Texture00
	{
		// Textures come out one property each rather than as an array, so code binding them by
		// index must map 0 to 3 onto Texture00 through Texture03 itself.
		get { return _texture00; }
	}
	public Texture2D Texture01
	{
		get { return _texture01; }
	}
	public Texture2D Texture02
	{
		get { return _texture02; }
	}
	public Texture2D Texture03
	{
		get { return _texture03; }
	}
}
