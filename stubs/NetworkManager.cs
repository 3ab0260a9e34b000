// Stand-in for the school platform's NetworkManager (its login and record server is not rebuilt
// here): it keeps the login state and says on the console what it did.
using System;

public static class NetworkManager
{
	public static bool isLogin;

	/// <summary> A guest until Login. </summary>
	public static bool isGuestLogin = true;

	public static void Login()
	{
		isLogin = true;
		isGuestLogin = false;
		Console.WriteLine("[NetworkManager] Login: logged in");
	}

	public static void StageClear(int grade, int stage, int level)
	{
		Console.WriteLine($"[NetworkManager] StageClear: grade {grade}, stage {stage}, level {level}");
	}

	public static void QuitGame(bool logout)
	{
		if (logout)
			isLogin = false;
		Console.WriteLine($"[NetworkManager] QuitGame{(logout ? ": logged out" : "")}");
	}
}
