/*
 * Wraps a COM connection server in .NET types. ConnectionServer relays the COM object's connect,
 * disconnect, client-ID and string events to its own events. It passes sends and property reads
 * straight through, narrowing int arguments to the ushort or short the COM methods take.
 * Connection instances are made only through CreateConnection, which sets their internal COM
 * connection before wiring its handlers. Each Connection relays float events and tags what it
 * sends with an EEventType code cast to short.
 */
using COM_ConnectionServerLib;

namespace NET_ConnectionServer
{
	public enum EConnectionType
	{
		/// <summary>
		/// The values are distinct powers of two, so they can be tested as bit flags.
		/// </summary>
		CTYPE_PRODUCER				= 0x1,
		CTYPE_PRODUCER_TCPSTRING	= 0x2,
		CTYPE_CONSUMER				= 0x4
	};

	public enum EEventType
	{
		/// <summary>
		/// Each value is cast to short and passed as the event code to the COM Send and SetScale
		/// calls.
		/// </summary>
		ETYPE_INIT				= 0x0,
		ETYPE_CLOSE				= 0x1,
		ETYPE_CONNECTION		= 0x2,
		ETYPE_SIGNAL			= 0x3,
		ETYPE_THRESHOLD1		= 0x4,
		ETYPE_THRESHOLD2		= 0x5,
		ETYPE_CLIENTID			= 0x6,
		ETYPE_SCALEMIN			= 0x7,
		ETYPE_SCALEMAX			= 0x8,
		ETYPE_STRING			= 0x9,
		ETYPE_SAMPLINGRATE		= 0xA,
		ETYPE_PROBE				= 0xB,
	};

	public class ConnectionServer
	{
		public delegate void evtVoid();
		public delegate void evtInt( int n );
		public delegate void evtString( string s );

		public ConnectionServer()
		{
			m_ccs = new COMConnectionServer();
			m_ccs.OnConnect += m_ccs_OnConnect;
			m_ccs.OnDisConnect += m_ccs_OnDisConnect;
			m_ccs.OnClientID += m_ccs_OnClientID;
			m_ccs.OnString += m_ccs_OnString;
		}

		public event evtVoid OnConnect;
		public event evtVoid OnDisConnect;
		public event evtInt OnClientID;
		public event evtString OnString;

		private void m_ccs_OnConnect()
		{
			// The null check skips raising the event when nothing has subscribed.
			if( OnConnect != null ) OnConnect();
		}

		private void m_ccs_OnDisConnect()
		{
			if( OnDisConnect != null ) OnDisConnect();
		}

		private void m_ccs_OnClientID( ushort nClientID )
		{
			// The ushort client ID widens to int without loss.
			if( OnClientID != null ) OnClientID(nClientID);
		}

		private void m_ccs_OnString( string sMessage )
		{
			if( OnString != null ) OnString( sMessage );
		}

		#region Public Methods
		public Connection CreateConnection( int nConnectionID )
		{
			Connection cc = new Connection();
			// In an unchecked context the ushort cast wraps: 65537 becomes 1.
			cc.m_cc = m_ccs.CreateConnection( (ushort) nConnectionID );
			// Called after m_cc is assigned, so the handler setup has a COM connection to attach
			// to.
			cc.SetUpEventHandlers();
			return cc;
		}
		public void SignalReady()
		{
			m_ccs.SignalReady();
		}
		public void SendStringMessage( string strMsg )
		{
			m_ccs.SendStringMessage( strMsg );
		}
		public bool SendControlPacket( string strPacket, int nBufferSize )
		{
			m_ccs.SendControlPacket( strPacket, (ushort) nBufferSize );
			// Returns true whatever the COM call did.
			return true;
		}
		public void SendStreamPacket( string strPacket, int nBufferSize )
		{
			m_ccs.SendStreamPacket( strPacket, (ushort) nBufferSize );
		}
		public void SendSamplingRate()
		{
			m_ccs.SendSamplingRate();
		}
		public void SendClientID( int nClientID )
		{
			// The short cast wraps outside -32768..32767, so 40000 is sent as -25536.
			m_ccs.SendClientID( (short) nClientID );
		}
		#endregion
		#region Public Members
		public int SamplingRate
		{
			get
			{
				return m_ccs.nSamplingRate;
			}
		}
		public bool IsConnected
		{
			get
			{
				return m_ccs.IsConnected;
			}
		}
		public bool IsProducer
		{
			get
			{
				return m_ccs.IsProducer;
			}
		}
		public EConnectionType Type
		{
			get
			{
				// The COM integer is cast unchecked, so a value matching no single member passes
				// through unchanged.
				return (EConnectionType) m_ccs.Type;
			}
		}
		#endregion
		#region Static
		public static bool InitializeSockets()
		{
			// Uses a temporary COM instance, separate from any server's m_ccs.
			COMConnectionServer ccs = new COMConnectionServer();
			return ccs.InitializeSockets();
		}

		public static void ShutdownSockets()
		{
			COMConnectionServer ccs = new COMConnectionServer();
			ccs.ShutdownSockets();
		}
		#endregion
		#region Internal Members
		internal COMConnectionServer m_ccs;
		#endregion
	};

	public partial class Connection
	{
		public delegate void evtFloat( float f );

		// only ConnectionServer can create
		internal Connection() {}

		public event evtFloat OnSignal;
		public event evtFloat OnThreshold1;
		public event evtFloat OnThreshold2;
		public event evtFloat OnScaleMin;
		public event evtFloat OnScaleMax;

		private void m_cc_OnSignal(float f)
		{
			if( OnSignal != null ) OnSignal( f );
		}

		private void m_cc_OnThreshold1(float f)
		{
			if( OnThreshold1 != null ) OnThreshold1( f );
		}

		private void m_cc_OnThreshold2(float f)
		{
			if( OnThreshold2 != null ) OnThreshold2( f );
		}

		private void m_cc_OnScaleMin(float f)
		{
			if( OnScaleMin != null ) OnScaleMin( f );
		}

		private void m_cc_OnScaleMax(float f)
		{
			if( OnScaleMax != null ) OnScaleMax( f );
		}

		#region Public Members
		public int ID
		{
			get
			{
				return m_cc.ID;
			}
		}
		#endregion

		#region Public Methods
		public virtual bool Send( EEventType eType, float fSend )
		{
			// Like the other Send overloads, this returns true without checking the COM call.
			m_cc.Send_Float( (short) eType, fSend );
			return true;
		}
		public virtual bool Send( EEventType eType, string strMessage )
		{
			m_cc.Send_String( (short) eType, strMessage );
			return true;
		}
		public virtual bool Send( EEventType eType, System.Array floatValues, int nSampleCount )
		{
			// The sample count is narrowed to ushort, and floatValues is passed on as an untyped
			// array.
			m_cc.Send_FloatArray( (short) eType, floatValues, (ushort) nSampleCount );
			return true;
		}
		public void SetScale( EEventType eType, float fNewValue )
		{
			m_cc.SetScale( (short) eType, fNewValue );
		}
		public void Normalize( bool bNormalize )
		{
			m_cc.Normalize( bNormalize );
		}

		#endregion
		#region Internal Members
		internal COMConnection m_cc;
		#endregion
	};
}
