/*
 * Fills the deck with CardCount cards named at random from the debug card list, repeats allowed,
 * and reports phase number 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhaseDevelop : CustomPhase
{
	public PhaseDevelop():
	base()
	{
	}

	override public void initialize( GirlObject girl ){
		base.initialize( girl );
		m_PhaseNo = 1;
		List<string> debugCards = SingletonMonoBehaviour<DebugCardPhase>.Instance.getDebugCards();
		for( int ii = 0; ii < CardCount; ii++ ){
			int cardNo = UnityEngine.Random.Range( 0, debugCards.Count );
			addCard( findCardJp( debugCards[cardNo]  ) );
		}
	}
}
