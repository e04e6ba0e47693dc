/*
 * Prefab-backed views for matchmaking. MatchingCompleteBridge relays a play-end call to registered
 * listeners. MatchingWaitBridge shows a spinning circle, a member bar that eases toward a count
 * out of four, a help frame and a flavor card viewer, and it tears itself down after a fade-out.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MatchingCompleteBridge : MonoBehaviour
{
	UnityEvent onPlayEnd;

	public static MatchingCompleteBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceMatchWait.prefabMatchComplete;
		var go = Instantiate(prefab);

		return go.GetComponent<MatchingCompleteBridge>();
	}

	public void SetPlayEnd(UnityAction action)
	{
		onPlayEnd.AddListener(action);
	}

	void Awake()
	{
		// Created here; Awake runs during Instantiate for an active prefab, so SetPlayEnd can be
		// used right after Instantiate returns.
		onPlayEnd = new UnityEvent();
	}

	public void OnPlayEnd()
	{
		onPlayEnd.Invoke();
	}
}

public class MatchingWaitBridge : MonoBehaviour
{
	[SerializeField]
	private Image _loadingBar;
	[SerializeField]
	private Text _matchNo;
	[SerializeField]
	private Image _circle;
	[SerializeField]
	private Animator _successAnim;
	[SerializeField]
	FlavorViewer flavorViewer;
	float _barWidth;
	float _barTargetWidth;
	float _initialWidth;
	/// <summary>
	/// Degrees per frame around Z, so the spin speed follows the frame rate.
	/// </summary>
	float _rot = -5;
	FadeSystem _fade;
	bool _end;
	[SerializeField]
	private Image _helpFrame;
	[SerializeField]
	private Text _helpText;

	public static MatchingWaitBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceMatchWait.prefabMatchWait;
		var go = Instantiate(prefab);

		return go.GetComponent<MatchingWaitBridge>();
	}

	void Start()
	{
		_initialWidth = _loadingBar.rectTransform.rect.width;
	}
	void Update()
	{
		_circle.transform.Rotate (new Vector3 (0, 0, 1), _rot);

		// Moves 10% of the remaining gap each frame: heading toward 0.5 from 0, the bar goes 0.05,
		// then 0.095, and so on.
		_barWidth = (_barTargetWidth - _barWidth) * 0.1f + _barWidth;
		_loadingBar.rectTransform.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, _initialWidth * _barWidth);

	}

	public void Success()
	{
		_successAnim.SetBool ("In", true);
	}

	public void SetMember(int no)
	{
		// With SetMember(2), the bar target becomes 0.5 and the label reads "2/4".
		_barTargetWidth = no / 4.0f;
		_matchNo.text = no + "/4";
	}

	public void FlavorViewerInitialize(int min,int max)
	{
		flavorViewer.Initialize(min, max);
	}

	/// <summary>
	/// Only starts a 0.5 s fade; the objects are destroyed in endFade, and IsDestroy turns true at
	/// that point.
	/// </summary>
	public void Destroy()
	{
		_fade = FadeSystem.Instantiate();
		_fade.FadeOut(0.5f, this.endFade);
	}

	public void endFade()
	{
		_end = true;
		// These one-argument calls resolve to UnityEngine.Object.Destroy, not to this class's
		// parameterless Destroy.
		Destroy(_fade.gameObject);
		Destroy(this.gameObject);
	}
	
	public bool IsDestroy()
	{
		return _end;
	}

    public void SetHelpText(string text)
    {
        _helpText.text = text;
    }

    public void EnableHelpFrame(bool enable)
    {
        _helpFrame.gameObject.SetActive(enable);
        _helpText.gameObject.SetActive(enable);
    }
}
