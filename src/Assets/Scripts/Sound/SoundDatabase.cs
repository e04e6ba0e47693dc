/*
 * Holds every AudioClip the game plays, loaded from Resources by two coroutines that fetch one
 * clip per frame. Load covers the sound effects and jingles, and LoadBgm covers the music. Each
 * step bumps Progress, so a caller can compare it with Count, which equals the 28 plus 4 clips the
 * two coroutines load. Every property just returns its field, so it is null before its coroutine
 * has reached it and after Unload.
 */
using UnityEngine;
using System.Collections;

public class SoundDatabase
{

    /// <summary>
    /// Sound-effect clips, filled by Load in declaration order and read through the matching
    /// properties.
    /// </summary>
    AudioClip _Coin;
    AudioClip _Decide;
    AudioClip _CardDetail;
    AudioClip _DeckSlide;
    AudioClip _CardDrag;
    AudioClip _CardInput;
    AudioClip _CardReload;
    AudioClip _PassivChant;
    AudioClip _ActionChant;
    AudioClip _ChantFinish;
    AudioClip _ChantCancel;
    AudioClip _CutinText;
    AudioClip _CutinFlame;
    AudioClip _CutinWind;
    AudioClip _CutinIce;
    AudioClip _CutinHoly;
    AudioClip _Hit_Small;
    AudioClip _Hit_Big;
    AudioClip _Protect;
    AudioClip _Clock;
    AudioClip _Swipe;
    AudioClip _FormChange;
    AudioClip _CutinDamage;
    AudioClip _CutinStrong;
    AudioClip _PhaseInOut;
    AudioClip _PhaseChange;
    // BGM一覧
    AudioClip _bgmTitle;
    /// <summary>
    /// Music clips, filled only by LoadBgm, never by Load.
    /// </summary>
    AudioClip _bgmBattle;
    AudioClip _bgmResult;
    AudioClip _bgmSequence;

    // ジングル一覧
    AudioClip _zingleGameStart;
    /// <summary>
    /// Both jingles are loaded by Load, after the 26 sound effects.
    /// </summary>
    AudioClip _zingleGameEnd;

    /// <summary>
    /// Counts the clips loaded by both coroutines together: it reaches 28 after Load alone and 32
    /// after LoadBgm as well. Unload leaves it unchanged.
    /// </summary>
    public int Progress;
    /// <summary>
    /// Total number of steps in Load plus LoadBgm. A loading display can divide Progress by Count
    /// as floats; for example, 14 / 32 after the first 14 clips.
    /// </summary>
    public int Count = 32;
    /// <summary>
    /// Drops every clip reference so the properties return null again. It releases only these
    /// references and calls no Resources unload method.
    /// </summary>
    public void Unload()
    {
       
        _Coin = null;
        _Decide = null;
        _CardDetail = null;
        _DeckSlide = null;
        _CardDrag = null;
        _CardInput = null;
        _CardReload = null;
        _PassivChant = null;
        _ActionChant = null;
        _ChantFinish = null;
        _ChantCancel = null;
        _CutinText = null;
        _CutinFlame = null;
        _CutinWind = null;
        _CutinIce = null;
        _CutinHoly = null;
        _Hit_Small = null;
        _Hit_Big = null;
        _Protect = null;
        _Clock = null;
        _Swipe = null;
        _FormChange = null;
        _CutinDamage = null;
        _CutinStrong = null;
        _PhaseInOut = null;
        _PhaseChange = null;
        _bgmTitle = null;
        _bgmBattle = null;
        _bgmResult = null;
        _bgmSequence = null;
        _zingleGameStart = null;
        _zingleGameEnd = null;
    }
    /// <summary>
    /// Coroutine meant to be driven by StartCoroutine or a nested yield, as SoundManager.Load does.
    /// Each yield return null waits one frame, so the 28 loads spread over 28 frames instead of
    /// stalling a single one.
    /// </summary>
    public IEnumerator Load()
    {
        // Resources.Load returns null for a missing path, but Progress still advances, so a bad
        // path shows up only as a silent null clip later.
        _Coin = Resources.Load<AudioClip>("Clip/coin");
        Progress++;
        yield return null;

        // Progress is incremented before each yield, so while the coroutine is suspended it
        // already counts the clip just loaded.
        _Decide = Resources.Load<AudioClip>("Clip/push12");
        Progress++;
        yield return null;
        _CardDetail = Resources.Load<AudioClip>("Clip/cursor11");
        Progress++;
        yield return null;
        _DeckSlide = Resources.Load<AudioClip>("Clip/sha00");
        Progress++;
        yield return null;
        _CardDrag = Resources.Load<AudioClip>("Clip/cursor36");
        Progress++;
        yield return null;
        _CardInput = Resources.Load<AudioClip>("Clip/cursor12");
        Progress++;
        yield return null;
        _CardReload = Resources.Load<AudioClip>("Clip/mecha22_s");
        Progress++;
        yield return null;
        _PassivChant = Resources.Load<AudioClip>("Clip/aura1");
        Progress++;
        yield return null;
        _ActionChant = Resources.Load<AudioClip>("Clip/aura2");
        Progress++;
        yield return null;
        _ChantFinish = Resources.Load<AudioClip>("Clip/power03");
        Progress++;
        yield return null;
        _ChantCancel = Resources.Load<AudioClip>("Clip/pyoro08");
        Progress++;
        yield return null;
        _CutinText = Resources.Load<AudioClip>("Clip/warp01");
        Progress++;
        yield return null;
        _CutinFlame = Resources.Load<AudioClip>("Clip/magic-flame2");
        Progress++;
        yield return null;
        _CutinWind = Resources.Load<AudioClip>("Clip/magic-wind2");
        Progress++;
        yield return null;
        _CutinIce = Resources.Load<AudioClip>("Clip/magic-ice2");
        Progress++;
        yield return null;
        _CutinHoly = Resources.Load<AudioClip>("Clip/magic-attack-holy1");
        Progress++;
        yield return null;
        _Hit_Small = Resources.Load<AudioClip>("Clip/hit_s06");
        Progress++;
        yield return null;
        _Hit_Big = Resources.Load<AudioClip>("Clip/hit_s07_a");
        Progress++;
        yield return null;
        _Protect = Resources.Load<AudioClip>("Clip/freeze04");
        Progress++;
        yield return null;
        _Clock = Resources.Load<AudioClip>("Clip/clock00");
        Progress++;
        yield return null;
        _Swipe = Resources.Load<AudioClip>("Clip/fm015_a");
        Progress++;
        yield return null;
        _FormChange = Resources.Load<AudioClip>("Clip/shine1");
        Progress++;
        yield return null;
        _CutinDamage = Resources.Load<AudioClip>("Clip/push17");
        Progress++;
        yield return null;
        _CutinStrong = Resources.Load<AudioClip>("Clip/push03");
        Progress++;
        yield return null;
        _PhaseInOut = Resources.Load<AudioClip>("Clip/mecha32");
        Progress++;
        yield return null;
        _PhaseChange = Resources.Load<AudioClip>("Clip/cursor02");
        Progress++;
        yield return null;

        _zingleGameStart = Resources.Load<AudioClip>("Clip/game_start");
        Progress++;
        yield return null;
        _zingleGameEnd = Resources.Load<AudioClip>("Clip/game_end");
        Progress++;
        yield return null;
    }

