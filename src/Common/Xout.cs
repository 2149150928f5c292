using System;
using System.Diagnostics;

namespace SyvoRix.VS10X.Common
{
	#region Xout
	/// <summary>The log that every catch and check writes to, through .NET tracing</summary>
	public static class Xout
	{
		#region Public Functions

		/// <summary>Log an information line</summary>
		/// <param name="format">Composite format string</param>
		/// <param name="args">Values for the format string</param>
		public static void LogInf(string format, params object[] args)
		{
			Trace.TraceInformation(format, args);
		}

		/// <summary>Log an exception</summary>
		/// <param name="exception">The exception that was caught</param>
		public static void LogExc(Exception exception)
		{
			Trace.TraceError("{0}", exception);
		}

		#endregion
	}
	#endregion
}
