/*
 * Drives one life bar with a fixed child layout: child 0 holds the damage bar and the life bar,
 * child 1 the frame, children 2 to 5 the digit images from thousands to ones, and child 6 the name
 * text. A gauge of 1000 is full width. setLifeGauge and setDamageGauge stretch the bars;
 * setLifeGauge also tints the bar and swaps the digit sprites. setAlpha fades every part, and each
 * setter writes only when the value differs.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// ゲームのライフ表示
/// </summary>
public class LifeGauge : MonoBehaviour {
    /// <summary>
    /// Last name written, so the Text is touched only when the name changes.
    /// </summary>
    private string m_PlayerName;

	// Use this for initialization
	void Start () {
		// The digits start black; setAlpha later changes only their alpha.
		setColor( new Color( 0f,0f,0f ) );
	}


	public void setPlayerName( string name ) {
		if( m_PlayerName != name ) {
			getText().text = name;
		}
		m_PlayerName = name;
	}

	public void setDamageGauge( int gauge ) {
		Vector3 scale = new Vector3();
		// For example, 250 gives an x scale of 0.25.
		float damage = gauge / 1000f;
		scale.x = damage;
		scale.y = 1f;
		scale.z = 1f;
		if( getDamage().transform.localScale.x != damage ) {
			getDamage().transform.localScale = scale;
		}
	}

	//ライフの更新
	public void setLifeGauge( int gauge ) {

		Vector3 scale = new Vector3();
		float life = gauge / 1000f;
		if( getGauge().transform.localScale.x != life ) {
			scale.x = life;
			scale.y = 1f;
			scale.z = 1f;
			getGauge().transform.localScale = scale;
		}

		//色
		Image image = getGauge().GetComponent< Image >();

		// The bar is blue above half, yellow at or below 0.5 and red at or below 0.1, keeping the
		// current alpha. For example, 450 gives 0.45 and yellow; 80 gives 0.08 and red.
		Color color = new Color( 50 / 255f, 50 / 255f, 150 / 255f );
		color.a = image.color.a;
		if( life <= 0.5f ) {
			color.r = 150 / 255f;
			color.g = 150 / 255f;
			color.b = 50 / 255f;
		} 
		if( life <= 0.1f ) {
			color.r = 150 / 255f;
			color.g = 50 / 255f;
			color.b = 50 / 255f;
		}

		if( image.color.r != color.r || image.color.g != color.g || image.color.b != color.b ) {
			image.color = color;
		}


		//数字更新
		sSpriteSet set = getNumber2Sprite( gauge );
		if( get1000().sprite != set._1000 ) {
			get1000().sprite = set._1000;
		}

		if( get100().sprite != set._100 ) {
			get100().sprite = set._100;
		}

		if( get10().sprite != set._10 ) {
			get10().sprite = set._10;
		}

		if( get1().sprite != set._1 ) {
			get1().sprite = set._1;
		}
	}

	public struct sSpriteSet {
		public Sprite _1000;
		public Sprite _100;
		public Sprite _10;
		public Sprite _1;
	};
	
	/// <summary>
	/// Splits gauge into decimal digits by subtraction: 1234 gives 1, 2, 3, 4, and 87 gives 0, 0,
	/// 8, 7. Each digit picks a sprite by name from Resources.
	/// </summary>
	public sSpriteSet getNumber2Sprite( int gauge ) {
		sSpriteSet set = new sSpriteSet();

		int _1000 = ( gauge / 1000 );
		int _100 = ( gauge - ( _1000 * 1000 ) ) / 100 ;
		int _10 = ( gauge - ( ( _1000 * 1000 ) + ( _100 * 100 ) ) ) / 10;
		int _1 = ( gauge - ( ( _1000 * 1000 ) + ( _100 * 100 ) + ( _10 * 10 ) ) );

		set._1000 = Resources.Load< Sprite >("GameUI/Life/LifeNo/Life1000_" + _1000 );
		set._100 = Resources.Load< Sprite >("GameUI/Life/LifeNo/Life100_" + _100 );
		set._10 = Resources.Load< Sprite >("GameUI/Life/LifeNo/Life10_" + _10 );
		set._1 = Resources.Load< Sprite >("GameUI/Life/LifeNo/Life1_" + _1 );

		return set;
	}

	public void setColor( Color color ) {
		get1000().color = color;
		get100().color = color;
		get10().color = color;
		get1().color = color;
	}

	public void setAlpha( float alpha ) {
		Color color = get1000().color;
		color.a = alpha;
		if( get1000().color.a != alpha ) {
			get1000().color = color;
		}

		color = get100().color;
		color.a = alpha;
		if( get100().color.a != alpha ) {
			get100().color = color;
		}

		color = get10().color;
		color.a = alpha;
		if( get10().color.a != alpha ) {
			get10().color = color;
		}

		color = get1().color;
		color.a = alpha;
		if( get1().color.a != alpha ) {
			get1().color = color;
		}

		//ゲージ関係
		color = getGauge().GetComponent< Image >().color;
		color.a = alpha;
		if( getGauge().GetComponent< Image >().color.a != alpha ) {
			getGauge().GetComponent< Image >().color = color;
		}

		color = getDamage().GetComponent< Image >().color;
		// The damage bar is all or nothing: it shows only at alpha 1 and hides at any lower alpha,
		// so it vanishes as soon as a fade starts.
		if( alpha >= 1f ) {
			color.a = 1f;
		} else {
			color.a = 0f;
		}
		if( getDamage().GetComponent< Image >().color.a != color.a ) {
			getDamage().GetComponent< Image >().color = color;
		}

		color = getGaugeFrame().color;
		color.a = alpha;
		if( getGaugeFrame().color.a != alpha ) {
			getGaugeFrame().color = color;
		}

		//ネームの透過
		color = getText().color;
		color.a = alpha;
		if( getText().color.a != alpha ) {
			getText().color = color;
		}
	}

	//-----------------------------------------
	private GameObject getDamage() {
		return transform.GetChild(0).GetChild(0).gameObject;
	}

	private GameObject getGauge() {
		return transform.GetChild(0).GetChild(1).gameObject;
	}

	private Image getGaugeFrame() {
		return transform.GetChild(1).gameObject.GetComponent< Image >();
	}

	private Image get1000() {
		return transform.GetChild(2).gameObject.GetComponent< Image >();
	}

	private Image get100() {
		return transform.GetChild(3).gameObject.GetComponent< Image >();
	}

	private Image get10() {
		return transform.GetChild(4).gameObject.GetComponent< Image >();
	}

	private Image get1() {
		return transform.GetChild(5).gameObject.GetComponent< Image >();
	}

	private Text getText() {
		return transform.GetChild(6).gameObject.GetComponent< Text >();
	}

}
