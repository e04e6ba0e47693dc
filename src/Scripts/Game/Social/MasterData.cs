/*
 * Holds server configuration parsed from one pipe-separated string of key=value pairs; reset sets
 * sentinel values, and parse fills the fields by position, with the sixth pair optional.
 */
using System;
using System.Globalization;

public class MasterData
{
	public MasterData ()
	{
		reset ();
	}

	public bool Enable
	{
		get;
		set;
	}

	public float ServerVersion
	{
		get;
		set;
	}

	public int MaxMatchTime
	{
		get;
		set;
	}

	public int MatchWidth
	{
		get;
		set;
	}

	public int RoomDownTime
	{
		get;
		set;
	}

	public int ComClassBorder
	{
		get;
		set;
	}

	public int AppVersion
	{
		get;
		set;
	}

	public void reset()
	{
		this.Enable = false;
		this.ServerVersion = -1;
		this.MaxMatchTime = -1;
		this.MatchWidth = -1;
		this.RoomDownTime = -1;
		this.ComClassBorder = -1;
		this.AppVersion = 0;
	}

	public void parse(string str)
	{
		const char DELIM = '|';
		const char DELIM2 = '=';

		this.Enable = true;

		string[] arr = str.Split(DELIM);
		string[] tmp = arr[0].Split(DELIM2);

		// Keys are ignored and only position counts: "v=1.5|t=60|w=10|r=30|c=5" gives 1.5 plus
		// cDefine.AppVersion, then 60, 10, 30 and 5.
		this.ServerVersion = (float)Convert.ToDouble (tmp [1], CultureInfo.InvariantCulture) + cDefine.AppVersion;

		tmp = arr[1].Split(DELIM2);
		this.MaxMatchTime = Convert.ToInt32( tmp[1] );

		tmp = arr[2].Split(DELIM2);
		this.MatchWidth = Convert.ToInt32( tmp[1] );

		tmp = arr[3].Split(DELIM2);
		this.RoomDownTime = Convert.ToInt32( tmp[1] );

		tmp = arr[4].Split(DELIM2);
		this.ComClassBorder = Convert.ToInt32( tmp[1] );

		// Without a sixth pair, AppVersion keeps its earlier value, which is 0 only after reset.
		if (arr.Length > 5)
		{
			tmp = arr[5].Split(DELIM2);
			this.AppVersion = Convert.ToInt32(tmp[1]);
		}
	}
}
