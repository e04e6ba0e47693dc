/*
 * Holds damage and action flags and an attacker index; reset sets the flags to false and the index
 * to 0.
 */
using UnityEngine;

public class GirlEvent 
{
    public bool m_bDamaged;
    public bool m_bActioned;
    public int m_nAttackPlayerIndex;

    public GirlEvent(){}

    public void reset()
    {
        m_bDamaged = false;
        m_bActioned = false;
        m_nAttackPlayerIndex = 0;
    }
};
