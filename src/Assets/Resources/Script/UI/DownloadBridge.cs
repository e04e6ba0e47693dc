/*
 * Runs the download screen: six localized text pages browsed with the left and right buttons, a
 * progress bar with percent text, and a Next button that stays disabled until Finish. Every page
 * change fades the main text out; when alpha reaches 0 the text switches to the current page and a
 * fade-in follows. Update also turns one page every 7 seconds and wraps to page 0 after the last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// ダウンロード画面UI用クラス
/// </summary>
public class DownloadBridge : MonoBehaviour
{
	[SerializeField] private Button _btnLeft;
	[SerializeField] private Button _btnRight;
	[SerializeField] private Button _btnNext;
	[SerializeField] private Image _imgBar;
	[SerializeField] private Text _txtPersent;
	[SerializeField] private Text _txtMain;

	[SerializeField] private int _progress;
	private int _currentPage;
	private enum eFadeType
	{
		kFadeIn,
		kFadeOut,
	};
	/// <summary>
	/// Defaults to kFadeIn with _alphaFade at 0, so the first page's text fades in over one second.
	/// </summary>
	private eFadeType	_typeFade;
	private float		_alphaFade;
	/// <summary>
	/// Seconds since the last automatic page turn; button clicks do not reset it.
	/// </summary>
	private float		_autoPilot;

	/// <summary>
	/// ゲームオブジェクトをインスタンス化
	/// </summary>
	public static DownloadBridge Instantiate()
	{
		var prefab = Resources.Load<GameObject>("Prefab/Download");
		var instance = Object.Instantiate(prefab);
		return instance.GetComponent<DownloadBridge>();
	}

	// Use this for initialization
	void Start ()
	{
		_btnLeft.interactable = false;		//---インスペクターに注意
		_btnNext.interactable = false;
		_currentPage = 0;
		_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World1);
		// These calls add listeners rather than replace them, so any further SetBtn call adds a
		// handler alongside Left, Right or Next.
		SetBtnLeft(Left);
		SetBtnRight(Right);
		SetBtnNext(Next);
	}

	// Update is called once per frame
	void Update ()
	{
		_autoPilot += Time.deltaTime;
		if (_autoPilot > 7.0f)
		{
			_autoPilot = 0.0f;
			// Right is non-interactable only on the last page, so the automatic cycle runs 0 to 5
			// and then back to 0.
			if (_btnRight.interactable)
			{
				Right();
			}
			else
			{
				SetPage(0);
			}
		}

		switch(_typeFade)
		{
			case eFadeType.kFadeIn:
				_alphaFade += Time.deltaTime;
				break;

			case eFadeType.kFadeOut:
				_alphaFade -= Time.deltaTime;
				break;
		}
		// Alpha moves one unit per second and is clamped to 0..1, so a full fade-out plus fade-in
		// of a page takes about two seconds.
		if (_alphaFade <= 0.0f)
		{
			_alphaFade = 0.0f;
		}
		if (_alphaFade >= 1.0f)
		{
			_alphaFade = 1.0f;
		}

		//---フェードが終了
		if (IsEnd())
		{
			if (_typeFade == eFadeType.kFadeOut)	//---フェードアウトの終了は文章を入れ替える
			{
				// Pages 0 to 5 map to World1 to World6; SetPage keeps _currentPage within that
				// range.
				switch (_currentPage)
				{
					case 0:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World1);
						break;

					case 1:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World2);
						break;

					case 2:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World3);
						break;

					case 3:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World4);
						break;

					case 4:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World5);
						break;

					case 5:
						_txtMain.text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.World6);
						break;
				}
			}

			// After a fade-in finishes, this is called every frame but changes nothing, because
			// IsEnd stays true until the next SetPage.
			SetFadeIn();
		}

		Color c = _txtMain.color;
		c.a = _alphaFade;
		_txtMain.color = c;
	}

	/// <summary>
	/// Alphaをフェードイン
	/// </summary>
	public void SetFadeIn()
	{
		_typeFade = eFadeType.kFadeIn;
	}
	/// <summary>
	/// Alphaをフェードアウト
	/// </summary>
	public void SetFadeOut()
	{
		_typeFade = eFadeType.kFadeOut;
	}
	/// <summary>
	/// フェードの状態を返す。終了か否か
	/// </summary>
	/// <returns>フェードが終了したらtrue</returns>
	public bool IsEnd()
	{
		switch (_typeFade)
		{
			case eFadeType.kFadeIn:
				return 1.0f <= _alphaFade;

			case eFadeType.kFadeOut:
				return _alphaFade <= 0.0f;
		}
		return false;
	}

	/// <summary>
	/// ページ送り制限付きページ送り
	/// </summary>
	/// <param name="page">1～	：ページ送り</param>
	private void SetPage(int page)
	{
		_currentPage = page;
		if (_currentPage <= 0)
		{
			_currentPage = 0;
			_btnLeft.interactable = false;
		}
		else
		{
			_btnLeft.interactable = true;
		}

		var maxPage = 6;
		// Clamps the page to 0..5 and sets the button states from the result. Right on page 5
		// gives 6, which is clamped back to 5 with Right disabled. Left on page 0 gives -1, which
		// is clamped to 0 with Left disabled. The fade restarts even when the page did not change.
		if (_currentPage + 1 >= maxPage)
		{
			_currentPage = maxPage - 1;
			_btnRight.interactable = false;
		}
		else
		{
			_btnRight.interactable = true;
		}

		// フェードを開始
		SetFadeOut();
	}

	/// <summary>
	/// 終了
	/// </summary>
	public void Finish()
	{
		_btnNext.interactable = true;
	}

	/// <summary>
	/// ←
	/// </summary>
	public void Left()
	{
		_currentPage--;
		SetPage(_currentPage);
	}

	/// <summary>
	/// →
	/// </summary>
	public void Right()
	{
		_currentPage++;
		SetPage(_currentPage);
	}

	/// <summary>
	/// Next
	/// </summary>
	public void Next()
	{
		Debug.Log("Next");
	}

	/// <summary>
	/// 左方向のメインボタンにイベントを設定
	/// </summary>
	/// <param name="call">メソッド名を直接指定</param>
	public void SetBtnLeft(UnityAction call)
	{
		_btnLeft.onClick.AddListener(call);
	}

	/// <summary>
	/// 右方向のメインボタンにイベントを設定
	/// </summary>
	/// <param name="call">メソッド名を直接指定</param>
	public void SetBtnRight(UnityAction call)
	{
		_btnRight.onClick.AddListener(call);
	}

	/// <summary>
	/// 次へボタンにイベントを設定
	/// </summary>
	/// <param name="call">メソッド名を直接指定</param>
	public void SetBtnNext(UnityAction call)
	{
		_btnNext.onClick.AddListener(call);
	}

	/// <summary>
	/// 読み込みの状態
	/// </summary>
	/// <param name="progress">100％が上限</param>
	public void SetProgress(int progress)
	{
		_txtPersent.text = (progress).ToString() + "%";
		var s = _imgBar.gameObject.transform.localScale;
		// The integer percent is divided by 100.0, so 45 gives 45% and a bar x-scale of 0.45;
		// values are not clamped, so 150 gives 1.5.
		s.x = progress / 100.0f;
		_imgBar.gameObject.transform.localScale = s;
	}
}
