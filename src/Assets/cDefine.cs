// ビルド設定
public static class cDefine
{
#if DEBUGBUILD
	public const bool Debug = true;			// デバッグメニュー・デバッグキー (デバッグビルド: dotnet build -c DebugBuild)
#else
	public const bool Debug = false;		// デバッグメニュー・デバッグキー
#endif
	public const bool DebugWord = false;	// デバッグ文字表示
	public const bool Logging = true;		// Debug=false でもログを出す
	public const bool Trial = true;			// 体験版 ("PC_TRIAL" でログイン、ルーム対戦なし)

	public const int AppVersion = 1;		// サーバーの AppVersion がこれ以下なら起動できる
	public const int BuildVersion = 1;
}
