/*
 * Loads battle-screen prefabs and life-counter digit sprites from Resources and serves them by
 * property or by digit index. load reads eleven prefabs, then loads every sprite under
 * BattleUITextures into _Sprites and fills the four digit tables by name through FindSprite.
 * FindSprite and all the Life getters depend on load having run first.
 */
using UnityEngine;

public class ResourceBattleUI
{
    private GameObject _prefabBackground;
    private GameObject _prefabFrontground;
    private GameObject _prefabTimerground;
    private GameObject _prefabDetilView;
    private GameObject _prefabLife;
    private GameObject _prefabTimerGauge;
    private GameObject _prefabTimerGaugeCircle;
    private GameObject _prefabEnemyPreview;
    private GameObject _prefabTutorialSwipeEnemy;
    private GameObject _prefabGameStart;
    private GameObject _prefabPhaseChange;
    /// <summary>
    /// Every sprite under the BattleUITextures folder, searched by FindSprite; null until load
    /// runs.
    /// </summary>
    private Sprite[] _Sprites;
    private Sprite[] _1000 = new Sprite[2];
    private Sprite[] _100 = new Sprite[_Count];
    private Sprite[] _10 = new Sprite[_Count];
    private Sprite[] _1 = new Sprite[_Count];
    /// <summary>
    /// Sizes the _100, _10 and _1 tables at 10 entries each, while _1000 holds 2. Field
    /// initializers can use it even though it is declared after them, because a const is resolved
    /// at compile time.
    /// </summary>
    const int _Count = 10;

    public ResourceBattleUI()
    {
    }

    public void load()
    {
        _prefabBackground = Resources.Load<GameObject>("Background/Prefab/Background");
        _prefabFrontground = Resources.Load<GameObject>("Frontground/Prefab/Frontground");
        _prefabTimerground = Resources.Load<GameObject>("Timerground/Prefab/Timerground");
        _prefabDetilView = Resources.Load<GameObject>("DetailView/Prefab/DetailView");
        _prefabLife = Resources.Load<GameObject>("Frontground/Prefab/Life");
        _prefabTimerGauge = Resources.Load<GameObject>("Timerground/Prefab/TimerGauge");
        _prefabTimerGaugeCircle = Resources.Load<GameObject>("Timerground/Prefab/TimerGaugeCircle");
        _prefabEnemyPreview = Resources.Load<GameObject>("Frontground/Prefab/EnemyPreview");
        _prefabTutorialSwipeEnemy = Resources.Load<GameObject>("Tutorial/Prefab/TutorialSwipeEnemy");

        _prefabGameStart = Resources.Load<GameObject>("Prefabs/GameStart");
        _prefabPhaseChange = Resources.Load<GameObject>("Prefabs/PhaseChange");

        _Sprites = Resources.LoadAll<Sprite>("BattleUITextures");

        // Names are built as prefix plus index, so _1000 holds Life1000_0 and Life1000_1, and
        // _1[7] holds Life1_7. A name with no matching sprite leaves a null slot rather than
        // failing.
        for (int i = 0; i < _1000.Length; ++i)
        {
            _1000[i] = this.FindSprite("Life1000_" + i);
        }

        for (int i = 0; i < _100.Length; ++i)
        {
            _100[i] = this.FindSprite("Life100_" + i);
        }

        for (int i = 0; i < _10.Length; ++i)
        {
            _10[i] = this.FindSprite("Life10_" + i);
        }

        for (int i = 0; i < _1.Length; ++i)
        {
            _1[i] = this.FindSprite("Life1_" + i);
        }
    }

    public GameObject prefabBackground { get { return _prefabBackground; } }
    public GameObject prefabFrontground { get { return _prefabFrontground; } }
    public GameObject prefabTimerground { get { return _prefabTimerground; } }
    public GameObject prefabDetailView { get { return _prefabDetilView; } }
    public GameObject prefabLife { get { return _prefabLife; } }
    public GameObject prefabTimerGauge { get { return _prefabTimerGauge; } }
    public GameObject prefabTimerGaugeCircle { get { return _prefabTimerGaugeCircle; } }
    public GameObject prefabEnemyPreview { get { return _prefabEnemyPreview; } }
    public GameObject prefabTutorialSwipeEnemy { get { return _prefabTutorialSwipeEnemy; } }
    public GameObject prefabGameStart { get { return _prefabGameStart; } }
    public GameObject prefabPhaseChange { get { return _prefabPhaseChange; } }

    /// <summary>
    /// Returns the cached sprite with no range check, so no must be 0 or 1 here and 0 to 9 for the
    /// other Life getters, or the array access throws IndexOutOfRangeException.
    /// </summary>
    public Sprite Life1000(int no)
    {
        return _1000[no];
    }

    public Sprite Life100(int no)
    {
        return _100[no];
    }

    public Sprite Life10(int no)
    {
        return _10[no];
    }

    public Sprite Life1(int no)
    {
        return _1[no];
    }

    /// <summary>
    /// Linear, ordinal, case-sensitive match on sprite name that returns the first hit, or null
    /// when nothing matches. It throws if called before load has set _Sprites.
    /// </summary>
    public Sprite FindSprite(string name)
    {
        foreach (var s in _Sprites)
        {
            if (s.name == name)
            {
                return s;
            }
        }
        return null;
    }
}
