// Stand-in for the COM connection server component (COM_ConnectionServerLib), a COM server that
// talks over sockets and can't be had here. It links the servers of this one process in memory
// and raises every event at once, on the caller's thread. It holds only the members that
// NET_ConnectionServer calls.
using System;
using System.Collections.Generic;

namespace COM_ConnectionServerLib
{
	public class COMConnectionServer
	{
		// The in-process network: open or not, and every server that has joined it.
		static bool s_bOpen;
		static COMConnectionServer s_consumer;
		static List<COMConnectionServer> s_servers = new List<COMConnectionServer>();

		internal List<COMConnectionServer> m_peers = new List<COMConnectionServer>();
		internal List<COMConnection> m_connections = new List<COMConnection>();

		public event Action OnConnect;
		public event Action OnDisConnect;
		public event Action<ushort> OnClientID;
		public event Action<string> OnString;

		public int nSamplingRate;
		public int Type { get; private set; }
		public bool IsConnected
		{
			get { return m_peers.Count > 0; }
		}
		public bool IsProducer
		{
			get { return (Type & 0x1) != 0; }
		}

		public bool InitializeSockets()
		{
			s_bOpen = true;
			return true;
		}

		public void ShutdownSockets()
		{
			foreach( COMConnectionServer server in s_servers )
			{
				bool bLinked = server.IsConnected;
				server.Type = 0;
				server.m_peers.Clear();
				if( bLinked && server.OnDisConnect != null ) server.OnDisConnect();
			}
			s_servers.Clear();
			s_consumer = null;
			s_bOpen = false;
		}

		/// <summary>
		/// The first server to signal becomes the consumer; each later one is a producer linked to it.
		/// </summary>
		public void SignalReady()
		{
			if( !s_bOpen || Type != 0 ) return;
			s_servers.Add( this );
			if( s_consumer == null )
			{
				Type = 0x4;
				s_consumer = this;
				return;
			}
			Type = 0x1;
			m_peers.Add( s_consumer );
			s_consumer.m_peers.Add( this );
			s_consumer.Connected();
			Connected();
		}

		void Connected()
		{
			if( OnConnect != null ) OnConnect();
		}

		public COMConnection CreateConnection( ushort nID )
		{
			COMConnection cc = new COMConnection( this, nID );
			m_connections.Add( cc );
			return cc;
		}

		public void SendStringMessage( string strMsg )
		{
			foreach( COMConnectionServer peer in m_peers ) peer.Receive( strMsg );
		}

		public void SendControlPacket( string strPacket, ushort nSize )
		{
			SendStringMessage( strPacket.Substring( 0, Math.Min( nSize, strPacket.Length ) ) );
		}

		public void SendStreamPacket( string strPacket, ushort nSize )
		{
			SendControlPacket( strPacket, nSize );
		}

		public void SendSamplingRate()
		{
			foreach( COMConnectionServer peer in m_peers ) peer.nSamplingRate = nSamplingRate;
		}

		public void SendClientID( short nID )
		{
			foreach( COMConnectionServer peer in m_peers )
			{
				if( peer.OnClientID != null ) peer.OnClientID( (ushort) nID );
			}
		}

		internal void Receive( string s )
		{
			if( OnString != null ) OnString( s );
		}
	}

	public class COMConnection
	{
		COMConnectionServer m_server;
		float m_fMin = 0, m_fMax = 1;
		bool m_bNormalize;

		public event Action<float> OnSignal;
		public event Action<float> OnThreshold1;
		public event Action<float> OnThreshold2;
		public event Action<float> OnScaleMin;
		public event Action<float> OnScaleMax;

		internal COMConnection( COMConnectionServer server, ushort nID )
		{
			m_server = server;
			ID = nID;
		}

		public int ID { get; private set; }

		/// <summary>
		/// Reaches the connections with the same ID on every linked server; type 0xA (sampling rate)
		/// sets this server's own rate instead.
		/// </summary>
		public void Send_Float( short nType, float f )
		{
			if( nType == 0xA )
			{
				m_server.nSamplingRate = (int) f;
				return;
			}
			foreach( COMConnectionServer peer in m_server.m_peers )
			{
				foreach( COMConnection cc in peer.m_connections )
				{
					if( cc.ID == ID ) cc.Receive( nType, f );
				}
			}
		}

		public void Send_FloatArray( short nType, Array values, ushort nCount )
		{
			for( int i = 0; i < nCount; i++ ) Send_Float( nType, Convert.ToSingle( values.GetValue( i ) ) );
		}

		public void Send_String( short nType, string s )
		{
			m_server.SendStringMessage( s );
		}

		public void SetScale( short nType, float f )
		{
			if( nType == 7 ) m_fMin = f;
			if( nType == 8 ) m_fMax = f;
		}

		public void Normalize( bool bNormalize )
		{
			m_bNormalize = bNormalize;
		}

		void Receive( short nType, float f )
		{
			Action<float> evt = null;
			switch( nType )
			{
				case 3:
					evt = OnSignal;
					if( m_bNormalize ) f = ( f - m_fMin ) / ( m_fMax - m_fMin );
					break;
				case 4: evt = OnThreshold1; break;
				case 5: evt = OnThreshold2; break;
				case 7: evt = OnScaleMin; break;
				case 8: evt = OnScaleMax; break;
			}
			if( evt != null ) evt( f );
		}
	}
}
