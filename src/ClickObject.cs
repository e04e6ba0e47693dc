/*
 * On a click, fills the shared BackgroundObject's detail view from the card's CardParam. It also
 * starts a short enlargement that Update shrinks back over 0.2 s. Clicks are ignored while any
 * card is being dragged or when the card has no CardParam.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// カードのクリック（タップ）: 詳細表示（BackgroundObject の DetailView）と、少し大きくする反応
public class ClickObject : MonoBehaviour, IPointerClickHandler
{
	public bool m_bWorld2Space = false;	// ワールド空間（背景カメラ）に置かれたアイコン

	private const float kCLICK_TIME = 0.2f;

	private bool	m_bSwipeLock	= false;	// true : スワイプ（ドラッグ）の案内を出さない
	private float	m_fClickTime	= 0f;
	private float	m_fBaseScale	= 1f;

	// クリック時の拡大率 (同じオブジェクトの ButtonObject.ClickScale)
	public float Scale
	{
		get { return GetComponent<ButtonObject>().ClickScale; }
		set { GetComponent<ButtonObject>().ClickScale = value; }
	}

	public bool SwipeLock
	{
		get { return m_bSwipeLock; }
		set { m_bSwipeLock = value; }
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		ButtonObject button = GetComponent<ButtonObject>();
		if (DragObject.dragFlg || button == null || button.getCardParam() == null)
		{
			return;
		}
		CardParam param = button.getCardParam();

		BackgroundObject background = SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject();
		background.setSprite(param);
		background.setSkillName(param.getNameCard());
		background.setDetailStr(param.getDetail());
		background.setDetailActive(true);

		if (!m_bSwipeLock)
		{
			GetComponent<CardViewBridge>().SetSwipe(true);
		}

		// The base scale is recorded only when no enlargement is running, so rapid clicks restart
		// the timer without compounding the scale.
		if (m_fClickTime <= 0f)
		{
			m_fBaseScale = button.getScale();
		}
		m_fClickTime = kCLICK_TIME;
	}

	void Update()
	{
		if (m_fClickTime <= 0f)
		{
			return;
		}
		m_fClickTime = Mathf.Max(m_fClickTime - Time.deltaTime, 0f);
		ButtonObject button = GetComponent<ButtonObject>();
		// Scale falls linearly: with ClickScale 0.1 it is about 1.1x base right after the click,
		// 1.05x after 0.1 s, and back to base at 0.
		button.setScale(m_fBaseScale * (1f + button.ClickScale * m_fClickTime / kCLICK_TIME));
	}
}
