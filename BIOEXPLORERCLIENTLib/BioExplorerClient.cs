namespace BIOEXPLORERCLIENTLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The component's class interface: its methods and its events on one type.
    /// </summary>
    [ComImport, Guid("B529EBBC-65AF-45FC-8E57-D7B5C0156CB2")]
    [CoClass(typeof(BioExplorerClientClass))]
    public interface BioExplorerClient : _DBioExplorerClient, _DBioExplorerClientEvents_Event
    {
    }

    /// <summary>
    /// The events of _DBioExplorerClientEvents. The runtime hooks them up through the provider
    /// named here.
    /// </summary>
    [ComEventInterface(typeof(_DBioExplorerClientEvents), typeof(_DBioExplorerClientEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _DBioExplorerClientEvents_Event
    {
        event _DBioExplorerClientEvents_OnConnectEventHandler OnConnect;
        event _DBioExplorerClientEvents_OnChannelAddedEventHandler OnChannelAdded;
        event _DBioExplorerClientEvents_OnChannelRemovedEventHandler OnChannelRemoved;
        event _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler OnChannelSampleRateChanged;
        event _DBioExplorerClientEvents_OnChannelNameChangedEventHandler OnChannelNameChanged;
        event _DBioExplorerClientEvents_OnChannelSamplesEventHandler OnChannelSamples;
        event _DBioExplorerClientEvents_OnPlayEventHandler OnPlay;
        event _DBioExplorerClientEvents_OnPauseEventHandler OnPause;
        event _DBioExplorerClientEvents_OnStopEventHandler OnStop;
        event _DBioExplorerClientEvents_OnServerAddedEventHandler OnServerAdded;
        event _DBioExplorerClientEvents_OnServerRemovedEventHandler OnServerRemoved;
        event _DBioExplorerClientEvents_OnDisconnectEventHandler OnDisconnect;
    }

    sealed internal partial class _DBioExplorerClientEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every helper still advised and releases the connection point. It serves
        /// finalization too, so it lets no exception out.
        /// </summary>
#pragma warning disable 0465 // a plain method, as Dispose calls it; no destructor is meant
        public void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        foreach (_DBioExplorerClientEvents_SinkHelper helper in m_aEventSinkHelpers)
                        {
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (System.Exception)
                {
                }
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
