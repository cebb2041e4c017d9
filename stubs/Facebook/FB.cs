// Stand-in for the Facebook SDK for Unity: no server is reached. Login succeeds unless the player is set offline;
// a feed post prints what was posted.
using System;
using UnityEngine;

public class FBResult
{
	public string Error;
}

public class FB
{
	public static bool offline;
	public static bool IsLoggedIn;

	public static void Init(Action onInitComplete)
	{
		Debug.Log("Facebook: initialised");
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		// Scope is ignored here; the real SDK asks for those permissions.
		IsLoggedIn = !offline;
		callback(new FBResult { Error = offline ? "Facebook: no connection" : null });
	}

	public static void Feed(string message)
	{
		Debug.Log("Facebook: posted \"" + message + "\"");
	}
}
