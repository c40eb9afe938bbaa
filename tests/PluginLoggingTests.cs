/*
 * Checks that each PluginLogging.WriteToLog call reaches every handler on the static
 * IncomingLogMessage event, in call order, and that writing with no handler does not throw.
 * Handlers are removed in finally because the static event would otherwise keep them for later
 * tests.
 */
using System.Collections.Generic;
using System.Drawing;
using MWSInterfaces;
using Xunit;

namespace Tests
{
	public class PluginLoggingTests
	{
		[Fact]
		public void WriteToLogReachesEverySubscriber()
		{
			var first = new List<string>();
			var second = new List<string>();
			PluginLogging.WriteToLogHandler a = (line, colour) => first.Add(line + "/" + colour.Name);
			PluginLogging.WriteToLogHandler b = (line, colour) => second.Add(line + "/" + colour.Name);
			PluginLogging.IncomingLogMessage += a;
			PluginLogging.IncomingLogMessage += b;
			try
			{
				PluginLogging.WriteToLog("started", Color.Green);
				PluginLogging.WriteToLog("failed", Color.Red);
			}
			finally
			{
				PluginLogging.IncomingLogMessage -= a;
				PluginLogging.IncomingLogMessage -= b;
			}
			Assert.Equal(new[] { "started/Green", "failed/Red" }, first);
			Assert.Equal(first, second);
		}

		[Fact]
		public void WriteToLogWithNoSubscriberDoesNothing()
		{
			PluginLogging.WriteToLog("nobody listens", Color.Black);
		}
	}
}
