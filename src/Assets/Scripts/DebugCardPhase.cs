/*
 * Keeps a singleton list of card names for a debug hand. The list is created only in Start, so
 * addCard and getDebugCards depend on Start having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugCardPhase : SingletonMonoBehaviour<DebugCardPhase> {
	//デバッグカードの手札用
	private List<string> listDebugCards;

	void Start () {
		this.initialize();


		this.listDebugCards = new List<string>();

		this.listDebugCards.Clear();

	}
	

    public void addCard(string name)
    {
        this.listDebugCards.Add(name);
    }


	//	デバッグカードのリストを取得
	public List<string> getDebugCards(){
		return this.listDebugCards;
	}
	
}
