// Stands in for UnityEngine.AndroidJavaObject and AndroidJavaClass: no device here, the package manager knows no other installed app.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Call<T>(string methodName, params object[] args) => (T)(object)(methodName switch
		{
			"getPackageManager" => new AndroidJavaObject("android.content.pm.PackageManager"),
			"getLaunchIntentForPackage" => null,   // no app of that package is installed: Android answers null
			_ => throw new ArgumentException("no Java method " + methodName + " on " + className)
		});
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) => fieldName == "currentActivity"
			? (T)(object)new AndroidJavaObject("android.app.Activity")
			: throw new ArgumentException("no static field " + fieldName);
	}
}
