// A plain stand-in for the biofeedback client component and for the event hookup that the COM
// runtime does; neither exists here, since no COM object can be created on this machine. It is a
// BioExplorerClient with one connection point for _DBioExplorerClientEvents, and its events go
// through the provider that the runtime would make. AddChannel and SendSamples stand for the device.
namespace BioExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using BIOEXPLORERCLIENTLib;

    public sealed class BioExplorerStandIn : BioExplorerClient, IConnectionPointContainer, IConnectionPoint, IDisposable
    {
        readonly Dictionary<int, _DBioExplorerClientEvents> m_sinks = new Dictionary<int, _DBioExplorerClientEvents>();
        readonly List<Tuple<int, string, double>> m_channels = new List<Tuple<int, string, double>>();
        readonly _DBioExplorerClientEvents_Event m_events;
        int m_nextCookie;
        bool m_connected;

        public BioExplorerStandIn()
        {
            // The runtime finds the provider through [ComEventInterface] and hands it the component.
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DBioExplorerClientEvents_Event), typeof(ComEventInterfaceAttribute));
            m_events = (_DBioExplorerClientEvents_Event)Activator.CreateInstance(attribute.EventProvider, this);
        }

        public int Initialize() { return 0; }
        public int Shutdown() { return 0; }
        public int SetAutoConnect(bool fAutoConnect) { return 0; }
        public int IsConnected() { return m_connected ? 0 : 1; }
        public void ShowLogWindow(bool fShow) { }

        public int Connect(string ServerName)
        {
            m_connected = true;
            Raise(sink => sink.OnConnect(ServerName, 0));
            foreach (var channel in m_channels)
            {
                Raise(sink => sink.OnChannelAdded(channel.Item1, channel.Item2, channel.Item3));
            }
            return 0;
        }

        public int Disconnect()
        {
            m_connected = false;
            Raise(sink => sink.OnDisconnect());
            return 0;
        }

        public void AddChannel(int ChannelID, string Name, double SampleRate)
        {
            m_channels.Add(Tuple.Create(ChannelID, Name, SampleRate));
            if (m_connected) Raise(sink => sink.OnChannelAdded(ChannelID, Name, SampleRate));
        }

        public void SendSamples(int ChannelID, double[] Samples)
        {
            Raise(sink => sink.OnChannelSamples(ChannelID, ref Samples[0], Samples.Length));
        }

        /// <summary>
        /// Stands for the runtime releasing the COM object: the provider lets go of every sink.
        /// </summary>
        public void Dispose()
        {
            ((IDisposable)m_events).Dispose();
        }

        void Raise(Action<_DBioExplorerClientEvents> call)
        {
            foreach (var sink in m_sinks.Values.ToArray()) call(sink);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DBioExplorerClientEvents).GUID) throw new COMException("No such connection point", unchecked((int)0x80040200));
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++m_nextCookie;
            // In this stub a sink without _DBioExplorerClientEvents makes this cast throw
            // InvalidCastException, whereas a COM connection point returns
            // CONNECT_E_CANNOTCONNECT.
            m_sinks.Add(pdwCookie, (_DBioExplorerClientEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here, unlike a COM connection point, which
            // fails with CONNECT_E_NOCONNECTION.
            m_sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
        /// <summary>
        /// GetConnectionInterface and GetConnectionPointContainer throw NotSupportedException in
        /// this stub, whereas a COM connection point gives back its outgoing interface's IID and
        /// its container.
        /// </summary>
        public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }

        public event _DBioExplorerClientEvents_OnConnectEventHandler OnConnect { add { m_events.OnConnect += value; } remove { m_events.OnConnect -= value; } }
        public event _DBioExplorerClientEvents_OnChannelAddedEventHandler OnChannelAdded { add { m_events.OnChannelAdded += value; } remove { m_events.OnChannelAdded -= value; } }
        public event _DBioExplorerClientEvents_OnChannelRemovedEventHandler OnChannelRemoved { add { m_events.OnChannelRemoved += value; } remove { m_events.OnChannelRemoved -= value; } }
        public event _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler OnChannelSampleRateChanged { add { m_events.OnChannelSampleRateChanged += value; } remove { m_events.OnChannelSampleRateChanged -= value; } }
        public event _DBioExplorerClientEvents_OnChannelNameChangedEventHandler OnChannelNameChanged { add { m_events.OnChannelNameChanged += value; } remove { m_events.OnChannelNameChanged -= value; } }
        public event _DBioExplorerClientEvents_OnChannelSamplesEventHandler OnChannelSamples { add { m_events.OnChannelSamples += value; } remove { m_events.OnChannelSamples -= value; } }
        public event _DBioExplorerClientEvents_OnPlayEventHandler OnPlay { add { m_events.OnPlay += value; } remove { m_events.OnPlay -= value; } }
        public event _DBioExplorerClientEvents_OnPauseEventHandler OnPause { add { m_events.OnPause += value; } remove { m_events.OnPause -= value; } }
        public event _DBioExplorerClientEvents_OnStopEventHandler OnStop { add { m_events.OnStop += value; } remove { m_events.OnStop -= value; } }
        public event _DBioExplorerClientEvents_OnServerAddedEventHandler OnServerAdded { add { m_events.OnServerAdded += value; } remove { m_events.OnServerAdded -= value; } }
        public event _DBioExplorerClientEvents_OnServerRemovedEventHandler OnServerRemoved { add { m_events.OnServerRemoved += value; } remove { m_events.OnServerRemoved -= value; } }
        public event _DBioExplorerClientEvents_OnDisconnectEventHandler OnDisconnect { add { m_events.OnDisconnect += value; } remove { m_events.OnDisconnect -= value; } }
    }
}
