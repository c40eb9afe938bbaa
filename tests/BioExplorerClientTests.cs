/*
 * Drives BioExplorerStandIn through the BioExplorerClient interface and checks that handlers added
 * to its events see, in order, what it raises through the event provider and the sinks that the
 * provider advises. Each handler appends to m_log, which starts empty in every test because xUnit
 * makes a new class instance for each fact.
 */
using System.Collections.Generic;
using BIOEXPLORERCLIENTLib;
using BioExplorer;
using Xunit;

namespace Tests
{
	public class BioExplorerClientTests
	{
		readonly List<string> m_log = new List<string>();

		[Fact]
		public void HandlersReceiveWhatTheComponentRaises()
		{
			BioExplorerClient client = new BioExplorerStandIn();
			client.OnConnect += (name, hr) => m_log.Add("connect " + name + " " + hr);
			client.OnChannelAdded += (id, name, rate) => m_log.Add("channel " + id + " " + name + " " + rate);
			// The handler writes -1 through the ref, which lands in samples[0] and is checked by
			// the last assertion.
			client.OnChannelSamples += (int id, ref double first, int count) =>
			{
				m_log.Add("samples " + id + " " + first + " " + count);
				first = -1;
			};
			client.OnDisconnect += () => m_log.Add("disconnect");
			Assert.Equal(0, client.Initialize());
			Assert.Equal(0, client.SetAutoConnect(true));
			// 1 means not connected and 0 means connected.
			Assert.Equal(1, client.IsConnected());
			((BioExplorerStandIn)client).AddChannel(1, "EEG", 256);
			// Connect raises OnConnect and then OnChannelAdded for channel 1, which was added
			// while disconnected.
			Assert.Equal(0, client.Connect("local"));
			Assert.Equal(0, client.IsConnected());
			((BioExplorerStandIn)client).AddChannel(2, "EMG", 128);
			var samples = new[] { 0.25, 0.5, 0.75 };
			((BioExplorerStandIn)client).SendSamples(1, samples);
			client.ShowLogWindow(true);
			Assert.Equal(0, client.Disconnect());
			Assert.Equal(1, client.IsConnected());
			Assert.Equal(0, client.Shutdown());
			Assert.Equal(new[] { "connect local 0", "channel 1 EEG 256", "channel 2 EMG 128", "samples 1 0.25 3", "disconnect" }, m_log);
			Assert.Equal(-1, samples[0]);
		}

		[Fact]
		public void RemovingOneOfTwoHandlersLeavesTheOther()
		{
			BioExplorerClient client = new BioExplorerStandIn();
			_DBioExplorerClientEvents_OnDisconnectEventHandler first = () => m_log.Add("first");
			client.OnDisconnect += first;
			client.OnDisconnect += () => m_log.Add("second");
			client.OnDisconnect -= first;
			client.Disconnect();
			Assert.Equal(new[] { "second" }, m_log);
		}

		[Fact]
		public void DisposingTheComponentUnadvisesEverySink()
		{
			var client = new BioExplorerStandIn();
			client.OnConnect += (name, hr) => m_log.Add("connect");
			client.OnDisconnect += () => m_log.Add("disconnect");
			// Disposing before Connect unadvises both sinks, so neither event reaches a handler.
			client.Dispose();
			client.Connect("local");
			client.Disconnect();
			Assert.Empty(m_log);
		}
	}
}
