/*
 * A paged instruction viewer. Start plays the sequence music, builds the page source and the UI
 * bridge, wires the back, previous and next buttons, clears the first-play flag in save data and
 * shows page 0. SetPage clamps the index, switches the previous and next buttons on or off, and
 * fills in the slide, text, title and counter. Back returns to DevelopTest in debug mode and to
 * Title otherwise.
 */
using UnityEngine;
using FennefenChallenge2019.Systems;
using FennefenChallenge2019.Systems.UI;
using FennefenChallenge2019.Utility.Sound;
public class seqInstruction : cSequence
{
    private ManualBridge _manualBridge;
    private ManualScript _manualScript;
    /// <summary>
    /// Zero when Start runs, so the first page is shown.
    /// </summary>
    private int _currentPage;
    // Use this for initialization
    void Start()
    {
        m_strSeqName = "Instruction";

        SoundManager.Instance.playBgmSequence();
        _manualScript = new ManualScript();
        _manualBridge = ManualBridge.Instantiate();
        _manualBridge.SetBackButton(BtnBack);
        _manualBridge.SetPrevButton(BtnPrev);
        _manualBridge.SetNextButton(BtnNext);
        _manualBridge.EnableBack();
        SaveDataSystem.unsetFirstPlay();
        SetPage(_currentPage);
    }

    public void SetPage(int page)
    {
        _currentPage = page;
        // An index below 0 is clamped to 0 and the previous button is hidden.
        if (_currentPage <= 0)
        {
            _currentPage = 0;
            _manualBridge.SetPrevActive(false);
        }
        else
        {
            _manualBridge.SetPrevActive(true);
        }
        var max = _manualScript.GetMax();
        // With max 5, an index of 4 gives 4+1 >= 5, so it stays at 4 and next is hidden; an index
        // of 6 is clamped to 4.
        if ((_currentPage + 1) >= max)
        {
            _currentPage = max - 1;
            _manualBridge.SetNextActive(false);
            _manualBridge.EnableBack();
        }
        else
        {
            _manualBridge.SetNextActive(true);
        }
        var manual = _manualScript.GetPage(page);
        _manualBridge.SetSlide(manual.slide());
        _manualBridge.SetManual(manual.text);
        _manualBridge.SetTitle(manual.title);
        // The counter is 1-based: index 0 of 5 pages shows "1/5".
        _manualBridge.SetPage((_currentPage + 1) + "/" + max);
    }

    public void BtnBack()
    {
        SoundManager.Instance.createDecide();
        if (SystemSetting.Instance.bDebug)
        {
            SceneSystem.Instance.requestNextScene("DevelopTest");
        }
        else
        {
            SceneSystem.Instance.requestNextScene("Title");
        }
    }

    public void BtnPrev()
    {
        SoundManager.Instance.createDecide();
        // Previous and Next only shift the index and let SetPage clamp it, so presses past either
        // end stay on the first or last page.
        _currentPage -= 1;
        SetPage(_currentPage);
    }

    public void BtnNext()
    {
        SoundManager.Instance.createDecide();
        _currentPage += 1;
        SetPage(_currentPage);
    }

}
