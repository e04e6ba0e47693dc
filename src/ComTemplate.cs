/*
 * Picks one of ten colour templates uniformly at random when constructed and fixes the R, G, B and
 * W rates that go with it. getRate then maps a ComAI pattern to one of those rates. For example, a
 * RedGreen template gives Red 70, Green 30, Blue 0 and White 5.
 */
using UnityEngine;

public class ComTemplate
{
        /// <summary>
        /// 傾向
        /// </summary>
    public enum eTemplatePattern
    {
        /// <summary>
        /// The mono templates give one colour 100 and White 5.
        /// </summary>
        MonoRed     = 0,
        MonoGreen   = 1,
        MonoBlue    = 2,

        /// <summary>
        /// In two-colour names, the first colour gets 70 and the second 30, with White 5.
        /// </summary>
        RedGreen    = 3,
        RedBlue     = 4,
        GreenRed    = 5,
        GreenBlue   = 6,
        BlueRed     = 7,
        BlueGreen   = 8,

        /// <summary>
        /// White gives 30 to each colour and 10 to White.
        /// </summary>
        White       = 9,

        /// <summary>
        /// Max is the template count and serves as the exclusive upper bound of the random pick.
        /// </summary>
        Max         = 10,
    }

    // テンプレートパターン
    eTemplatePattern _template; 


    // 各種率
    int _rateR = 0;
    int _rateG = 0;
    int _rateB = 0; 
    int _rateW = 0; 

    public ComTemplate()
    {
        // テンプレートパターンの決定
        _template   = (eTemplatePattern)UnityEngine.Random.Range(0, (int)eTemplatePattern.Max);


        switch(_template)
        {
            // 単色
            case eTemplatePattern.MonoRed:
                _rateR = 100;
                _rateW = 5;
            break;
            case eTemplatePattern.MonoGreen:
                _rateG = 100;
                _rateW = 5;
            break;
            case eTemplatePattern.MonoBlue:
                _rateB = 100;
                _rateW = 5;
            break;

            // グラデーション
            case eTemplatePattern.RedGreen:
                _rateR = 70;
                _rateG = 30;
                _rateW = 5;
            break;
            case eTemplatePattern.RedBlue:
                _rateR = 70;
                _rateB = 30;
                _rateW = 5;
            break;
            case eTemplatePattern.GreenRed:
                _rateG = 70;
                _rateR = 30;
                _rateW = 5;
            break;
            case eTemplatePattern.GreenBlue:
                _rateG = 70;
                _rateB = 30;
                _rateW = 5;
            break;
            case eTemplatePattern.BlueRed:
                _rateB = 70;
                _rateR = 30;
                _rateW = 5;
            break;
            case eTemplatePattern.BlueGreen:
                _rateB = 70;
                _rateG = 30;
                _rateW = 5;
            break;

            // 白
            case eTemplatePattern.White:
                _rateR = 30;
                _rateB = 30;
                _rateG = 30;
                _rateW = 10;
            break;

            default:
                _rateR = 100;
            break;
        }
    }
    
    public int RateR { get { return _rateR; } }
    public int RateG { get { return _rateG; } }
    public int RateB { get { return _rateB; } }
    public int RateW { get { return _rateW; } }

    /// <summary>
    /// Red, Green, Blue and White return their stored rates, which may be 0; every other pattern
    /// returns 100.
    /// </summary>
    public int getRate( ComAI.eComPattern ptn )
    {
        switch(ptn)
        {
            case ComAI.eComPattern.Red:
                return _rateR;
            case ComAI.eComPattern.Green:
                return _rateG;
            case ComAI.eComPattern.Blue:
                return _rateB;
            case ComAI.eComPattern.White:
                return _rateW;
            default:
                return 100;
        }   // switch( ptn )
    }   // getRate( ptn )
}
