/*
 * Moves a parameter between 0 and 1 each frame by Time.deltaTime times a speed. Play mode decides
 * whether it moves forward, wraps or moves backward. It reports the end of a forward or backward
 * run. Reset, which the constructor calls, sets it to 0 with speed 1 in normal mode.
 */
using UnityEngine;

public class GirlCurve {
    public enum ePlayMode
    {
        kPLAY_NORMAL,
        kPLAY_LOOP,
        kPLAY_REVERSE
    }


    //メンバ
    float           m_fParam;
    float           m_fSpeed;
    ePlayMode       m_ePlayMode;

    public GirlCurve()
    {
        Reset();
    }

    public float Speed
    {
        get { return m_fSpeed; }
        set { m_fSpeed = value; }
    }


    public ePlayMode PlayMode
    {
        get { return m_ePlayMode; }
        set { m_ePlayMode = value; }
    }

    //リセット
    public void Reset()
    {
        m_fParam = 0.0f;
        m_fSpeed = 1.0f;
        m_ePlayMode = ePlayMode.kPLAY_NORMAL;
    }

    //更新
    public void Update()
    {
        switch (m_ePlayMode)
        {
            case    ePlayMode.kPLAY_NORMAL:
                m_fParam += Time.deltaTime * m_fSpeed;
                break;
            case ePlayMode.kPLAY_LOOP:
                m_fParam += Time.deltaTime * m_fSpeed;
                // Wraps only once the value passes 1; at speed 1, 0.95 plus a 0.1 s frame gives
                // 1.05 and then 0.05, while a value that lands exactly on 1 stays there.
                if (m_fParam > 1.0f)
                {
                    m_fParam = m_fParam-1.0f;
                }
                break;
            case ePlayMode.kPLAY_REVERSE:
                m_fParam -= Time.deltaTime * m_fSpeed;
                break;
        }
        // Keeps the parameter within 0 to 1 in every mode, so normal mode at speed 2 reaches 1
        // after half a second of frames and stays there.
        m_fParam = clamp(m_fParam);
    }

    float clamp(float value)
    {
        float ret = value;

        if (ret >= 1.0f)
        {
            ret = 1.0f;
        }
        if (ret <= 0.0f)
        {
            ret = 0.0f;
        }

        return ret;

    }

    //パラメータ取得
    public float getParam()
    {
        return m_fParam;
    }

    //終了したかどうか
    public bool isEnd()
    {
        switch (m_ePlayMode)
        {
            case ePlayMode.kPLAY_NORMAL:
                return  (m_fParam >= 1.0f);
            case ePlayMode.kPLAY_LOOP:
                // A looping curve never reports an end.
                return false;
            case ePlayMode.kPLAY_REVERSE:
                return (m_fParam <= 0.0f);
        }
        return false;
    }
}
