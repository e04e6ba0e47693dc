/*
 * Loads a manual prefab and twelve slide sprites, manual_001 through manual_012, from Resources by
 * fixed paths, and exposes each through its own read-only property. Every property is null until
 * load() has run, and a path with no sprite leaves just that field null.
 */
using UnityEngine;

public class ResourceManual
{
	// クラス定義
	private GameObject _prefabManual;
	private Sprite _spriteSlide01;
	private Sprite _spriteSlide02;
	private Sprite _spriteSlide03;
	private Sprite _spriteSlide04;
	private Sprite _spriteSlide05;
	private Sprite _spriteSlide06;
	private Sprite _spriteSlide07;
	private Sprite _spriteSlide08;
	private Sprite _spriteSlide09;
	private Sprite _spriteSlide10;
	private Sprite _spriteSlide11;
	private Sprite _spriteSlide12;
	
	public void load()
	{
		_prefabManual = Resources.Load<GameObject>("Prefab/Manual");
		// Slides are numbered with three digits; adding a thirteenth needs a new field, a new line
		// here and a new property, since nothing loops over them.
		_spriteSlide01 = Resources.Load<Sprite>("Slide/manual_001");
		_spriteSlide02 = Resources.Load<Sprite>("Slide/manual_002");
		_spriteSlide03 = Resources.Load<Sprite>("Slide/manual_003");
		_spriteSlide04 = Resources.Load<Sprite>("Slide/manual_004");
		_spriteSlide05 = Resources.Load<Sprite>("Slide/manual_005");
		_spriteSlide06 = Resources.Load<Sprite>("Slide/manual_006");
		_spriteSlide07 = Resources.Load<Sprite>("Slide/manual_007");
		_spriteSlide08 = Resources.Load<Sprite>("Slide/manual_008");
		_spriteSlide09 = Resources.Load<Sprite>("Slide/manual_009");
		_spriteSlide10 = Resources.Load<Sprite>("Slide/manual_010");
		_spriteSlide11 = Resources.Load<Sprite>("Slide/manual_011");
		_spriteSlide12 = Resources.Load<Sprite>("Slide/manual_012");
	}
	public GameObject prefabManual{
		get { return _prefabManual; }
	}
	/// <summary>
	/// The slides are separate properties rather than a list, so a caller paging through them has
	/// to map a page number onto these names itself.
	/// </summary>
	public Sprite spriteSlide01{
		get { return _spriteSlide01; }
	}
	public Sprite spriteSlide02{
		get { return _spriteSlide02; }
	}
	public Sprite spriteSlide03{
		get { return _spriteSlide03; }
	}
	public Sprite spriteSlide04{
		get { return _spriteSlide04; }
	}
	public Sprite spriteSlide05{
		get { return _spriteSlide05; }
	}
	public Sprite spriteSlide06{
		get { return _spriteSlide06; }
	}
	public Sprite spriteSlide07{
		get { return _spriteSlide07; }
	}
	public Sprite spriteSlide08{
		get { return _spriteSlide08; }
	}
	public Sprite spriteSlide09{
		get { return _spriteSlide09; }
	}
	public Sprite spriteSlide10{
		get { return _spriteSlide10; }
	}
	public Sprite spriteSlide11{
		get { return _spriteSlide11; }
	}
	public Sprite spriteSlide12{
		get { return _spriteSlide12; }
	}
}
