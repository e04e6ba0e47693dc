/*
 * Holds the in-game resource groups (card view, battle UI, match wait, button and four character
 * sets), plus frame sprites taken from the card view. LoadLocalGameData loads everything
 * synchronously. LoadGameData is a coroutine that waits for Unity's cache to be ready after
 * loading the button group. Both paths run loadFrame after the card view has loaded, because
 * loadFrame reads its sprites, and set the finish flag last. Unload drops all references and
 * clears the flag, so a new load is needed before any getter returns data.
 */
using UnityEngine;
using System.Collections;

public class ResourceLoadGameData : ResourceLoadDataCustom {
	private int version;
	private ResourceGirl m_resGirl;
	private ResourceButton m_resButton;
	private ResourceCardView _resCardView;
	private ResourceBattleUI _resBattleUI;
	private ResourceMatchWait _resMatchWait;
	private ResourceCharacterWelt _resCharaWelt;
	private ResourceCharacterReina _resCharaReina;
	private ResourceCharacterNagisa _resCharaNagisa;
	private ResourceCharacterRisa _resCharaRisa;

	public void Unload()
	{
		m_resGirl = null;
		m_resButton = null;
		_resCardView = null;
		_resBattleUI = null;
		_resMatchWait = null;
		_resCharaWelt = null;
		_resCharaReina =null;
		_resCharaNagisa = null;
		_resCharaRisa = null;
		setLoadFinish = false;

		_frame_body_stats = null;
		_frame_bg_stats = null;
		_frame_body_action = null;
		_frame_bg_action = null;
		_frame_body_passive = null;
		_frame_bg_passive = null;
		
		_frame_category_stats_atk = null;
		_frame_category_stats_def = null;
		_frame_category_stats_speed = null;
		_frame_category_param = null;

		// The array itself is kept at its ten entries; only the entries are cleared, so frame_cost
		// returns null until the next load.
		for (int i = 0; i < _frame_cost.Length; ++i)
		{
			_frame_cost[i] = null;
		}

	}

	public void LoadLocalGameData()
	{
		_resCardView = new ResourceCardView();
		_resBattleUI = new ResourceBattleUI();

		m_resGirl = new ResourceGirl();
		m_resButton = new ResourceButton();
		_resMatchWait = new ResourceMatchWait();
		_resCharaWelt = new ResourceCharacterWelt();
		_resCharaReina = new ResourceCharacterReina();
		_resCharaNagisa = new ResourceCharacterNagisa();
		_resCharaRisa = new ResourceCharacterRisa();

		_resCardView.load();
		_resBattleUI.load();
		
		_resMatchWait.load();
		
		_resCharaWelt.load();
		_resCharaReina.load();
		_resCharaNagisa.load();
		_resCharaRisa.load();
		
		m_resButton.load();
		
		// Must follow _resCardView.load(), since every frame sprite is looked up through
		// ResourceCardView.
		loadFrame();
		
		// Set last so that anything polling isLoadFinish only sees true once every group and frame
		// is in place.
		setLoadFinish = true;
	}
	
	public IEnumerator LoadGameData()
	{
		m_resGirl = new ResourceGirl();
		m_resButton = new ResourceButton();
		_resBattleUI = new ResourceBattleUI();
		_resCardView = new ResourceCardView();
		_resMatchWait = new ResourceMatchWait();
		_resCharaWelt = new ResourceCharacterWelt();
		_resCharaReina = new ResourceCharacterReina();
		_resCharaNagisa = new ResourceCharacterNagisa();
		_resCharaRisa = new ResourceCharacterRisa();
		
		m_resButton.load();
		
		// The button group loads before this wait; every other group waits until Caching.ready is
		// true.
		while(!Caching.ready)
		{
			yield return null;
		}
		
		_resMatchWait.load();
		
		_resCharaWelt.load();
		_resCharaReina.load();
		_resCharaNagisa.load();
		_resCharaRisa.load();
		
		_resBattleUI.load();
		_resCardView.load();
		loadFrame();
		
		setLoadFinish = true;
		
		// The final yield hands control back for one more frame after the flag is set.
		yield return null;
	}
	
