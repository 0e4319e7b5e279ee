// Stand-in for the Prime31 Facebook plug-in's FacebookBinding and ResultLogger: log what they are given;
// nobody is ever signed in to Facebook here.
using UnityEngine;

public static class FacebookBinding
{
	public static void init(string appId) => Debug.Log("Facebook: init " + appId);
	public static bool isSessionValid() => false;
}

public static class ResultLogger
{
	public static void logObject(object result) => Debug.Log("Result: " + result);
}
