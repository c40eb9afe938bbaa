using System;
using System.Drawing;
using System.IO;
using MWSInterfaces;
using NET_ConnectionServer;
using MWSPrivateInterfaces;
using Resources;

namespace Example
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// 001_NETConnectionServer: a consumer and a producer linked through the stand-in
			ConnectionServer.InitializeSockets();
			ConnectionServer consumer = new ConnectionServer(), producer = new ConnectionServer();
			consumer.OnString += s => Console.WriteLine("consumer got string: " + s);
			consumer.SignalReady();
			producer.SignalReady();
			Connection channel = consumer.CreateConnection(1);
			channel.OnSignal += f => Console.WriteLine("consumer got signal: " + f);
			producer.CreateConnection(1).Send(EEventType.ETYPE_SIGNAL, 42.5f);
			producer.SendStringMessage("hello from the producer");
			Console.WriteLine("consumer " + consumer.Type + ", producer " + producer.Type + ", connected: " + producer.IsConnected);
			ConnectionServer.ShutdownSockets();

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