    /// <summary>
    /// Same one-clip-per-frame pattern for the four music tracks. Run it before any playBgm call;
    /// otherwise the BGM object gets a null clip, plays nothing and is destroyed on its first
    /// Update.
    /// </summary>
    public IEnumerator LoadBgm()
    {
        _bgmTitle = Resources.Load<AudioClip>("Bgm/Title");
        Progress++;
        yield return null;
        _bgmBattle = Resources.Load<AudioClip>("Bgm/Battle");
        Progress++;
        yield return null;

        _bgmResult = Resources.Load<AudioClip>("Bgm/Result");
        Progress++;
        yield return null;

        _bgmSequence = Resources.Load<AudioClip>("Bgm/Sequence");
        Progress++;
        yield return null;
    }

    /// <summary>
    /// Read-only accessors; SoundManager passes their results straight to CreateOnShot or createBgm
    /// without a null check.
    /// </summary>
    public AudioClip Coin
    {
        get { return _Coin; }
    }
    public AudioClip Decide
    {
        get { return _Decide; }
    }
    public AudioClip CardDetail
    {
        get { return _CardDetail; }
    }
    public AudioClip DeckSlide
    {
        get { return _DeckSlide; }
    }
    public AudioClip CardDrag
    {
        get { return _CardDrag; }
    }
    public AudioClip CardInput
    {
        get { return _CardInput; }
    }
    public AudioClip CardReload
    {
        get { return _CardReload; }
    }
    public AudioClip PassivChant
    {
        get { return _PassivChant; }
    }
    public AudioClip ActionChant
    {
        get { return _ActionChant; }
    }
    public AudioClip ChantFinish
    {
        get { return _ChantFinish; }
    }
    public AudioClip ChantCancel
    {
        get { return _ChantCancel; }
    }
    public AudioClip CutinText
    {
        get { return _CutinText; }
    }
    public AudioClip CutinFlame
    {
        get { return _CutinFlame; }
    }
    public AudioClip CutinWind
    {
        get { return _CutinWind; }
    }
    public AudioClip CutinIce
    {
        get { return _CutinIce; }
    }
    public AudioClip CutinHoly
    {
        get { return _CutinHoly; }
    }

    public AudioClip Hit_Small
    {
        get { return _Hit_Small; }
    }

    public AudioClip Hit_Big
    {
        get { return _Hit_Big; }
    }

    public AudioClip Protect
    {
        get { return _Protect; }
    }

    public AudioClip Clock
    {
        get { return _Clock; }
    }

    public AudioClip Swipe
    {
        get { return _Swipe; }
    }

    public AudioClip FormChange
    {
        get { return _FormChange; }
    }

    public AudioClip CutinDamage
    {
        get { return _CutinDamage; }
    }

    public AudioClip CutinStrong
    {
        get { return _CutinStrong; }
    }

    public AudioClip PhaseInOut
    {
        get { return _PhaseInOut; }
    }
    public AudioClip PhaseChange
    {
        get { return _PhaseChange; }
    }


    public AudioClip zingleGameStart
    {
        get { return _zingleGameStart; }
    }
    public AudioClip zingleGameEnd
    {
        get { return _zingleGameEnd; }
    }

    // BGM用
    public AudioClip bgmTitle
    {
        get { return _bgmTitle; }
    }

    /// <summary>
    /// Music accessors, null until LoadBgm has run.
    /// </summary>
    public AudioClip bgmBattle
    {
        get { return _bgmBattle; }
    }

    public AudioClip bgmResult
    {
        get { return _bgmResult; }
    }

    public AudioClip bgmSequence
    {
        get { return _bgmSequence; }
    }
}
