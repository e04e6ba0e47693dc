/*
 * Builds the card table once on Awake from the parameter list returned by ResourceManager's XML
 * reader, then loads every card's image, and unloads them again in OnDestroy. Each source entry is
 * expanded into m_CardCount separate CardParam objects, and these get consecutive ids across the
 * whole list, so an id equals the card's index in listParam. Lookups scan the list linearly and
 * hand back Clone() of the matching entry rather than the stored entry itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardDatabase : SingletonMonoBehaviour<CardDatabase> 
{
    /// <summary>
    /// Awake assigns a new list here, so any contents set in the Inspector are replaced.
    /// </summary>
    [SerializeField]
    List<CardParam> listParam;

    void Awake()
    {
        //初期化
        initialize();

        listParam   = new List<CardParam>();
        listParam.Clear();

        CardParam param = null;

        // Each ResourceParameter describes one card design together with how many copies of it to
        // create.
        List<ResourceParameter> _list = ResourceManager.Instance.ResourceLoadParameterData.XmlReader.getListCardParam();

        // This id runs across all entries: for counts of 3 and 2, the first entry yields ids 0, 1,
        // 2 and the second yields 3, 4.
        int _count = 0;
        for(int i = 0 ; i < _list.Count ; ++i)
        {
            ResourceParameter dat = _list[i];

            for (int j = 0; j < dat.m_CardCount; ++j)
            {
                param = new CardParam();
                param.setId(_count);
                param.setPhase(dat.m_nPhase);
                param.setCardType(dat.m_eCardType);
                param.setActType(dat.m_eActType);
                param.setCategoryType(dat.m_eCategory);  
                param.setNameImage(dat.m_strImage);
                param.setStringDataJp(dat.stringDataJp);
                param.setStringDataEn(dat.stringDataEn);
                param.setStringDataKo(dat.stringDataKo);
                param.setStringDataCh(dat.stringDataCh);
                param.setEffectCostTime(dat.m_fCostTime);
                // The same m_fCostTime value feeds both the effect cost time and the use cost
                // time.
                param.setUseCostTime(dat.m_fCostTime);
                //エフェクトの色　
                param.getEffectColor().setR(dat.m_EffectColor.getR());
                param.getEffectColor().setG(dat.m_EffectColor.getG());
                param.getEffectColor().setB(dat.m_EffectColor.getB());
                //アタックUP　
                param.getAtkRateColor().setR(dat.m_AttackRate.getR());
                param.getAtkRateColor().setG(dat.m_AttackRate.getG());
                param.getAtkRateColor().setB(dat.m_AttackRate.getB());
                //パッシブUP　
                param.getPassivColor().setR(dat.m_PassivColor.getR());
                param.getPassivColor().setG(dat.m_PassivColor.getG());
                param.getPassivColor().setB(dat.m_PassivColor.getB());
                //ディフェンスUP　
                param.getDefenseColor().setR(dat.m_DefenseColor.getR());
                param.getDefenseColor().setG(dat.m_DefenseColor.getG());
                param.getDefenseColor().setB(dat.m_DefenseColor.getB());
                //リミットＵＰ　
                param.getLimitColor().setR(dat.m_LimitColor.getR());
                param.getLimitColor().setG(dat.m_LimitColor.getG());
                param.getLimitColor().setB(dat.m_LimitColor.getB());
                param.setTunderePoint(dat.m_nTtunderePoint);
                param.setOzyousamaPoint(dat.m_nOzyousamaPoint);
                param.setYanderePoint(dat.m_nYanderePoint);
                param.setMukuPoint(dat.m_nMukuPoint);
                param.LimitTunderePoint = dat.m_nLimitTunderePoint;
                param.LimitOzyousamaPoint = dat.m_nLimitOzyousamaPoint;
                param.LimitYanderePoint = dat.m_nLimitYanderePoint;
                param.LimitMukuPoint = dat.m_nLimitMukuPoint;

                //トリガータグ
                param.CategoryTag = dat.m_strCategoryTag;

                //継続ダメージ
                param.setSlipDamage(dat.m_fSlipDamage);

                // カード効果の追加
                param.setCardEffect(dat.m_CardEffect);

                //リストに追加する
                listParam.Add(param);

                //リソース数
                _count++;
            }
        }

        //読み込んでおこっか
        loadImage();
    }

    void OnDestroy()
    {
        //もう使わなくなったので
        unloadImage();
    }

	public int getCardCount()
    {
        return listParam.Count;
    }

    public CardParam getCard( int id )
    {
        // The scan returns null when no card has the id, for example any id at or beyond
        // getCardCount().
        for(int i = 0 ; i < listParam.Count ; ++i)
        {
            if(listParam[i].getId()==id)
            {
                return listParam[i].Clone();
            }
        }

        return null;
    }

    /// <summary>
    /// カード情報を日本語で検索する
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public CardParam findCardParamJp(string name)
    {
        // The match is an exact string compare on the Japanese card name. All copies made from one
        // entry carry the same name, so the copy with the lowest id wins, and null means no match.
        for (int i = 0; i < listParam.Count; ++i)
        {
            if (listParam[i].getStringDataJp().nameCard == name)
            {
                return listParam[i].Clone();
            }
        }

        return null;
    }

    public void loadImage()
    {
        // Every copy of a design gets its own loadImage call.
        for(int i = 0 ; i < listParam.Count ; ++i)
        {
            listParam[i].loadImage();
        }
    }

    public void unloadImage()
    {
        for(int i = 0 ; i < listParam.Count ; ++i)
        {
            listParam[i].unloadImage();
        }
    }
}
