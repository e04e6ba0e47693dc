/*
 * Loads one character's model data from the Nagisa Resources folder and keeps it for later use: a
 * .moc model file, thirteen motion files, a physics file and four textures. load sets every field
 * in one pass, and each property returns the same reference, so reading before load gives null. An
 * asset that fails to load also leaves its field null without an error.
 */
using UnityEngine;

public class ResourceCharacterNagisa
{
    /// <summary>
    /// The model file is kept as a TextAsset, which exposes the file's raw content through its
    /// bytes and text properties.
    /// </summary>
    TextAsset _mocFile;

    TextAsset _motionAttack;
    TextAsset _motionDamage00;
    TextAsset _motionDamage01;
    TextAsset _motionDeath;
    TextAsset _motionDeathLoop;
    TextAsset _motionDressUp;
    TextAsset _motionGetPassive;
    TextAsset _motionOnePoint;
    TextAsset _motionProtect;
    TextAsset _motionProtectEnd;
    TextAsset _motionSpell;
    TextAsset _motionSpellLoop;
    TextAsset _motionWaitLoop;

    TextAsset _physicsFile;

    Texture2D _texture00;
    Texture2D _texture01;
    Texture2D _texture02;
    Texture2D _texture03;

    public ResourceCharacterNagisa()
    {
    }

    public void load()
    {
        // Resources paths drop only the final extension, so .moc and .mtn here belong to the asset
        // names themselves.
        _mocFile = Resources.Load<TextAsset>("Nagisa/Nagisa.moc");

        // Each motion has its own field and property, so adding a motion takes a field, a load
        // line and a getter kept in step.
        _motionAttack = Resources.Load<TextAsset>("Nagisa/mtn/MOT_ATTACK_00.mtn");
        _motionDamage00 = Resources.Load<TextAsset>("Nagisa/mtn/MOT_DAMAGE_00.mtn");
        _motionDamage01 = Resources.Load<TextAsset>("Nagisa/mtn/MOT_DAMAGE_01.mtn");
        _motionDeath = Resources.Load<TextAsset>("Nagisa/mtn/MOT_DEATH_00.mtn");
        _motionDeathLoop = Resources.Load<TextAsset>("Nagisa/mtn/MOT_DEATH_LOOP_00.mtn");
        _motionDressUp = Resources.Load<TextAsset>("Nagisa/mtn/MOT_DRESS_UP_00.mtn");
        _motionGetPassive = Resources.Load<TextAsset>("Nagisa/mtn/MOT_GETPASSIVE_00.mtn");
        _motionOnePoint = Resources.Load<TextAsset>("Nagisa/mtn/MOT_ONE_POINT_00.mtn");
        _motionProtect = Resources.Load<TextAsset>("Nagisa/mtn/MOT_PROTECT_00.mtn");
        _motionProtectEnd = Resources.Load<TextAsset>("Nagisa/mtn/MOT_PROTECT_END_00.mtn");
        _motionSpell = Resources.Load<TextAsset>("Nagisa/mtn/MOT_SPELL_00.mtn");
        _motionSpellLoop = Resources.Load<TextAsset>("Nagisa/mtn/MOT_SPELL_LOOP_00.mtn");
        _motionWaitLoop = Resources.Load<TextAsset>("Nagisa/mtn/MOT_WAIT_LOOP_00.mtn");

        _physicsFile = Resources.Load<TextAsset>("Nagisa/physics");

        // The four textures are kept in separate fields numbered 00 to 03 and exposed in the same
        // order by Texture00 to Texture03.
        _texture00 = Resources.Load<Texture2D>("Nagisa/Nagisa.2048/texture_00");
        _texture01 = Resources.Load<Texture2D>("Nagisa/Nagisa.2048/texture_01");
        _texture02 = Resources.Load<Texture2D>("Nagisa/Nagisa.2048/texture_02");
        _texture03 = Resources.Load<Texture2D>("Nagisa/Nagisa.2048/texture_03");


    }

    public TextAsset MocFile { get { return _mocFile; } }

    public TextAsset MotionAttack { get { return _motionAttack; } }
    public TextAsset MotionDamage00 { get { return _motionDamage00; } }
    public TextAsset MotionDamage01 { get { return _motionDamage01; } }
    public TextAsset MotionDeath { get { return _motionDeath; } }
    public TextAsset MotionDeathLoop { get { return _motionDeathLoop; } }
    public TextAsset MotionDressUp { get { return _motionDressUp; } }
    public TextAsset MotionGetPassive { get { return _motionGetPassive; } }
    public TextAsset MotionOnePoint { get { return _motionOnePoint; } }
    public TextAsset MotionProtect { get { return _motionProtect; } }
    public TextAsset MotionProtectEnd { get { return _motionProtectEnd; } }
    public TextAsset MotionSpell { get { return _motionSpell; } }
    public TextAsset MotionSpellLoop { get { return _motionSpellLoop; } }
    public TextAsset MotionWaitLoop { get { return _motionWaitLoop; } }

    public TextAsset Physics { get { return _physicsFile; } }

    /// <summary>
    /// These are typed as Texture2D, so Resources.Load only returns an asset of that type at the
    /// path; anything else gives null.
    /// </summary>
    public Texture2D Texture00 { get { return _texture00; } }
    public Texture2D Texture01 { get { return _texture01; } }
    public Texture2D Texture02 { get { return _texture02; } }
    public Texture2D Texture03 { get { return _texture03; } }
}
