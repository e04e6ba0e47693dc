/*
 * Persistent singleton front end for all game audio: it owns the SoundDatabase, forwards its
 * loading coroutines and offers one create method per sound. Sound effects become self-destroying
 * SoundSE objects, optionally tracked through SoundCustom wrappers that Update polls and drops
 * once dead. Each music track has its own slot. A play method does nothing while its slot is
 * filled, and a stop method starts a fade-out and clears the slot, leaving the fading object to
 * destroy itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : SingletonMonoBehaviour<SoundManager> 
{
    SoundDatabase _Database;
    List<SoundCustom> _listSounds;
    SoundBgm _bgmTitle;
    SoundBgm _bgmBattle;
    SoundBgm _bgmResult;
    SoundBgm _bgmSequence;

    void Awake()
    {
        initialize();

        _Database = new SoundDatabase();
        _listSounds = new List<SoundCustom>();

        // Keeps the manager across scene loads, so the database and the music slots survive scene
        // changes.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    ///サウンドデータベース取得
    /// </summary>
    public SoundDatabase Database
    {
        get { return _Database; }
    }

   
    public IEnumerator Load()
    {
        // Yielding the inner IEnumerator runs the database coroutine to completion before this one
        // ends; callers must start this through StartCoroutine.
        yield return _Database.Load();
    }

    public IEnumerator LoadBgm()
    {
        yield return _Database.LoadBgm();
    }

    void Start () {
      
	}

    void OnDestroy()
    {
        stopBgmBattle();

        stopBgmSequence();
        stopBgmTitle();
        stopBgmResult();
    }

    void Update()
    {
        // Every wrapper is updated before any removal, because the list must not change while
        // foreach walks it.
        foreach (var sound in _listSounds)
        {
            sound.Update();
        }

        int idx = 0;
        while (idx < _listSounds.Count)
        {
            var sound = _listSounds[idx];
            
            // idx is not advanced after RemoveAt, so the element that shifts into idx is checked
            // too. With [dead, dead, live], both dead entries go and the live one ends at index 0.
            if (sound.IsDead())
            {
                _listSounds.RemoveAt(idx);
                continue;
            }
            idx++;
        }
    }

    public void CreateScoreCount(float time)
    {
        // SoundScoreCount ignores the loop and volume arguments and uses its own fixed shot
        // settings.
        SoundScoreCount result = new SoundScoreCount();
        result.Initialize(Database.Coin, time, false, 1.0f);

        _listSounds.Add(result);
    }

    /// <summary>
    /// 単純再生をインスタンス化する
    /// </summary>
    public SoundSE CreateOnShot(AudioClip clip, float start, bool loop = false, float volume = 1.0f)
    {
        SoundOnShot result = new SoundOnShot();
        SoundSE ac = result.Initialize(clip, start, loop, volume);

        // SoundOnShot reports dead at once, so this entry leaves the list at the next Update. The
        // returned SoundSE lives on and destroys itself when playback ends.
        _listSounds.Add(result);

        return ac;
    }

    public SoundBgm createBgm(AudioClip clip, float start, float volume, bool loop)
    {
        return (SoundBgm)SoundBgm.Instantiate(clip, start, loop, volume);
    }

    public void playBgmTitle()
    {
        // The guard makes repeated calls harmless while the track plays or fades in.
        if (_bgmTitle != null)
        {
            return;
        }
        _bgmTitle = createBgm(Database.bgmTitle, 0.0f, 0.45f, true);
        // The music object is created at the scene root, not under the manager, so it is marked
        // separately to keep playing through scene loads.
        DontDestroyOnLoad(_bgmTitle.gameObject);
    }
    public void stopBgmTitle()
    {
        stopBgm(_bgmTitle);
        // Clearing the slot right after starting the fade lets a new playBgmTitle start a fresh
        // copy while the old one is still fading out.
        _bgmTitle = null;
    }
    public void playBgmBattle()
    {
        if (_bgmBattle != null)
        {
            return;
        }
        _bgmBattle = createBgm(Database.bgmBattle, 0.0f, 0.45f, true);
        // After the first pass, playback jumps back to 13.389 s each time it nears the clip end.
        _bgmBattle.IntroLoop(true, 13.389f);
        DontDestroyOnLoad(_bgmBattle.gameObject);
    }
    public void stopBgmBattle()
    {
        stopBgm(_bgmBattle);
        _bgmBattle = null;
    }
    public void playBgmResult()
    {
        if (_bgmResult != null)
        {
            return;
        }
        _bgmResult = createBgm(Database.bgmResult, 0.0f, 0.45f, true);
        _bgmResult.IntroLoop(true, 0.48f);
        // Starts at volume 0 and rises to 0.45 over about 1.5 s.
        _bgmResult.SetFadeIn();
        DontDestroyOnLoad(_bgmResult.gameObject);
    }
    public void stopBgmResult()
    {
        stopBgm(_bgmResult);
        _bgmResult = null;
    }
    public void playBgmSequence()
    {
        if (_bgmSequence != null)
        {
            return;
        }
        Debug.Log("playBgmSequence");
        _bgmSequence = createBgm(Database.bgmSequence, 0.0f, 0.45f, true);
        _bgmSequence.SetFadeIn();
        DontDestroyOnLoad(_bgmSequence.gameObject);
    }
    public void stopBgmSequence()
    {
        stopBgm(_bgmSequence);
        _bgmSequence = null;
    }
    public void stopBgm(SoundBgm bgm)
    {
        Debug.Log("stopBgmSequence");
        // Unity's bool conversion is false both for null and for an already destroyed object.
        if (bgm && bgm.IsPlaying())
        {
            bgm.SetFadeOut();
        }
    }
    public void stopAudio(SoundSE se)
    {
        if (se && se.IsPlaying())
        {
            // An immediate stop; SoundBasic.Update then destroys the object on its next frame.
            se.stopAudio();
        }
    }
    /// <summary>
    /// 決定
    /// </summary>
    public void createDecide()
    {
        SoundSE result = CreateOnShot(Database.Decide, 0.0f);
        // Unlike the other effects, this click survives a scene change, which the title buttons
        // request right after it.
        DontDestroyOnLoad(result.gameObject);
    }

    public void createCardDetail()
    {
        CreateOnShot(Database.CardDetail, 0.0f);
    }

    public void createDeckSlide()
    {
        CreateOnShot(Database.DeckSlide, 0.0f);
    }

    public void createCardDrag()
    {
        CreateOnShot(Database.CardDrag, 0.0f);
    }

    public void createCardInput()
    {
        CreateOnShot(Database.CardInput, 0.0f);
    }

    public void createCardReload()
    {
        CreateOnShot(Database.CardReload, 0.0f, false, 0.5f);
    }

    public void createChantFinish()
    {
        CreateOnShot(Database.ChantFinish, 0.0f);
    }


    public SoundSE createCutinText()
    {
        return CreateOnShot(Database.CutinText, 0.0f, false, 1.0f);
    }

    public SoundSE createCutinFlame()
    {
        return CreateOnShot(Database.CutinFlame, 0.0f, false, 1.0f);
    }
    public SoundSE createCutinWind()
    {
        return CreateOnShot(Database.CutinWind, 0.0f, false, 1.0f);
    }
    public SoundSE createCutinIce()
    {
        return CreateOnShot(Database.CutinIce, 0.0f, false, 1.0f);
    }
    public SoundSE createCutinHoly()
    {
        return CreateOnShot(Database.CutinHoly, 0.0f, false, 1.0f);
    }

    public SoundSE createPassivChant()
    {
        // A looped sound never ends on its own. Keep the returned SoundSE and pass it to
        // stopAudio, or it plays until its object is destroyed with the scene.
        return CreateOnShot(Database.PassivChant, 0.0f, true, 0.1f);
    }

    public SoundSE createActionChant()
    {
        return CreateOnShot(Database.ActionChant, 0.0f, true, 0.1f);
    }

    public void createHitSmall()
    {
        CreateOnShot(Database.Hit_Small, 0.0f);
    }

    public void createHitBig()
    {
        CreateOnShot(Database.Hit_Big, 0.0f);
    }

    public void createProtect()
    {
        CreateOnShot(Database.Protect, 0.03f);
    }

    public void createClock()
    {
        CreateOnShot(Database.Clock, 0.0f);
    }

    public void createSwipe()
    {
        CreateOnShot(Database.Swipe, 0.0f);
    }

    public void createFormChange()
    {
        CreateOnShot(Database.FormChange, 0.0f);
    }

    public void createChantCancel()
    {
        CreateOnShot(Database.ChantCancel, 0.03f);
    }

    public void createCutinDamage()
    {
        CreateOnShot(Database.CutinDamage, 0.0f);
    }

    public void createCutinStrong()
    {
        CreateOnShot(Database.CutinStrong, 0.0f);
    }

    public void createPhaseInOut()
    {
        CreateOnShot(Database.PhaseInOut, 0.0f);
    }
    public void createPhaseChange()
    {
        CreateOnShot(Database.PhaseChange, 0.0f);
    }

    public void createGameStart()
    {
        CreateOnShot(Database.zingleGameStart, 0.0f);
    }
    public void createGameEnd()
    {
        CreateOnShot(Database.zingleGameEnd, 0.0f);
    }

}
