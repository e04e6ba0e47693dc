// 行動（攻撃）の内容 : 攻撃色と攻撃したプレイヤー
public class ActionData
{
	/// <summary>
	/// Keeps the given ColorRGB reference, not a copy, so later changes to that object show through
	/// getAttackColor.
	/// </summary>
	private ColorRGB	m_AttackColor;
	private int			m_nPlayerIndex;

	public ActionData( ColorRGB attackColor, int playerIndex )
	{
		m_AttackColor = attackColor;
		m_nPlayerIndex = playerIndex;
	}

	public ColorRGB getAttackColor()
	{
		return m_AttackColor;
	}

	public int getPlayerIndex()
	{
		return m_nPlayerIndex;
	}
}
