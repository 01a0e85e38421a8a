// Stand-in for Unity's Android bridge and the phone's billing activity behind it (not Unity, not the billing
// SDK). The activity never pays: DoMMBilling answers unpaid, on the next frame, by sending the named object's
// named method a message that does not start with "1", as UnitySendMessage would.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			if(methodName != "DoMMBilling"){
				return;
			}
			string target = (string)args[args.Length - 2];
			string method = (string)args[args.Length - 1];
			Player.Later(() => {
				GameObject receiver = GameObject.Find(target);
				if(receiver != null){
					receiver.Send(method, new object[] { "0,not paid (billing stand-in)" });
				}
			});
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return (FieldType)(object)new AndroidJavaObject();
		}
	}
}
