/*
 * Bridges the game to Java code on Android. A single lazily created BuyTools instance has methods
 * that each fetch the current activity from com.unity3d.player.UnityPlayer and call a method on it
 * with the given arguments. The DoMMBilling overloads differ only in whether an item count is
 * passed, so the Java side needs a method matching each argument list, because
 * AndroidJavaObject.Call resolves by name and argument types.
 */
using UnityEngine;

public class BuyTools
{
	private static BuyTools _instance = null;
	
	public static BuyTools Instance
	{
		get
		{
			// The instance is created on first access, and every caller then shares it; it holds
			// no state of its own.
			if(_instance == null)
			{
				_instance = new BuyTools();
			}
			return _instance;
		}
	}

	public void initMMIAP(string appID,string appKEY)
	{

		// The using blocks release the JNI references to the class and the activity after each
		// call.
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("initMMIAP", appID, appKEY);
			}
		}
	}

	public void DoMMBilling(string payCode, string gameObject, string runtimeScriptMethod)
	{

		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("DoMMBilling", payCode, gameObject, runtimeScriptMethod);
			}
		}
	}	

	public void DoMMBilling(string payCode, int itemNum, string gameObject, string runtimeScriptMethod)
	{
		
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("DoMMBilling", payCode, itemNum, gameObject, runtimeScriptMethod);
			}
		}
	}	

	public void sendSmsAndroid(string CPID, string CPServiceID, string ConsumeCode,string destinationAddress, string CPParam)
	{

			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("DoMMBilling", CPID, CPServiceID, ConsumeCode,destinationAddress, CPParam);
				}
			}
	} 
}
