/*
 * Checks the ConnectionServer wrapper over a process-wide, in-memory network: the roles set by
 * SignalReady, connect and disconnect events, server messages, sampling rate and values routed by
 * connection ID. xUnit builds a new instance for each test, so the constructor opens the network
 * and Dispose shuts it after every test. Server makes a server that logs each of its events under
 * a name.
 */
using System;
using System.Collections.Generic;
using NET_ConnectionServer;
using Xunit;

namespace Tests
{
	// The stand-in's network is process-wide: these tests run one at a time and leave it shut.
	[Collection("ConnectionServer")]
	public class ConnectionServerTests : IDisposable
	{
		readonly List<string> m_log = new List<string>();

		public ConnectionServerTests()
		{
			ConnectionServer.InitializeSockets();
		}

		public void Dispose()
		{
			ConnectionServer.ShutdownSockets();
		}

		ConnectionServer Server(string name)
		{
			var server = new ConnectionServer();
			server.OnConnect += () => m_log.Add(name + " connect");
			server.OnDisConnect += () => m_log.Add(name + " disconnect");
			server.OnClientID += n => m_log.Add(name + " id " + n);
			server.OnString += s => m_log.Add(name + " " + s);
			server.SignalReady();
			return server;
		}

		[Fact]
		public void ShutdownSocketsDisconnectsLinkedServers()
		{
			Assert.True(ConnectionServer.InitializeSockets());
			ConnectionServer consumer = Server("c"), producer = Server("p");
			ConnectionServer.ShutdownSockets();
			// Connects arrive in joining order, and shutdown disconnects the servers in that same
			// order.
			Assert.Equal(new[] { "c connect", "p connect", "c disconnect", "p disconnect" }, m_log);
			Assert.False(consumer.IsConnected || producer.IsConnected);
		}

		[Fact]
		public void SignalReadyLinksConsumerThenProducer()
		{
			ConnectionServer consumer = Server("c");
			// A consumer alone has no peer, so it is not connected.
			Assert.False(consumer.IsConnected);
			ConnectionServer producer = Server("p");
			Assert.Equal(EConnectionType.CTYPE_CONSUMER, consumer.Type);
			Assert.Equal(EConnectionType.CTYPE_PRODUCER, producer.Type);
			Assert.False(consumer.IsProducer);
			Assert.True(producer.IsProducer);
			Assert.True(consumer.IsConnected && producer.IsConnected);
			Assert.Equal(new[] { "c connect", "p connect" }, m_log);
		}

		[Fact]
		public void ServerMessagesReachThePeer()
		{
			ConnectionServer consumer = Server("c"), producer = Server("p");
			// Drops the two connect entries so that only the messages are compared.
			m_log.Clear();
			producer.SendStringMessage("hello");
			Assert.True(producer.SendControlPacket("control", 4));
			producer.SendStreamPacket("stream", 65539);
			consumer.SendClientID(40000);
			consumer.SendClientID(-5);
			// Sizes and IDs are taken as 16-bit unsigned values: 4 keeps "cont", 65539 wraps to 3
			// and keeps "str", 40000 stays 40000, and -5 becomes 65536 - 5 = 65531.
			Assert.Equal(new[] { "c hello", "c cont", "c str", "p id 40000", "p id 65531" }, m_log);

			// A sampling-rate value sets only the sender's own rate; SendSamplingRate then copies
			// it to the peer.
			producer.CreateConnection(1).Send(EEventType.ETYPE_SAMPLINGRATE, 256);
			Assert.Equal(256, producer.SamplingRate);
			Assert.Equal(0, consumer.SamplingRate);
			producer.SendSamplingRate();
			Assert.Equal(256, consumer.SamplingRate);
		}

		[Fact]
		public void ChannelValuesReachTheConnectionWithTheSameID()
		{
			ConnectionServer consumer = Server("c"), producer = Server("p");
			m_log.Clear();
			Connection sender = producer.CreateConnection(65538);
			// 65538 wraps to 65538 - 65536 = 2, so values reach receiver, and the expected log has
			// no entry for other, whose ID is 3.
			Assert.Equal(2, sender.ID);
			Connection receiver = consumer.CreateConnection(2), other = consumer.CreateConnection(3);
			foreach (var pair in new[] { new { c = receiver, n = "r" }, new { c = other, n = "o" } })
			{
				string n = pair.n;
				pair.c.OnSignal += f => m_log.Add(n + " signal " + f);
				pair.c.OnThreshold1 += f => m_log.Add(n + " t1 " + f);
				pair.c.OnThreshold2 += f => m_log.Add(n + " t2 " + f);
				pair.c.OnScaleMin += f => m_log.Add(n + " min " + f);
				pair.c.OnScaleMax += f => m_log.Add(n + " max " + f);
			}
			Assert.True(sender.Send(EEventType.ETYPE_SIGNAL, 5f));
			sender.Send(EEventType.ETYPE_THRESHOLD1, 1f);
			sender.Send(EEventType.ETYPE_THRESHOLD2, 2f);
			sender.Send(EEventType.ETYPE_SCALEMIN, 3f);
			sender.Send(EEventType.ETYPE_SCALEMAX, 4f);
			// A count of 2 sends only 6 and 7.
			sender.Send(EEventType.ETYPE_SIGNAL, new float[] { 6f, 7f, 8f }, 2);
			// The string goes out as a server message, so it reaches the consumer's OnString and
			// is logged as "c text".
			sender.Send(EEventType.ETYPE_STRING, "text");

			receiver.SetScale(EEventType.ETYPE_SCALEMIN, 10f);
			receiver.SetScale(EEventType.ETYPE_SCALEMAX, 20f);
			receiver.Normalize(true);
			// With the scale set to 10 and 20, normalizing gives (15 - 10) / (20 - 10) = 0.5, and
			// the next send without normalizing gives 15.
			sender.Send(EEventType.ETYPE_SIGNAL, 15f);
			receiver.Normalize(false);
			sender.Send(EEventType.ETYPE_SIGNAL, 15f);
			Assert.Equal(new[] { "r signal 5", "r t1 1", "r t2 2", "r min 3", "r max 4", "r signal 6", "r signal 7", "c text", "r signal 0.5", "r signal 15" }, m_log);
		}
	}
}
