// Stand-in for UnityEngine.Debug and ILogger (Unity engine): log lines printed while logging is enabled.
using System;

namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public static class Debug
	{
		class Logger : ILogger { public bool logEnabled { get; set; } = true; }
		static readonly ILogger log = new Logger();

		public static ILogger logger => log;

		public static void Log(object message) { if (log.logEnabled) Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { if (log.logEnabled) Console.WriteLine("[error] " + message); }
	}
}
