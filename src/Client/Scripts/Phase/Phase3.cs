/*
 * Builds the phase 3 deck by drawing random phase 3 cards until CardCount distinct cards pass
 * isAdd.
 */
using UnityEngine;

public class Phase3 : CustomPhase
{
	public Phase3():
	base()
	{
	}
	
	override public void initialize(  GirlObject girl ){
		base.initialize( girl );
		m_PhaseNo = 3;
		int ii = 0;
		int np = 3;
		m_listDoubleCheck.Clear();
		//デッキ作成をしてダブったら、死んで、次に進めない場合がある事を防ぎたいのよん。
		int errCnt = 200;
		bool forceSet = false;
		while( ii < CardCount ){
			int id = randomPhaseCard( np );
			// Once errCnt goes negative after 201 passes, forceSet never clears, so all remaining
			// slots take the fixed named card.
			if(errCnt < 0){
				id = findCardJp("嫉妬");
				forceSet = true;
			}
			if( (isAdd( girl, id, 0 ) && !isFindDoubleCheck( id ))||forceSet ){
				m_listDoubleCheck.Add(id);
				addCard(id);
				ii++;
			}
			errCnt--;
		}
	}
}
