using System;
using System.Drawing;
using MWSInterfaces;

namespace Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// 003_MWSInterfaces: the shared log channel
			PluginLogging.IncomingLogMessage += (line, colour) => Console.WriteLine("log [" + colour.Name + "] " + line);
			PluginLogging.WriteToLog("example started", Color.Green);
			PluginLogging.WriteToLog("a warning line", Color.Orange);
		}
	}
}
