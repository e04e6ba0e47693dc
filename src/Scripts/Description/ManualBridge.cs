/*
 * Displays a paged manual. ManualBridge is a passive view: it clones its prefab, exposes the
 * buttons, title, body text, page label and slide image, and holds no page state. ManualScript
 * builds the ordered list of page contents. A caller is expected to read pages from ManualScript,
 * push each one into ManualBridge through the setters, and decide which navigation buttons are
 * enabled. The back button starts disabled and stays that way until EnableBack is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ManualBridge : MonoBehaviour
{
	[SerializeField]
	private Button _btnBack;
	[SerializeField]
	private Button _btnPrev;
	[SerializeField]
	private Button _btnNext;
	[SerializeField]
	private Text _txtTitle;
	[SerializeField]
	Text _txtManual;
	[SerializeField]
	Text _txtPage;
	[SerializeField]
	Image _imgSlide;

	/// <summary>
	/// Clones the manual prefab held by the sequence resource data and returns its ManualBridge;
	/// GetComponent yields null if the prefab lacks one.
	/// </summary>
	public static ManualBridge Instantiate()
	{
		var prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceManual.prefabManual;
		var go = Instantiate(prefab);

		return go.GetComponent<ManualBridge>();
	}

	// Use this for initialization
	void Awake()
	{
		// Keeps back from being pressed before the caller has finished setup and explicitly calls
		// EnableBack.
		_btnBack.interactable = false;
	}

	void Start()
	{

	}
	public void EnableBack()
	{
		_btnBack.interactable = true;
	}

	public void SetPrevActive(bool flg)
	{
		_btnPrev.interactable = flg;
	}

	public void SetNextActive(bool flg)
	{
		_btnNext.interactable = flg;
	}

	/// <summary>
	/// AddListener appends, so registering the same handler twice makes it fire twice per click;
	/// the same holds for the prev and next setters below.
	/// </summary>
	public void SetBackButton(UnityAction call)
	{
		_btnBack.onClick.AddListener(call);
	}

	public void SetPrevButton(UnityAction call)
	{
		_btnPrev.onClick.AddListener(call);
	}

	public void SetNextButton(UnityAction call)
	{
		_btnNext.onClick.AddListener(call);
	}

	public void SetTitle(string title)
	{
		_txtTitle.text = title;
	}

	public void SetSlide(Sprite slide)
	{
		_imgSlide.sprite = slide;
	}

	public void SetManual(string manual)
	{
		_txtManual.text = manual;
	}

	public void SetPage(string page)
	{
		_txtPage.text = page;
	}
}

/// <summary>
/// Holds twelve pages in a fixed order, valid for indexes 0 through GetMax() - 1.
/// </summary>
public class ManualScript
{
	public struct Page
	{
		/// <summary>
		/// The slide is fetched through a delegate, so the sprite is read from the resource data
		/// each time the callback runs rather than when the page is built.
		/// </summary>
		public delegate Sprite SlideCallback();

		public string title;
		public string text;
		public SlideCallback slide;
	}

	private System.Collections.Generic.List<Page> pages;

	public ManualScript()
	{
		// The slide lambdas below capture this local and read its sprite field when they are
		// invoked.
		var resourceManual = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResourceManual;

		pages = new System.Collections.Generic.List<Page>();
		// Title and text are resolved through LocalizeSystem once, at construction, so a later
		// language change only shows up in a newly built ManualScript.
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide01,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle1),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual1),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide02,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle2),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual2),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide03,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle3),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual3),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide04,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle4),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual4),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide05,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle5),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual5),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide06,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle6),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual6),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide07,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle7),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual7),
			});
		pages.Add(new Page() { 
			slide = () => resourceManual.spriteSlide08,
			title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle8),
			text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual8),
			});
		pages.Add(new Page() { 
            slide = () => resourceManual.spriteSlide09,
            title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle9),
            text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual9),
		});
        pages.Add(new Page() { 
            slide = () => resourceManual.spriteSlide10,
            title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle10),
            text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual10),
		});
        pages.Add(new Page() { 
            slide = () => resourceManual.spriteSlide11,
            title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle11),
            text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual11),
		});
        pages.Add(new Page() { 
            slide = () => resourceManual.spriteSlide12,
            title = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ManualTitle12),
            text = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Manual12),
		});
	}

	/// <summary>
	/// Returns the page count (12), not the last index.
	/// </summary>
	public int GetMax()
	{
		return pages.Count;
	}

	/// <summary>
	/// Zero-based; an index outside 0..GetMax()-1 makes the List indexer throw
	/// ArgumentOutOfRangeException. Page is a struct, so the caller gets a copy.
	/// </summary>
	public Page GetPage(int page)
	{
		return pages[page];
	}
}
