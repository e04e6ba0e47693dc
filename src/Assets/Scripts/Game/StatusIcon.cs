/*
 * Shows a number with two decimals in child 0's Text and fades the icon's Image and that Text
 * together, writing only on changes.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Status iconの表示機能
/// </summary>
public class StatusIcon : MonoBehaviour {

	private string m_Text;

	// Use this for initialization
	void Start () {
	
	}

	public void setText( float value ) {
		// N2 gives two decimals with culture group separators; 1234.5 becomes 1,234.50 in an
		// English culture.
		string str = value.ToString( "N2" );
		if( str != m_Text ) {
			Text text = transform.GetChild( 0 ).GetComponent< Text >();
			text.text = str;
		}
		m_Text = str;
	}


	public void setAlpha( float alpha ) {
		Image image = GetComponent< Image >();
		Color color = image.color;
		color.a = alpha;
		if( image.color.a != alpha ) {
			image.color = color;
		}

		Text text = transform.GetChild( 0 ).GetComponent< Text >();
		color = text.color;
		color.a = alpha;
		if( text.color.a != alpha ) {
			text.color = color;
		}
	}

}
