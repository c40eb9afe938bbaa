using System;
using System.Drawing;
using System.IO;
using MWSInterfaces;
using MWSPrivateInterfaces;
using Resources;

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

			// 004_Resources: an embedded resource through IMWSResource
			IMWSResource resource = new StreamCapture();
			using (Stream stream = resource.GetResourceStream("Resources.placeholder.png"))
			{
				Console.WriteLine("resource Resources.placeholder.png: " + stream.Length + " bytes");
			}
		}
	}
}
