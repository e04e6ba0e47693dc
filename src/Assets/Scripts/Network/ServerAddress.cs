/// <summary>
/// Builds the social server's web endpoint addresses, one static property per endpoint. Each
/// property appends its endpoint name to a base taken from WELT_SERVER_URL, or to a built-in
/// default when that variable is unset. When WELT_DEVELOP_SERVER is "1", every property returns a
/// local development address with the same path instead. Both variables are read on each access, so
/// a change to the process environment takes effect without restarting.
/// </summary>
public class ServerAddress
{
	/// <summary>
	/// The endpoint name is appended with no separator, so a base given through the variable must
	/// end in "/"; a base ending in "api" would give "apiLogin".
	/// </summary>
	private static string server { get { return System.Environment.GetEnvironmentVariable("WELT_SERVER_URL") ?? "https://socialsv.example/WeltAlbum/"; } }
	/// <summary>
	/// Only the exact string "1" turns this on; values such as "true" do not.
	/// </summary>
	private static bool DevelopServer { get { return System.Environment.GetEnvironmentVariable("WELT_DEVELOP_SERVER") == "1"; } }
	
	public static string IsAvailableUniqueCode
	{
		get
		{
			// Every endpoint property follows this shape. The development branch ignores
			// WELT_SERVER_URL entirely.
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/IsAvailableUniqueCode";
			
			return server + "IsAvailableUniqueCode";
		}
	}
	
	public static string CreateUniqueCode
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/CreateUniqueCode";
			
			return server + "CreateUniqueCode";
		}
	}

	public static string SetName
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetName";
			
			return server + "SetName";
		}
	}

	public static string SetRank
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetRank";
			
			return server + "SetRank";
		}
	}

	public static string SetMonthlyRank
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetMonthlyRank";
			
			return server + "SetMonthlyRank";
		}
	}

	public static string GetBattleSafeCode
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/GetBattleSafeCode";
			
			return server + "GetBattleSafeCode";
		}
	}
	
	public static string SetBattleSafeCode
	{
		get
		{	
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetBattleSafeCode" ;
			
			return server + "SetBattleSafeCode" ;
		}
	}

	public static string Login
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/Login";
			
			return server + "Login";
		}
	}

	public static string GetMasterData
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/GetMasterData";
			
			return server + "GetMasterData";
		}
	}

	public static string GetUserData
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/GetUserData";
			
			return server + "GetUserData";
		}
	}
	
	public static string SetUserDataKPI
	{
		get
		{	
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetUserDataKPI" ;
			
			return server + "SetUserDataKPI" ;
		}
	}

	public static string SetLogData
	{
		get
		{
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetLogData";
			
			return server + "SetLogData";
		}
	}
	
	public static string GetRanking
	{
		get
		{	
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/GetRanking" ;
			
			return server + "GetRanking" ;
		}
	}
	
	public static string SetResultLogData
	{
		get
		{	
			if(DevelopServer)
				return "http://localhost:8080/WeltAlbum/SetResultLogData" ;
			
			return server + "SetResultLogData" ;
		}
	}

}
