/*
 * Holds a drop lock and the card that set it. setDropLock stores both and restarts a timer. Update
 * releases them once the panel has no children and more than 3 s have passed since the lock.
 */
using UnityEngine;
using UnityEngine.UI;
//キャラページのカードをスタックした時にドロップする感じのやつのスクリプトです。
public class StackPanelObject : MonoBehaviour{

    private CardObject m_CardObject;
    private bool m_bDropLock;
    private float m_fTimeLag;
	
	void Start () {
        this.m_CardObject = null;
        this.m_bDropLock = false;
	}
	

	void Update () {
        // The timer keeps growing while the panel is empty, so a lock set with no child present
        // clears after 3 s.
        this.m_fTimeLag += Time.deltaTime;
        if (this.transform.childCount == 0 && this.m_fTimeLag > 3f)
        {
            this.m_CardObject = null;
            this.m_bDropLock = false;
        }
	}

    // カードオブジェクトのセット
    public void setDropLock(CardObject obj)
    {
        this.m_CardObject = obj;
        this.m_bDropLock = true;
        this.m_fTimeLag = 0;
    }

    // Lockを取得
    public bool isDropLock()
    {
        return this.m_bDropLock;
    }

    // CardObjectを渡す
    public CardObject getCardObject()
    {
        return this.m_CardObject;
    }

}
