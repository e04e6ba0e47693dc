/*
 * Drives the alpha of a full-screen black CanvasGroup on the prefab that Instantiate spawns.
 * FadeIn and FadeOut reset the timer and set the start alpha, and Update advances it each frame
 * until the end callback fires. A fade started mid-way replaces the running one along with its
 * callback.
 */
using System;
using UnityEngine;

// 画面フェード（FadePrefab の黒幕 CanvasGroup の alpha を動かす）
public class FadeSystem : MonoBehaviour
{
	[SerializeField]
	private CanvasGroup _canvasGroup;	// alpha 1 = 真っ黒

	private bool	m_bFade		= false;
	private bool	m_bFadeIn	= false;
	private float	m_fTime		= 0f;
	private float	m_fFadeTime	= 0f;
	private Action	m_onEnd		= null;

	public static FadeSystem Instantiate()
	{
		var prefab = SingletonMonoBehaviour<SystemSetting>.Instance.prefabFade;
		var go = Instantiate(prefab);

		return go.GetComponent<FadeSystem>();
	}

	// 黒から画面を出す
	public void FadeIn(float time, Action onEnd)
	{
		startFade(true, time, onEnd);
	}

	// 画面を黒にする（終わっても黒のまま）
	public void FadeOut(float time, Action onEnd)
	{
		startFade(false, time, onEnd);
	}

	private void startFade(bool fadeIn, float time, Action onEnd)
	{
		m_bFade		= true;
		m_bFadeIn	= fadeIn;
		m_fTime		= 0f;
		m_fFadeTime	= time;
		m_onEnd		= onEnd;
		// Setting the start alpha at once means the old alpha is not shown for a frame before the
		// first Update.
		setAlpha(fadeIn ? 1f : 0f);
	}

	void Update()
	{
		if (!m_bFade)
		{
			return;
		}

		m_fTime += Time.deltaTime;
		// Linear progress: with time 0.5 s, 0.25 s in gives rate 0.5 and alpha 0.5 either way; a
		// time of zero or less finishes on the next Update.
		float rate = (m_fFadeTime > 0f) ? Mathf.Min(m_fTime / m_fFadeTime, 1f) : 1f;
		setAlpha(m_bFadeIn ? 1f - rate : rate);

		if (rate >= 1f)
		{
			// コールバックの中で次のフェードを始めてもよい
			m_bFade = false;
			// The callback is detached before it runs, so a fade it starts keeps its own callback.
			Action onEnd = m_onEnd;
			m_onEnd = null;
			if (onEnd != null)
			{
				onEnd();
			}
		}
	}

	private void setAlpha(float alpha)
	{
		_canvasGroup.alpha = alpha;
	}
}
