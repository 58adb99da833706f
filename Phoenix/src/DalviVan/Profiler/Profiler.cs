/*
 * Forwards profiler samples to Unity only when running on the thread stored in UnityThread, so
 * nothing is recorded while it is unset; calls to BeginSample and EndSample are removed at compile
 * time wherever ENABLE_PROFILER is not defined.
 */
using System.Threading;
using System.Diagnostics;
using UnityEngine;

namespace DalviVan.Profiler
{
	public class Profiler
	{
		public static Thread UnityThread;

		public static bool EnableProfiler
		{
			get { return UnityEngine.Profiler.enabled; }
			set { UnityEngine.Profiler.enabled = value; }
		}


		[Conditional("ENABLE_PROFILER")]
		public static void BeginSample(string name) {
			if (UnityThread == Thread.CurrentThread) UnityEngine.Profiler.BeginSample(name);
		}

		[Conditional("ENABLE_PROFILER")]
		public static void EndSample() {
			if (UnityThread == Thread.CurrentThread) UnityEngine.Profiler.EndSample();
		}
	}
}
