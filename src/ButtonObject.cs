/*
 * Keeps the card's CardParam and forwards visual changes to a CardViewBridge, which is looked up
 * once in Awake. Every method that touches m_CardView needs that component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

// カード（ボタン）の見た目 : 名前、数字、色、透明度、大きさ。表示は同じオブジェクトの CardViewBridge に渡す
public class ButtonObject : MonoBehaviour
{
	private CardViewBridge	m_CardView;
	private CardParam		m_CardParam		= null;
	/// <summary>
	/// Read by ClickObject, which adds this fraction of the base scale at a click: 0.1 gives 110%.
	/// </summary>
	private float			m_fClickScale	= 0.1f;	// クリック時の拡大率

	public float ClickScale
	{
		get { return m_fClickScale; }
		set { m_fClickScale = value; }
	}

	void Awake()
	{
		m_CardView = GetComponent<CardViewBridge>();
	}

	// 表示を初期状態に（攻撃行動カードはアニメーション Active）
	public void initialize(bool isAttackAction)
	{
		m_CardView.ShowCostTime();
		m_CardView.SetAlpha(1f);
		m_CardView.SetAnim(isAttackAction);
	}

	public void setText(string text)
	{
		m_CardView.SetName(text);
	}

	// 数字（時間）
	public void setNo(int no)
	{
		m_CardView.ShowCostTime();
		m_CardView.SetUseCostTime(no);
	}

	public void resetNo()
	{
		m_CardView.HideCostTime();
	}

	public void setColor(Vector4 color)
	{
		// Vector4 components map to red, green, blue and alpha, in that order.
		m_CardView.SetColor(new Color(color.x, color.y, color.z, color.w));
	}

	public void setTextColor(Vector4 color)
	{
		Text text = findText(transform);
		if (text != null)
		{
			text.color = new Color(color.x, color.y, color.z, color.w);
		}
	}

	public void setCardParam(CardParam param)
	{
		m_CardParam = param;
	}

	public CardParam getCardParam()
	{
		return m_CardParam;
	}

	public void setAlpha(float alpha)
	{
		m_CardView.SetAlpha(alpha);
	}

	public float getScale()
	{
		return transform.localScale.x;
	}

	public void setScale(float scale)
	{
		// Z stays 1 and getScale reads only X, so X and Y are assumed equal.
		transform.localScale = new Vector3(scale, scale, 1f);
	}

	// 子の中で最初の Text（カード名）
	private static Text findText(Transform t)
	{
		// Depth-first: this object's own Text wins, then each child subtree in order, stopping at
		// the first match.
		Text text = t.GetComponent<Text>();
		for (int i = 0; text == null && i < t.childCount; i++)
		{
			text = findText(t.GetChild(i));
		}
		return text;
	}
}