	public UnityEngine.Object ResourceLoad(string path)
	{
		// Wraps Resources.Load directly; it returns null when nothing exists at the path.
		return Resources.Load(path);
		
	}
	public ResourceGirl ResourceGirl
	{
		get { return m_resGirl; }
	}
	public ResourceButton ResourceButton
	{
		get { return m_resButton; }
	}
	public ResourceCardView ResourceCardView
	{
		get { return _resCardView; }
	}
	public ResourceBattleUI ResourceBattleUI
	{
		get { return _resBattleUI; }
	}
	public ResourceMatchWait ResourceMatchWait
	{
		get { return _resMatchWait; }
	}
	public ResourceCharacterWelt ResourceCharaWelt
	{
		get { return _resCharaWelt; }
	}
	public ResourceCharacterReina ResourceCharaReina
	{
		get { return _resCharaReina; }
	}
	public ResourceCharacterNagisa ResourceCharaNagisa
	{
		get { return _resCharaNagisa; }
	}
	public ResourceCharacterRisa ResourceCharaRisa
	{
		get { return _resCharaRisa; }
	}
	
	private Sprite _frame_body_stats;
	private Sprite _frame_bg_stats;
	private Sprite _frame_body_action;
	private Sprite _frame_bg_action;
	private Sprite _frame_body_passive;
	private Sprite _frame_bg_passive;
	
	private Sprite _frame_category_stats_atk;
	private Sprite _frame_category_stats_def;
	private Sprite _frame_category_stats_speed;
	private Sprite _frame_category_param;

	/// <summary>
	/// Ten cost frames: index i holds the sprite named "frame_cost_" followed by i, covering 0 to
	/// 9.
	/// </summary>
	private Sprite[] _frame_cost = new Sprite[10];
	
	public Sprite frame_body_stats
	{
		get {return _frame_body_stats; }
	}
	public Sprite frame_bg_stats
	{
		get {return _frame_bg_stats; }
	}
	public Sprite frame_body_action
	{
		get {return _frame_body_action; }
	}
	public Sprite frame_bg_action
	{
		get {return _frame_bg_action; }
	}
	public Sprite frame_body_passive
	{
		get {return _frame_body_passive; }
	}
	public Sprite frame_bg_passive
	{
		get {return _frame_bg_passive; }
	}
	
	public Sprite frame_category_stats_atk
	{
		get {return _frame_category_stats_atk; }
	}
	public Sprite frame_category_stats_def
	{
		get {return _frame_category_stats_def; }
	}
	public Sprite frame_category_stats_speed
	{
		get {return _frame_category_stats_speed; }
	}
	public Sprite frame_category_param
	{
		get {return _frame_category_param; }
	}

	public Sprite frame_cost(string cost)
	{
		// Text is parsed as a decimal integer: "3" gives entry 3, "10" or "-1" give null, and text
		// that is not a number makes int.Parse throw FormatException.
		int _cost = int.Parse(cost);
		if (_cost < 0 || _cost >= _frame_cost.Length) return null;
		return _frame_cost[_cost];
	}
		/// <summary>
		/// Each field holds whatever ResourceCardView.FindSprite returns for its fixed sprite name.
		/// </summary>
		void loadFrame()
		{
		_frame_body_stats = ResourceCardView.FindSprite("frame_body_stats");
		_frame_bg_stats = ResourceCardView.FindSprite("frame_bg_stats");
		_frame_body_action = ResourceCardView.FindSprite("frame_body_action");
		_frame_bg_action = ResourceCardView.FindSprite("frame_bg_action");
		_frame_body_passive = ResourceCardView.FindSprite("frame_body_passive");
		_frame_bg_passive = ResourceCardView.FindSprite("frame_bg_passive");
		
		_frame_category_stats_atk = ResourceCardView.FindSprite("frame_category_stats_atk");
		_frame_category_stats_def = ResourceCardView.FindSprite("frame_category_stats_def");
		_frame_category_stats_speed = ResourceCardView.FindSprite("frame_category_stats_speed");
		_frame_category_param = ResourceCardView.FindSprite("frame_category_param");
		for (int i = 0; i < _frame_cost.Length; ++i)
		{
				_frame_cost[i] = ResourceCardView.FindSprite("frame_cost_" + i);
		}
	}
}
