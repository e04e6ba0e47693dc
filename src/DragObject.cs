/*
 * Lets one card at a time be dragged. OnBeginDrag claims the static dragFlg/dragObject pair,
 * OnDrag records the pointer, and endDrag releases the pair only if this card still owns it.
 * Update moves the card toward the pointer while dragging and toward its parent slot otherwise,
 * unless PositionLock is set. setDragLock, OnDestroy and an outside reset of dragObject each end a
 * drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// カードのドラッグ（EventSystem のドラッグイベント）
// ドラッグ中はポインタを、離したら親（スロット）の位置を追いかける。ドロップは DropTarget が受ける
public class DragObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public static bool			dragFlg		= false;	// 誰かがドラッグ中
	public static DragObject	dragObject	= null;		// ドラッグ中のカード

	/// <summary>
	/// The gap halves each frame: 100 px becomes 50, then 25, so the speed depends on frame rate.
	/// </summary>
	private const float kFOLLOW_RATE = 0.5f;	// 1フレームで目標へ寄る割合

	private bool	m_bDragLock		= false;
	private bool	m_bDrag			= false;
	private bool	m_bPositionLock	= false;
	private Vector3	m_vDragPosition;

	// true の間は位置を動かさない（ドロップ演出中など）
	public bool PositionLock
	{
		get { return m_bPositionLock; }
		set { m_bPositionLock = value; }
	}

	public void setDragLock(bool flg)
	{
		m_bDragLock = flg;
		// Locking mid-drag ends the drag so the static drag state is not left held.
		if (flg && m_bDrag)
		{
			endDrag();
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (m_bDragLock || dragFlg)
		{
			return;
		}
		dragFlg = true;
		dragObject = this;
		m_bDrag = true;
		m_vDragPosition = toPosition(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (m_bDrag)
		{
			m_vDragPosition = toPosition(eventData);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (m_bDrag)
		{
			endDrag();
		}
	}

	// 目標の位置へすぐに置く
	public void SnapEndPosition()
	{
		transform.position = getEndPosition();
	}

	void Update()
	{
		// 外からドラッグが解除された（ポーズなど）
		if (m_bDrag && dragObject != this)
		{
			m_bDrag = false;
		}
		if (m_bPositionLock)
		{
			return;
		}
		Vector3 pos = transform.position;
		transform.position = pos + (getEndPosition() - pos) * kFOLLOW_RATE;
	}

	void OnDestroy()
	{
		if (m_bDrag)
		{
			endDrag();
		}
	}

	private void endDrag()
	{
		m_bDrag = false;
		// Only the owner clears the statics, so a card whose drag was taken over does not wipe
		// another card's drag.
		if (dragObject == this)
		{
			dragFlg = false;
			dragObject = null;
		}
	}

	private Vector3 getEndPosition()
	{
		if (m_bDrag)
		{
			return m_vDragPosition;
		}
		return (transform.parent != null) ? transform.parent.position : transform.position;
	}

	private Vector3 toPosition(PointerEventData eventData)
	{
		// Pointer screen x/y, keeping the card's current z.
		return new Vector3(eventData.position.x, eventData.position.y, transform.position.z);
	}
}
