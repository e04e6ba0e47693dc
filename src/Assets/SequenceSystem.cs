/*
 * Holds the current battle type statically for all callers; it starts as normal battle and changes
 * only by assignment.
 */
using UnityEngine;

public class SequenceSystem
{
    public enum eSeqBattleType {
        kSEQ_NORMAL_BATTLE,
        kSEQ_ROOM_BATTLE,
    };
    private static eSeqBattleType   m_eSeqBattleType = eSeqBattleType.kSEQ_NORMAL_BATTLE;
    public static eSeqBattleType    SeqBattleType { get { return m_eSeqBattleType; } set { m_eSeqBattleType = value; } }
}
