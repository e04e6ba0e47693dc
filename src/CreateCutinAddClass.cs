/*
 * Extra values passed to createCutin; fields an effect leaves unset stay 0.
 */
using UnityEngine;

public class CreateCutinAddClass
{
    public float m_fFixRate;

    //回復カットイン
    public float m_fRecoverR;
    public float m_fRecoverG;
    public float m_fRecoverB;
    public float m_fRecoverRate;
}
