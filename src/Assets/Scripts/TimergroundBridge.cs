/*
 * Drives a round clock display for a timed phase. Start builds 60 gauge ticks and 6 dividers under
 * the hand object, so SetTime and SetColor only reach them after Start has run. SetMaxTime sets
 * the span; each SetTime then shows the number as two digit sprites, turns the dot by the elapsed
 * share and hides gauges and dividers in proportion. Sprites and prefabs come from
 * ResourceManager, and only its two asset bundle load modes supply them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimergroundBridge : MonoBehaviour
{
    [SerializeField]
    private GameObject _LocateTimer;// 時計の針

    [SerializeField]
    private Image _PhaseTimer;// 時計の生地

    [SerializeField]
    private Image _PhaseTimerDot;// 時計の点
    
    [SerializeField]
    private Image _Unit10;// 時計の一桁目

    [SerializeField]
    private Image _Unit01;// 時計の二桁目

    [SerializeField]
    private Image _PhaseNo;// フェイズ数

    [SerializeField]
    private Text _PhaseNoText;// フェイズ数。

    // 時計のゲージ
    private List<GameObject> _Gauges = new List<GameObject>();

    // ゲージの区切り
    private List<GameObject> _Circles = new List<GameObject>();

    // 最大時間
    private int _MaxTime = 0;

    /// <summary>
    /// Last digit characters shown; they start at 0, which no digit character equals, so the first
    /// SetTime always sets both sprites.
    /// </summary>
    private int _preUnit10 = 0;
    private int _preUnit1 = 0;

    /// <summary>
    /// 時計を生成します
    /// </summary>
    /// <returns></returns>
    public static TimergroundBridge Instantiate()
    {
        // Stays null unless the load mode is one of the two asset bundle modes below.
        GameObject prefab = null;

        //リソースの読み込み
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
                prefab = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.prefabTimerground;
                break;
        }
        

        GameObject go = Instantiate(prefab);
        return go.GetComponent<TimergroundBridge>();
    }

    private void CreateGauge()
    {
        GameObject prefab = null;
        GameObject prefabCircle = null;

        //リソースの読み込み
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
                prefab = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.prefabTimerGauge;
                prefabCircle = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.prefabTimerGaugeCircle;
                break;
        }

        //60ゲージ
        for (int i = 0; i < 60; i++)
        {
            // ゲージを生成する
            GameObject go = Instantiate(prefab);
            go.transform.SetParent(_LocateTimer.transform);

            go.transform.localPosition = Vector3.zero;
            // Each tick is 6 degrees further on, so 60 ticks close the full circle.
            Quaternion quaternion = Quaternion.Euler(0f, 0f, -i * 6);
            go.transform.localRotation = quaternion;

            go.transform.localScale = Vector3.one;
            _Gauges.Add(go);
        }

        //60ゲージの間に区切りが6つ
        for (int i = 0; i < 6; i++)
        {
            // 区切りを入れる
            GameObject go = Instantiate(prefabCircle);
            go.transform.SetParent(_LocateTimer.transform);

            go.transform.localPosition = Vector3.zero;
            // Dividers sit every 60 degrees, one per 10 ticks.
            Quaternion quaternion = Quaternion.Euler(0, 0f, -i * 60);
            go.transform.localRotation = quaternion;

            go.transform.localScale = Vector3.one;
            _Circles.Add(go);
        }
    }

    private Sprite FindSprite(string name)
    {
        Sprite sprite = null;
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
                sprite = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.FindSprite(name);
                break;
        }

        return sprite;
    }

    private Sprite FindPhaseNo(string name)
    {
        Sprite sprite = null;

        //リソースの読み込み
        switch (ResourceManager.Instance.LoadMode)
        {
            case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
            case ResourceManager.eLoadMode.LoadLocalAssetBundle:
                sprite = ResourceManager.Instance.ResourceLoadGameData.ResourceBattleUI.FindSprite(name);
                break;
        }

        return sprite;
    }

    /// <summary>
    /// フェイズ数をセットする
    /// </summary>
    /// <param name="phase"></param>
    public void setPhaseNo(int phase)
    {
        // Phase 3 looks up the sprite named phase_number_03.
        _PhaseNo.sprite = FindPhaseNo("phase_number_0" + phase);
        _PhaseNoText.text = phase.ToString();
    }

    /// <summary>
    /// 最大時間をセットします
    /// </summary>
    public void SetMaxTime(int time)
    {
        _MaxTime = time;
    }

    /// <summary>
    /// ゲージの動きを更新します
    /// </summary>
    private void UpdateGauge(float rate)
    {
        //時間経過にしたがってゲージを非表示にする
        for (int i = 0; i < _Gauges.Count; i++)
        {
            // Ticks below Count*rate hide: at rate 0.5, 60*0.5 gives 30, so ticks 0 to 29 hide and
            // 30 to 59 show.
            int limit = (int)(_Gauges.Count * rate);

            if (i < limit)
            {
                _Gauges[i].SetActive(false);
            }
            else
            {
                _Gauges[i].SetActive(true);
            }
        }


        //時間経過にしたがって、区切りを表示する
        for (int i = 0; i < _Circles.Count; i++)
        {
            int limit = (int)(_Circles.Count * rate);

            // Uses <= where ticks use <, so at rate 0.5 the limit is 3 and dividers 0 to 3 hide;
            // even at rate 0 divider 0 is hidden.
            if (i <= limit)
            {
                _Circles[i].SetActive(false);
            }
            else
            {
                _Circles[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 現在時間をセットします
    /// </summary>
    /// <param name="time"></param>
    public void SetTime(int time)
    {
        // Pads to at least two digits, so 7 becomes "07" and the tens sprite shows 0.
        string timeStr = time.ToString("D2");

        //時間数字更新
        char c01 = timeStr[0];

        // The char is compared as its numeric code, and the sprite is looked up only when the
        // digit changes.
        if (_preUnit10 != c01)
        {
            this._Unit10.sprite = FindSprite("battle_phase_time_num_" + c01);
            _preUnit10 = c01;
        }

        char c02 = timeStr[1];

        if (_preUnit1 != c02)
        {
            this._Unit01.sprite = FindSprite("battle_phase_time_num_" + c02);
            _preUnit1 = c02;
        }

        //時間
        if (_MaxTime > 0)
        {
            // Skipped until SetMaxTime gets a positive value, which avoids dividing by zero; with
            // max 60 and time 15 the rate is 0.25 and the dot turns 90 degrees.
            var rate = time / (float)_MaxTime;
            _PhaseTimerDot.rectTransform.localRotation = Quaternion.AngleAxis(rate * 360, Vector3.forward);
            UpdateGauge(rate);
        }

        
    }

    private void SetColor(Image img, Color c)
    {
        // Writes only on a change, so repeated calls with one color leave the images untouched.
        if (img.color != c)
        {
            img.color = c;
        }
    }

    public void SetColor(Color c)
    {
        SetColor(_PhaseTimer, c);
        SetColor(_Unit10, c);
        SetColor(_Unit01, c);
        SetColor(_PhaseNo, c);

        // Gauges and dividers exist only after Start, so calling before then colors just the four
        // fixed images.
        foreach (GameObject g in _Gauges)
        {
            var img = g.GetComponent<Image>();
            SetColor(img, c);
        }

        foreach (GameObject g in _Circles)
        {
            var img = g.GetComponent<Image>();
            SetColor(img, c);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Builds the ticks under _LocateTimer; SetTime before this finds empty lists and updates
        // only digits and dot.
        CreateGauge();
    }
}
