/*
 * Mutable RGB triple kept as floats on a 0-255 scale. calcRate and incColor do not clamp, so
 * values can leave that range until clamp is called; the getters divide by 255 or round.
 */
using UnityEngine;

// RGB カラー（各成分 0～255）
public class ColorRGB
{
	private float m_fR;
	private float m_fG;
	private float m_fB;

	public ColorRGB()
	{
		m_fR = 0f;
		m_fG = 0f;
		m_fB = 0f;
	}

	public ColorRGB( float r, float g, float b )
	{
		m_fR = r;
		m_fG = g;
		m_fB = b;
	}

	// 黒（毎回新しいインスタンス）
	public static ColorRGB zero
	{
		// A new instance on each read, so a caller that mutates it does not change later reads of
		// zero.
		get { return new ColorRGB(); }
	}

	public void setR( float r ) { m_fR = r; }
	public void setG( float g ) { m_fG = g; }
	public void setB( float b ) { m_fB = b; }

	public float getR() { return m_fR; }
	public float getG() { return m_fG; }
	public float getB() { return m_fB; }

	// 0～1
	public float getFloatR() { return m_fR / 255f; }
	public float getFloatG() { return m_fG / 255f; }
	public float getFloatB() { return m_fB / 255f; }

	// 四捨五入した整数
	public int getRint() { return (int)Mathf.Floor( m_fR + 0.5f ); }
	public int getGint() { return (int)Mathf.Floor( m_fG + 0.5f ); }
	public int getBint() { return (int)Mathf.Floor( m_fB + 0.5f ); }

	// 0～255 に収める
	public void clamp()
	{
		m_fR = Mathf.Min( Mathf.Max( m_fR, 0f ), 255f );
		m_fG = Mathf.Min( Mathf.Max( m_fG, 0f ), 255f );
		m_fB = Mathf.Min( Mathf.Max( m_fB, 0f ), 255f );
	}

	// 倍率をかけた色（新しいインスタンス）
	public ColorRGB calcRate( float rate )
	{
		return new ColorRGB( m_fR * rate, m_fG * rate, m_fB * rate );
	}

	// 色を加算する
	public void incColor( ColorRGB color )
	{
		m_fR += color.getR();
		m_fG += color.getG();
		m_fB += color.getB();
	}

	public ColorRGB Clone()
	{
		return new ColorRGB( m_fR, m_fG, m_fB );
	}

	// Unity の Color（0～1、不透明）
	public Color convertColor()
	{
		// No clamping here, so a component above 255 yields a Color channel above 1.
		return new Color( getFloatR(), getFloatG(), getFloatB(), 1f );
	}
}
