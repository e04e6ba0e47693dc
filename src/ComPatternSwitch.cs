/*
 * Chooses how a computer player acts. The white-girl pattern wins if enabled, then the special
 * pattern. Otherwise a pattern is drawn at random from one ComPatternRate per eComPattern value,
 * all built from the same ComTemplate. Nothing shown here turns the enable flags off again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
 
public class ComPatternSwitch
{
    bool _specialComPatternEnable = false;
    bool _whiteGirlComPatternEnable = false;

    public ComPatternSwitch(ComTemplate template)
    {
        // The array is filled here; its field initializer has already run, so it exists with Max
        // empty slots.
        for( int _pattern = 0; _pattern < (int)ComAI.eComPattern.Max; _pattern++ )
        {
            ComAI.eComPattern ePattern = (ComAI.eComPattern)_pattern;
            _ComPatternRate[ _pattern ] = new ComPatternRate( ePattern ,template );
        }
    }

    public void SetEnableSpecialComPattern()
    {
        _specialComPatternEnable = true;
    }
    
    public void SetEnableWhiteGirlComPattern()
    {
        _whiteGirlComPatternEnable = true;
    }

    ComAI.eComPattern calcComPattern()
    {
        List<ComAI.eComPattern> _patterns = new List<ComAI.eComPattern>();
        _patterns.Clear();

        // Whole rounds repeat until at least one pattern has joined.
        while( _patterns.Count == 0 )
        {
            foreach( ComPatternRate com in _ComPatternRate )
            {
                // Range(0,100) gives 0 to 99, so a pattern with RatePattern 5 joins on rolls 0 to
                // 5 (6 in 100), and one with 99 or more always joins.
                if( UnityEngine.Random.Range(0,100) <= com.RatePattern)
                {
                    _patterns.Add( com.ComPattern );
                }
            }
        }

        // Each pattern that joined in the final round is equally likely, for example 50% each when
        // two joined.
        return _patterns[ UnityEngine.Random.Range(0,_patterns.Count) ];
    }

    ComPatternRate[] _ComPatternRate = new ComPatternRate[(int)ComAI.eComPattern.Max];
    
    SpecialComPattern _specialComPattern = new SpecialComPattern();
    WhiteGirlComPattern _whiteGirlComPattern = new WhiteGirlComPattern();

    public class ComExec
    {
        public int _card;
    }

    public ComExec executeCom( DeckSystem deckSystem )
    {
        ComExec exec = null;

        // The white-girl flag takes priority over the special flag when both are set.
        if( _whiteGirlComPatternEnable == true )
        {
            exec = _whiteGirlComPattern.execute( deckSystem );
        }
        else if( _specialComPatternEnable == true )
        {
            exec = _specialComPattern.execute( deckSystem );
        }
        else
        {
            exec = _ComPatternRate[ (int)calcComPattern() ].executeCom( deckSystem );
        }

        return exec;
    }
}
