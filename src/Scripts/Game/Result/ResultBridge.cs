/*
 * Wraps the result-screen prefab: Instantiate clones the prefab held by ResourceManager, attaches
 * a render texture to its raw image and returns the component, after which callers register button
 * handlers and push colour, scores and button visibility through the public setters. The colour
 * setter tints four images at 70% brightness and shows each RGB channel both as a gauge width and
 * as a 0 to 255 number.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ResultBridge : MonoBehaviour
{
	[SerializeField]
	private Image _Background = null;

	[SerializeField]
	private Image _GetScoreHead = null;
	[SerializeField]
	private Text _GetScore = null;

	[SerializeField]
	private Image _TotalScoreHead = null;
	[SerializeField]
	private Text _TotalScore = null;

	[SerializeField]
	private Image _BaseLeft = null;

	[SerializeField]
	private Button _NextButton = null;
	[SerializeField]
	private Button _TwitterButton = null;
    [SerializeField]
    private Button _ScoreRecover = null;
    [SerializeField]
	private Image _GaugeR = null;
	[SerializeField]
	private Image _GaugeG = null;
	[SerializeField]
	private Image _GaugeB = null;

	[SerializeField]
	private Text _ValueR = null;
	[SerializeField]
	private Text _ValueG = null;
	[SerializeField]
	private Text _ValueB = null;

	[SerializeField]
	private RawImage _RawImage = null;

	public static ResultBridge Instantiate()
	{
		GameObject prefab = null;
		// The prefab is only looked up for the two asset-bundle load modes; any other mode leaves
		// it null before it is cloned.
		switch (SingletonMonoBehaviour<ResourceManager>.Instance.LoadMode)
		{
			case ResourceManager.eLoadMode.LoadDownloadAssetBundle:
			case ResourceManager.eLoadMode.LoadLocalAssetBundle:
				prefab = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.ResouceResult.PrefabResult;
				break;
			default:
				break;
		}
		GameObject go = Instantiate(prefab);
		ResultBridge bridge = go.GetComponent<ResultBridge>();
		// Loaded from Resources by path each time a bridge is created, whatever the load mode.
		bridge._RawImage.texture = Resources.Load<RenderTexture>("Texture/RenderTexture/ResultTexture");

		return bridge;
	}

	//-------------------------------
	private void Start()
	{
	}

	//-------------------------------
	private void SetColor(Image img, Color c)
	{
		// Color is a struct, so darkening this copy leaves the caller's value, used afterwards for
		// the gauges and numbers, unchanged; alpha is kept. Example: (1, 0.5, 0) becomes (0.7,
		// 0.35, 0).
		const float c_rate = 0.7f;

		c.r = c.r * c_rate;
		c.g = c.g * c_rate;
		c.b = c.b * c_rate;

		img.color = c;
	}

	//-------------------------------
	public void SetColor(Color c)
	{
		SetColor(_GetScoreHead, c);
		SetColor(_TotalScoreHead, c);
		SetColor(_BaseLeft, c);
		SetColor(_Background, c);

		Vector3 valScale = new Vector3();
		valScale.y = 1;
		valScale.z = 1;

		// Gauges scale only along x, so a channel of 0 collapses its bar and 1 shows it at the
		// prefab's full width.
		valScale.x = c.r;
		_GaugeR.transform.localScale = valScale;

		valScale.x = c.g;
		_GaugeG.transform.localScale = valScale;

		valScale.x = c.b;
		_GaugeB.transform.localScale = valScale;

		// The cast truncates: 0.5 gives 127.5, shown as 127.
		_ValueR.text = System.Convert.ToString((int)(c.r * 255.0f));
		_ValueG.text = System.Convert.ToString((int)(c.g * 255.0f));
		_ValueB.text = System.Convert.ToString((int)(c.b * 255.0f));
	}

	//-------------------------------
	public void SetGetScore(int score)
	{
		_GetScore.text = score.ToString();
	}

	//-------------------------------
	public void SetTotalScore(int score)
	{
		_TotalScore.text = score.ToString();
	}

	//-------------------------------
	public void SetNextButton(UnityAction call)
	{
		// AddListener adds rather than replaces, so each call stacks another handler on the
		// button.
		_NextButton.onClick.AddListener(call);
	}

	//-------------------------------
	public void SetTwitterButton(UnityAction call)
	{
		_TwitterButton.onClick.AddListener(call);
	}

	//-------------------------------
	public void SetScoreRecoverButton(UnityAction call)
	{
		_ScoreRecover.onClick.AddListener(call);
	}

    //-------------------------------
    public void HideScoreRecover()
    {
        _ScoreRecover.gameObject.SetActive(false);
    }

    //-------------------------------
    public void ShowScoreRecover()
    {
        _ScoreRecover.gameObject.SetActive(true);
    }

    //-------------------------------
    public void HideTwitterButton()
    {
        _TwitterButton.gameObject.SetActive(false);
    }

    //-------------------------------
    public void ShowTwitterButton()
    {
        _TwitterButton.gameObject.SetActive(true);
    }
}
