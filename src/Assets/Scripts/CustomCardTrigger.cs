/*
 * Base for card triggers. Clone goes through the overridable VirtualClone so it returns the
 * subclass's own type. The base isTrigger returns null, so code calling a trigger that does not
 * override it gets no result object.
 */
using System.Xml;

public class CustomCardTrigger{

	//	カードへの結果情報
	public class TriggerResult{
	
		public bool		m_bTrigger;
		public bool		m_bDamaged;		//	ダメージを受けた証
		public bool		m_bAddEffect;
	
		/// <summary>
		/// Every flag starts false, so a subclass only sets the flags it needs.
		/// </summary>
		public TriggerResult() {
			m_bTrigger = false;
			m_bAddEffect = false;
			m_bDamaged = false;
		}
	};


	public CustomCardTrigger(){

	}

	public virtual CustomCardTrigger VirtualClone(){
		CustomCardTrigger ret = new CustomCardTrigger();

		return ret;
	}

	public CustomCardTrigger Clone(){
		CustomCardTrigger ret = VirtualClone();

		return ret;
	}

	virtual public void reset(){
	
	}

	virtual public CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject){
		return null;
	}
	//	読み込み
    virtual public void load(XmlNodeList node)
    {

	}

}
