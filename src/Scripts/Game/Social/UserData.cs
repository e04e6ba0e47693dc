/*
 * Holds one user's profile as parsed from the server. The constructor resets every field to zero
 * or empty. parse then overwrites only the keys it finds, so fields absent from the response keep
 * their current values. It sets Enable true even when no key matched.
 */
using System;

// GetUserData の応答  "Name=..|OpenId=..|Rank=..|..."  (値は URL エンコード、順不同)
public class UserData
{
	public UserData ()
	{
		reset ();
	}

	public bool Enable
	{
		get;
		set;
	}

	public string Name
	{
		get;
		set;
	}

	public string OpenId
	{
		get;
		set;
	}

	// 累計スコア
	public int Rank
	{
		get;
		set;
	}

	// 0(最弱)～6 COMの強さ・マッチング
	public int Class
	{
		get;
		set;
	}

	public int MonthlyRank
	{
		get;
		set;
	}

	// 勝ち 加算
	public int WinUp
	{
		get;
		set;
	}

	// 負け 減算 (正の値)
	public int LoseDown
	{
		get;
		set;
	}

	public int MonthlyWinUp
	{
		get;
		set;
	}

	// 対人戦の追加分
	public int MonthlyWinUpBonus
	{
		get;
		set;
	}

	// 負け 加算 (負の値)
	public int MonthlyLoseDown
	{
		get;
		set;
	}

	// 広告視聴での減点軽減
	public int MinusDec
	{
		get;
		set;
	}

	public void reset()
	{
		this.Enable = false;
		this.Name = "";
		this.OpenId = "";
		this.Rank = 0;
		this.Class = 0;
		this.MonthlyRank = 0;
		this.WinUp = 0;
		this.LoseDown = 0;
		this.MonthlyWinUp = 0;
		this.MonthlyWinUpBonus = 0;
		this.MonthlyLoseDown = 0;
		this.MinusDec = 0;
	}

	public void parse(string str)
	{
		const char DELIM = '|';
		const char DELIM2 = '=';

		this.Enable = true;

		foreach (string item in str.Split(DELIM))
		{
			// Splits at the first '=' only, so a value may itself contain '='; items without '='
			// are skipped.
			string[] tmp = item.Split(new char[]{ DELIM2 }, 2);
			if (tmp.Length < 2)
			{
				continue;
			}
			// Example: "Name=A%20B|Rank=12" gives Name "A B" and Rank 12, leaving the other fields
			// unchanged.
			string value = Uri.UnescapeDataString(tmp[1]);

			// Keys not listed in this switch are ignored.
			switch (tmp[0])
			{
			case "Name":				this.Name = value;								break;
			case "OpenId":				this.OpenId = value;							break;
			// Convert.ToInt32 throws FormatException on non-numeric text; SocialSv.GetUserData
			// catches it and resets the object.
			case "Rank":				this.Rank = Convert.ToInt32(value);				break;
			case "Class":				this.Class = Convert.ToInt32(value);			break;
			case "MonthlyRank":			this.MonthlyRank = Convert.ToInt32(value);		break;
			case "WinUp":				this.WinUp = Convert.ToInt32(value);			break;
			case "LoseDown":			this.LoseDown = Convert.ToInt32(value);			break;
			case "MonthlyWinUp":		this.MonthlyWinUp = Convert.ToInt32(value);		break;
			case "MonthlyWinUpBonus":	this.MonthlyWinUpBonus = Convert.ToInt32(value);	break;
			case "MonthlyLoseDown":		this.MonthlyLoseDown = Convert.ToInt32(value);	break;
			case "MinusDec":			this.MinusDec = Convert.ToInt32(value);			break;
			}
		}
	}
}
