/*
 * Runs each library once, in order, and prints what comes back. Two linked connection servers pass
 * a signal and a string, and two log lines reach a handler. An embedded resource is opened, the
 * client component raises its events, and a window then shows one contact quality reading. Each
 * part subscribes its handlers before the calls that raise them, and Application.Run blocks until
 * the window is closed, which ends the program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BIOEXPLORERCLIENTLib;
using BioExplorer;
using Emotiv;
using MWSInterfaces;
using MWSPrivateInterfaces;
using NET_ConnectionServer;
using Resources;

namespace Example
{
	static class Program
	{
		/// <summary>
		/// Windows Forms needs the main thread to be in a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// NET_ConnectionServer: a consumer and a producer linked through the stand-in
			ConnectionServer.InitializeSockets();
			ConnectionServer consumer = new ConnectionServer(), producer = new ConnectionServer();
			consumer.OnString += s => Console.WriteLine("consumer got string: " + s);
			// ConnectionServerTests expect the first server to signal to become the consumer, so
			// the consumer signals first.
			consumer.SignalReady();
			producer.SignalReady();
			Connection channel = consumer.CreateConnection(1);
			channel.OnSignal += f => Console.WriteLine("consumer got signal: " + f);
			// Only the consumer's connection with the same ID, 1, receives this value.
			producer.CreateConnection(1).Send(EEventType.ETYPE_SIGNAL, 42.5f);
			producer.SendStringMessage("hello from the producer");
			Console.WriteLine("consumer " + consumer.Type + ", producer " + producer.Type + ", connected: " + producer.IsConnected);
			ConnectionServer.ShutdownSockets();

			// MWSInterfaces: the shared log channel
			PluginLogging.IncomingLogMessage += (line, colour) => Console.WriteLine("log [" + colour.Name + "] " + line);
			PluginLogging.WriteToLog("example started", Color.Green);
			PluginLogging.WriteToLog("a warning line", Color.Orange);

			// Resources: an embedded resource through IMWSResource
			IMWSResource resource = new StreamCapture();
			// The full name with the Resources. prefix is needed, since StreamCaptureTests expect
			// null for the bare file name.
			using (Stream stream = resource.GetResourceStream("Resources.placeholder.png"))
			{
				Console.WriteLine("resource Resources.placeholder.png: " + stream.Length + " bytes");
			}

			// BIOEXPLORERCLIENTLib: the client's events through the stand-in component
			var device = new BioExplorerStandIn();
			BioExplorerClient client = device;
			client.OnConnect += (name, hr) => Console.WriteLine("client connected to " + name + ", hr " + hr);
			client.OnChannelAdded += (id, name, rate) => Console.WriteLine("channel " + id + " " + name + " at " + rate + " Hz");
			client.OnChannelSamples += (int id, ref double first, int count) => Console.WriteLine("channel " + id + ": " + count + " samples, first " + first);
			client.Initialize();
			client.Connect("local");
			device.AddChannel(1, "EEG", 256);
			device.SendSamples(1, new[] { 0.1, 0.2, 0.3 });
			// IsConnected gives 0 while connected, so this prints 0.
			Console.WriteLine("IsConnected: " + client.IsConnected());
			device.Dispose();

			// ContactQualityViewer: a window holding the control, fed with one reading; the example ends when it is closed
			var quality = new EdkDll.EE_EEG_ContactQuality_t[16];
			// i % 4 walks the four qualities in turn: channels 0, 4, 8 and 12 get
			// EEG_CQ_NO_SIGNAL, and channel 3 gets EEG_CQ_GOOD.
			for (int i = 0; i < quality.Length; i++) quality[i] = (EdkDll.EE_EEG_ContactQuality_t)(i % 4);
			var viewer = new ContactQualityViewer.ContactQualityViewer();
			var form = new Form { Text = "Contact quality", ClientSize = viewer.Size };
			form.Controls.Add(viewer);
			form.Shown += (sender, e) => viewer.UpdateEmoState(new EmoState(EdkDll.EE_SignalStrength_t.GOOD_SIGNAL, quality));
			Console.WriteLine("contact quality window open; close it to end");
			Application.Run(form);
		}
	}
}
