/*
 * Holds a girl's color, four appeal point values, model type and two accessory indices, and writes
 * or reads them on a Photon stream. The visible color is the main color plus the pet sub color,
 * rebuilt on each read of GetMainColor. send writes ten values, and recv must read the same ten in
 * the same order and with the same types.
 */
using UnityEngine;


public class GirlData 
{


    ColorRGB m_MainColor;       //カード効果で変動する色

    ColorRGB _MainSubColor;     //ペットの色　


    int    m_nTunderePoint;     //ツンデレアピール
    int    m_nOzyousamaPoint;   //お嬢様
    int    m_nYanderePoint;     //ヤンデレアピール
    int    m_nMukuPoint;        //無口アピール
    ModelData.eModelType    _modelType;
    int    m_nAcce0;
    int    m_nAcce1;

    public GirlData()
    {
        m_MainColor = new ColorRGB();
        _MainSubColor = new ColorRGB();
    }

    /// <summary>
    /// Each read builds a new ColorRGB from the channel sums and then clamps it; for example, main
    /// R 0.7 plus sub R 0.5 sums to 1.2 before ColorRGB.clamp is applied.
    /// </summary>
    public ColorRGB GetMainColor
    {
        get
        {
            ColorRGB result = new ColorRGB();
            result.setR(m_MainColor.getR() + _MainSubColor.getR());
            result.setG(m_MainColor.getG() + _MainSubColor.getG());
            result.setB(m_MainColor.getB() + _MainSubColor.getB());
            result.clamp();
            return result;
        }
    }

    /// <summary>
    /// Replaces only the main color; the sub color is not affected.
    /// </summary>
    public void SetMainColor(ColorRGB c)
    {
        m_MainColor = c;
    }

    public ColorRGB MainSubColor
    {
        get
        {
            return _MainSubColor;
        }
    }
    public int TunderePoint
    {
        get { return m_nTunderePoint;}
        set { m_nTunderePoint = value;}
    }
    public int OzyousamaPoint
    {
        get { return m_nOzyousamaPoint;}
        set { m_nOzyousamaPoint = value;}
    
    }
    public int YanderePoint
    {
        get { return m_nYanderePoint;}
        set { m_nYanderePoint = value;}
    }
    public int MukuPoint
    {
        get { return m_nMukuPoint;}
        set { m_nMukuPoint = value;}
    }


    public ModelData.eModelType ModelType
    {
        get { return _modelType;}
        set { _modelType = value;}
    }
    public int Acce0
    {
        get { return m_nAcce0;}
        set { m_nAcce0 = value;}
    }
    public int Acce1
    {
        get { return m_nAcce1;}
        set { m_nAcce1 = value;}
    }




    //送信
    public void send( PhotonStream stream, PhotonMessageInfo info )
    {
        // The combined color is sent, not m_MainColor alone.
        stream.SendNext(GetMainColor.getR());
        stream.SendNext(GetMainColor.getG());
        stream.SendNext(GetMainColor.getB());
        stream.SendNext(TunderePoint);
        stream.SendNext(OzyousamaPoint);
        stream.SendNext(YanderePoint);
        stream.SendNext(MukuPoint);
        stream.SendNext((int)_modelType);
        stream.SendNext(Acce0);
        stream.SendNext(Acce1);
    }
    //受信
    public void recv( PhotonStream stream, PhotonMessageInfo info )
    {
        //受け取る順序は送る順序と同じにしなければならない
        ColorRGB c= new ColorRGB();
        c.setR((float)stream.ReceiveNext());
        c.setG((float)stream.ReceiveNext());
        c.setB((float)stream.ReceiveNext());
        // The received combined color becomes m_MainColor; _MainSubColor is left as it was.
        SetMainColor(c);
        TunderePoint    =   (int)stream.ReceiveNext();
        OzyousamaPoint  = (int)stream.ReceiveNext();
        YanderePoint    = (int)stream.ReceiveNext();
        MukuPoint       = (int)stream.ReceiveNext();
        // The model type is sent as an int and cast back to the enum here.
        _modelType =(ModelData.eModelType) ((int)stream.ReceiveNext());
        Acce0           = (int)stream.ReceiveNext();
        Acce1           = (int)stream.ReceiveNext();

    }

};
