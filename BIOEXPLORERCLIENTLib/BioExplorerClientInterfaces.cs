/*
 * Declares the COM dispatch contracts for a client object and for the events it raises, plus one
 * delegate per event. Calls on _DBioExplorerClient go through IDispatch by dispatch ID. The object
 * reports connection, channel, transport and server changes back through
 * _DBioExplorerClientEvents.
 */
namespace BIOEXPLORERCLIENTLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is dispatch-only, each call is made by its DispId, not by member
    /// order. The DispId values must stay equal to the ones the COM object publishes: reordering
    /// members changes nothing, but renumbering breaks calls.
    /// </summary>
    [ComImport, Guid("B529EBBC-65AF-45FC-8E57-D7B5C0156CB2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DBioExplorerClient
    {
        /// <summary>
        /// PreserveSig with Error return marshaling hands the HRESULT back as a plain int instead
        /// of turning a failure into an exception, so callers must check the returned code
        /// themselves.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Error)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Initialize();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Shutdown();
        /// <summary>
        /// The server name is marshaled as a BSTR, and a failure shows only in the returned code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Connect([MarshalAs(UnmanagedType.BStr)] string ServerName);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        int Disconnect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Error)]
        [DispId(5)]
        int SetAutoConnect(bool fAutoConnect);
        /// <summary>
        /// Connection state comes back as a status code rather than a bool, so which codes mean
        /// connected is set by the COM object, not by this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Error)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        int IsConnected();
        /// <summary>
        /// This is the only member without a returned code, so a caller cannot tell from the call
        /// whether showing or hiding the log window worked.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ShowLogWindow(bool fShow);
    }

    /// <summary>
    /// The COM object invokes these sink members by DispId, so DispIds 1 through 12 must match the
    /// object's for each event to reach the right handler.
    /// </summary>
    [Guid("ACF42B83-D1C6-445A-868A-7127C9EF35B5"), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBioExplorerClientEvents
    {
        /// <summary>
        /// hrConnect is marshaled as an HRESULT, so a handler learns whether the connection to
        /// ServerName succeeded from that code.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnConnect([MarshalAs(UnmanagedType.BStr)] string ServerName, [MarshalAs(UnmanagedType.Error)] int hrConnect);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnChannelAdded(int ChannelID, [MarshalAs(UnmanagedType.BStr)] string Name, double SampleRate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnChannelRemoved(int ChannelID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnChannelSampleRateChanged(int ChannelID, double SampleRate);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnChannelNameChanged(int ChannelID, [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Samples is declared by reference as a single double next to SampleCount, and the
        /// matching delegate keeps the same by-ref shape, so the two must change together.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnChannelSamples(int ChannelID, ref double Samples, int SampleCount);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnPlay();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnPause();
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnStop();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OnServerAdded([MarshalAs(UnmanagedType.BStr)] string ServerName);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnServerRemoved([MarshalAs(UnmanagedType.BStr)] string ServerName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OnDisconnect();
    }

    /// <summary>
    /// Each delegate is hidden from COM and keeps the parameter list and marshaling of the event
    /// named in its suffix.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnChannelAddedEventHandler(int ChannelID, [MarshalAs(UnmanagedType.BStr)] string Name, double SampleRate);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnChannelNameChangedEventHandler(int ChannelID, [MarshalAs(UnmanagedType.BStr)] string Name);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnChannelRemovedEventHandler(int ChannelID);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler(int ChannelID, double SampleRate);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnChannelSamplesEventHandler(int ChannelID, ref double Samples, int SampleCount);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnConnectEventHandler([MarshalAs(UnmanagedType.BStr)] string ServerName, [MarshalAs(UnmanagedType.Error)] int hrConnect);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnDisconnectEventHandler();

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnPauseEventHandler();

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnPlayEventHandler();

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnServerAddedEventHandler([MarshalAs(UnmanagedType.BStr)] string ServerName);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnServerRemovedEventHandler([MarshalAs(UnmanagedType.BStr)] string ServerName);

    [ComVisible(false)]
    public delegate void _DBioExplorerClientEvents_OnStopEventHandler();
}
