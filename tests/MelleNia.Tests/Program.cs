/*
 * Entry point that runs every xUnit test in this assembly in process, one at a time, prints each
 * pass or failure with its stack trace and the totals, and returns 0 only when nothing failed.
 */
using System;
using System.Threading;
using Xunit;
using Xunit.Runners;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelleNia.Tests
{
	/// <summary>
	/// Runs this assembly's tests one at a time and prints "N passed, N failed".
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main()
		{
			int passed = 0, failed = 0;
			var done = new ManualResetEvent(false);
			using (var runner = AssemblyRunner.WithoutAppDomain(typeof(Program).Assembly.Location))
			{
				runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
				runner.OnTestFailed = info =>
				{
					failed++;
					Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
				};
				runner.OnExecutionComplete = info => done.Set();
				runner.Start(parallel: false);
				done.WaitOne();
				// The completion callback can fire before the runner is idle, so this polls until
				// Idle before the using block disposes it.
				while (runner.Status != AssemblyRunnerStatus.Idle)
					Thread.Sleep(100);
			}
			Console.WriteLine(passed + " passed, " + failed + " failed");
			// A run with no passing test counts as failure, so 0 passed and 0 failed returns 1.
			return failed == 0 && passed > 0 ? 0 : 1;
		}
	}
}
