/*
 * Keeps one girl's active card effects in an ordered list, oldest first, capped at six. Update
 * runs a per-frame pass: it resets the send system, executes every triggered effect, gives each
 * still-triggered effect OnUpdate, removes effects flagged dead and then asks the send system to
 * fix its values. pushEffect adds effects, replacing an earlier attack action card with the same
 * id and evicting the oldest past the cap; each removal path resets the effect and reports it
 * through removeCardEffect. The find methods return the first matching effect or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardEffectSystem
{
    /// <summary>
    /// Insertion order matters: index 0 is the oldest effect and the first one evicted.
    /// </summary>
    private List<CustomCardEffect> m_listEffects;

    public CardEffectSystem()
    {
        m_listEffects = new List<CustomCardEffect>();
        m_listEffects.Clear();
    }

    public void Update(GirlObject girlObject)
    {
        girlObject.getSendSystem().resetParameter();

        // All OnExecute calls finish before any OnUpdate, so each update sees the changes every
        // executed effect made this frame.
        foreach (CustomCardEffect it in m_listEffects)
        {
            if (it.isTrigger(girlObject))
            {
                it.OnExecute(girlObject);
            }
        }

        foreach (CustomCardEffect it in m_listEffects)
        {
            // isTrigger is asked again, so an effect whose trigger changed during the execute pass
            // may be skipped here.
            if (it.isTrigger(girlObject))
            {
                it.OnUpdate(girlObject);
            }
        }

        // The index advances only when nothing is removed, because RemoveAt shifts the next effect
        // into slot i.
        for (int i = 0; i < m_listEffects.Count; )
        {
            if (m_listEffects[i].isDead())
            {
                m_listEffects[i].reset();
                girlObject.removeCardEffect(m_listEffects[i], girlObject.getPlayerIndex());
                m_listEffects.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }
        // requestFix comes last, after the reset at the start and all effect changes in between.
        girlObject.getSendSystem().requestFix();
    }

    public void clearAllCardEffect(GirlObject girlObject)
    {
        // Drains from the front, so effects are reset and reported oldest first; an empty list
        // does nothing.
        while (m_listEffects.Count > 0)
        {
            CustomCardEffect it = m_listEffects[0];
            m_listEffects.RemoveAt(0);
            it.reset();

            girlObject.removeCardEffect(it, girlObject.getPlayerIndex());
        }
    }

    public bool pushEffect(CustomCardEffect effect, GirlObject girlObject)
    {
        bool exec = true;
        // A null effect adds nothing and the method still returns true.
        if (effect != null)
        {
            //アクションの場合、同一のものが消えるように修正
            //スタックで場に出ている瞬間に、同一のアクションカードが残っている状態を回避するため
            if (effect.getCardParam().getCategoryType() == CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION)
            {
                // Only the first entry with the same card id is replaced; the break right after
                // RemoveAt ends the scan, so any later entry with that id stays.
                for (int i = 0; i < m_listEffects.Count; ++i)
                {
                    CustomCardEffect it = m_listEffects[i];
                    if (it.getCardParam().getId() == effect.getCardParam().getId())
                    {
                        it.reset();
                        girlObject.removeCardEffect(it, girlObject.getPlayerIndex());
                        m_listEffects.RemoveAt(i);//多分イテレータが消えているのでbreak
                        break;
                    }
                }
            }

            if (exec)
            {
                m_listEffects.Add(effect);
                // Cap of six: pushing a seventh effect makes the count 7, so index 0, the oldest,
                // is reset, reported and removed, leaving six.
                if (6 < m_listEffects.Count)
                {
                    m_listEffects[0].reset();
                    girlObject.removeCardEffect(m_listEffects[0], girlObject.getPlayerIndex());
                    m_listEffects.RemoveAt(0);
                }
            }
        }
        return (exec);
    }

    public CustomCardEffect findCardEffect(int nCardId)
    {
        // Linear scan by card id; returns the oldest match or null.
        foreach (CustomCardEffect it in m_listEffects)
        {
            if (it.getCardParam().getId() == nCardId)
            {
                return (it);
            }
        }
        return (null);
    }

    public List<CustomCardEffect> getListEffect()
    {
        // Returns the live list, not a copy, so callers that change it change this system.
        return (m_listEffects);
    }

    public CardEffectTech findTech()
    {
        CardEffectTech result = null;
        // Each find method stops at the first entry the as cast accepts, which includes subclasses
        // of the wanted type, and returns null when none is present.
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectTech;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectRisk findRisk()
    {
        CardEffectRisk result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectRisk;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectHard findHard()
    {
        CardEffectHard result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectHard;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectSun findSun()
    {
        CardEffectSun result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectSun;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectPower findPower()
    {
        CardEffectPower result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectPower;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectMulti findMulti()
    {
        CardEffectMulti result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectMulti;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectRegist findRegist()
    {
        CardEffectRegist result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectRegist;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectGlass findGlass()
    {
        CardEffectGlass result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectGlass;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectMystery findMystery()
    {
        CardEffectMystery result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectMystery;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectSand findSend()
    {
        CardEffectSand result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectSand;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectFat findFat()
    {
        CardEffectFat result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            result = it as CardEffectFat;
            if (result != null)
            {
                break;
            }
        }
        return (result);
    }

    public CardEffectGeneral findDamageDead(CardEffectGeneral.eColorType color)
    {
        CardEffectGeneral result = null;
        foreach (CustomCardEffect it in m_listEffects)
        {
            CardEffectGeneral itG = it as CardEffectGeneral;
            if (itG != null)
            {
                // The dead type must be kDEAD_DAMAGE and the damage color must equal the requested
                // color; other general effects are passed over.
                if (itG.getDeadType() == CardEffectGeneral.eDeadType.kDEAD_DAMAGE && itG.getDamageColor() == color)
                {
                    result = itG;
                    break;
                }
            }
        }
        return (result);
    }
}
