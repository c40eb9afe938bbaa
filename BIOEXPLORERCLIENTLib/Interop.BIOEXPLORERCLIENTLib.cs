/*
 * Declares the BioExplorer client COM class for managed callers and connects .NET event handlers
 * to its outgoing _DBioExplorerClientEvents interface. When a handler is added to one of the
 * provider's twelve events, the provider looks up the COM object's connection point for that
 * interface if it has none yet. It then creates a new sink helper, advises it on that connection
 * point and keeps it in a list. The COM source calls the sink's methods, and each sink forwards a
 * call only through the one delegate it holds. Removing a handler unadvises its helper by cookie,
 * and removing the last helper releases the connection point, so the next add looks it up again.
 */
namespace BIOEXPLORERCLIENTLib
{


    /// <summary>
    /// Sink helper is a helper object that provide an IDispatch wrapper for a custom event interface. 
    /// This class is used by _DBioExplorerClientEvents_EventProvider.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DBioExplorerClientEvents_SinkHelper : _DBioExplorerClientEvents
    {
        /// <summary>
        /// Cookie that Advise writes through an out argument. It stays 0 from the constructor until
        /// that call, and it is public so the provider can pass the field itself as the out target.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate field per event method. The provider sets exactly one of them on each
        /// helper it creates, so a helper forwards a single kind of event and its other eleven
        /// fields stay null.
        /// </summary>
        public _DBioExplorerClientEvents_OnConnectEventHandler m_OnConnectDelegate;
        public _DBioExplorerClientEvents_OnChannelAddedEventHandler m_OnChannelAddedDelegate;
        public _DBioExplorerClientEvents_OnChannelRemovedEventHandler m_OnChannelRemovedDelegate;
        public _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler m_OnChannelSampleRateChangedDelegate;
        public _DBioExplorerClientEvents_OnChannelNameChangedEventHandler m_OnChannelNameChangedDelegate;
        public _DBioExplorerClientEvents_OnChannelSamplesEventHandler m_OnChannelSamplesDelegate;
        public _DBioExplorerClientEvents_OnPlayEventHandler m_OnPlayDelegate;
        public _DBioExplorerClientEvents_OnPauseEventHandler m_OnPauseDelegate;
        public _DBioExplorerClientEvents_OnStopEventHandler m_OnStopDelegate;
        public _DBioExplorerClientEvents_OnServerAddedEventHandler m_OnServerAddedDelegate;
        public _DBioExplorerClientEvents_OnServerRemovedEventHandler m_OnServerRemovedDelegate;
        public _DBioExplorerClientEvents_OnDisconnectEventHandler m_OnDisconnectDelegate;

        /// <summary>
        /// The null check turns each sink method into a no-op on helpers built for a different
        /// event, which is every helper but the ones holding this delegate. ServerName and
        /// hrConnect are passed on unchanged, with no checks here.
        /// </summary>
        public void OnConnect(string ServerName, int hrConnect)
        {
            if (m_OnConnectDelegate != null) m_OnConnectDelegate(ServerName, hrConnect);
        }

        /// <summary>
        /// Forwards the channel ID, name and sample rate exactly as received; nothing is converted
        /// or validated on the way.
        /// </summary>
        public void OnChannelAdded(int ChannelID, string ChannelName, double SampleRate)
        {
            if (m_OnChannelAddedDelegate != null) m_OnChannelAddedDelegate(ChannelID, ChannelName, SampleRate);
        }

        /// <summary>
        /// Same pattern as the other sink methods: one field test, then a direct call of that
        /// delegate.
        /// </summary>
        public void OnChannelRemoved(int ChannelID)
        {
            if (m_OnChannelRemovedDelegate != null) m_OnChannelRemovedDelegate(ChannelID);
        }

        public void OnChannelSampleRateChanged(int ChannelID, double NewSampleRate)
        {
            if (m_OnChannelSampleRateChangedDelegate != null) m_OnChannelSampleRateChangedDelegate(ChannelID, NewSampleRate);
        }

        public void OnChannelNameChanged(int ChannelID, string NewChannelName)
        {
            if (m_OnChannelNameChangedDelegate != null) m_OnChannelNameChangedDelegate(ChannelID, NewChannelName);
        }

        /// <summary>
        /// Buffer is passed by reference straight through, so the handler works on the same storage
        /// location the sink received, and any value the handler assigns to Buffer is seen by the
        /// sink's caller after the call returns. This method neither reads Buffer nor checks
        /// NumSamples.
        /// </summary>
        public void OnChannelSamples(int ChannelID, ref double Buffer, int NumSamples)
        {
            if (m_OnChannelSamplesDelegate != null) m_OnChannelSamplesDelegate(ChannelID, ref Buffer, NumSamples);
        }

        /// <summary>
        /// OnPlay, OnPause, OnStop and OnDisconnect carry no arguments; a handler learns only that
        /// the event happened.
        /// </summary>
        public void OnPlay()
        {
            if (m_OnPlayDelegate != null) m_OnPlayDelegate();
        }

        public void OnPause()
        {
            if (m_OnPauseDelegate != null) m_OnPauseDelegate();
        }

        public void OnStop()
        {
            if (m_OnStopDelegate != null) m_OnStopDelegate();
        }

        /// <summary>
        /// The server name is forwarded as is; an empty or null string reaches the handler
        /// unchanged.
        /// </summary>
        public void OnServerAdded(string ServerName)
        {
            if (m_OnServerAddedDelegate != null) m_OnServerAddedDelegate(ServerName);
        }

        public void OnServerRemoved(string ServerName)
        {
            if (m_OnServerRemovedDelegate != null) m_OnServerRemovedDelegate(ServerName);
        }

        public void OnDisconnect()
        {
            if (m_OnDisconnectDelegate != null) m_OnDisconnectDelegate();
        }

        /// <summary>
        /// Internal, so only code in this assembly creates helpers; in the shown code that is the
        /// provider's add accessors. Every field is set to its default explicitly (cookie 0, all
        /// delegates null), so a new helper ignores every event until the provider assigns its one
        /// delegate.
        /// </summary>
        internal _DBioExplorerClientEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConnectDelegate = null;
            m_OnChannelAddedDelegate = null;
            m_OnChannelRemovedDelegate = null;
            m_OnChannelSampleRateChangedDelegate = null;
            m_OnChannelNameChangedDelegate = null;
            m_OnChannelSamplesDelegate = null;
            m_OnPlayDelegate = null;
            m_OnPauseDelegate = null;
            m_OnStopDelegate = null;
            m_OnServerAddedDelegate = null;
            m_OnServerRemovedDelegate = null;
            m_OnDisconnectDelegate = null;
        }
    }

    /// <summary>
    /// This class uses the IConnectionPointContainer of the COM object to manage the event registration.
    /// It creates one _DBioExplorerClientEvents_SinkHelper for every handler the caller adds
    /// and keeps it until that handler is removed.
    /// </summary>
    sealed internal partial class _DBioExplorerClientEvents_EventProvider : BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_Event, System.IDisposable
    {
        /// <summary>
        /// The COM object given to the constructor, seen as its connection point container. It is
        /// kept for the provider's whole lifetime and queried again each time Init runs.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Connection point for _DBioExplorerClientEvents. It is null before the first add and
        /// again after the last handler is removed; every add accessor tests it to decide whether
        /// Init must run.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Helpers currently advised, one per added handler of any event, in the order they were
        /// added. It is null whenever m_ConnectionPoint is null, and remove accessors test this
        /// field, so a remove before any add does nothing.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Looks up the connection point by the GUID of the _DBioExplorerClientEvents interface
        /// type, then starts an empty helper list. It runs only from add accessors under the
        /// provider lock and replaces both fields, which are both null at that point.
        /// </summary>
        private void Init()
        {
            System.Guid IID_Event = typeof(_DBioExplorerClientEvents).GUID;

            // FindConnectionPoint takes the interface ID by ref and writes the result straight
            // into the field. If the container has no such point, the call throws and the list is
            // not created.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_Event, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Delegate wrapper for API function OnConnect
        /// </summary>
        public event _DBioExplorerClientEvents_OnConnectEventHandler OnConnect
        {
            add
            {
                // Locking on the provider serializes all twelve add and remove accessors, so two
                // accessors never change Init's results, the list or the connection point at the
                // same time.
                lock (this)
                {
                    // Lazy start: the first add, and the first add after the last handler was
                    // removed, runs Init. Later adds reuse the same connection point and list.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // A new helper is made for every add, even for a delegate added before. Adding
                    // one handler twice gives two helpers, two advises and two calls per event.
                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    // If Advise throws, the helper is never stored in the list and the handler is
                    // not added. The cookie must be kept on the helper; the remove accessor has
                    // nothing else to pass to Unadvise.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // The delegate is set only after Advise. A call that reaches the sink before
                    // this line finds the field null and is dropped by the sink's null check.
                    helper.m_OnConnectDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Null when nothing was added yet or the last handler was removed; a remove
                    // then returns quietly instead of failing.
                    if (m_aEventSinkHelpers != null)
                    {
                        // num is the count before removal. It bounds the loop and, when it is 1,
                        // shows that this removal empties the list.
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only this event's field is compared, so a helper holding an equal
                            // delegate for another event is never taken. Delegate Equals compares
                            // target and method, so a new delegate built from the same method and
                            // instance still matches. Only the first match is removed, so a
                            // handler added twice needs two removes.
                            if (helper.m_OnConnectDelegate != null && helper.m_OnConnectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise with the stored cookie tells the COM source to stop
                                // calling this helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with three helpers listed, num is 3, the match is
                                // removed, two remain and the connection point is kept. With one
                                // helper, num is 1, the list is now empty, the connection point is
                                // released, and both fields go back to null for the next add's
                                // Init.
                                if (num == 1)
                                {
                                    // ReleaseComObject drops the runtime wrapper's reference to
                                    // the connection point; the field is cleared at once so no
                                    // later accessor uses the released wrapper.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // The break is required. RemoveAt shifts later items down and
                                // leaves the list shorter than num, so continuing would skip the
                                // next helper and could index past the end.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnChannelAdded
        /// </summary>
        public event _DBioExplorerClientEvents_OnChannelAddedEventHandler OnChannelAdded
        {
            add
            {
                lock (this)
                {
                    // All twelve events share one connection point and one helper list, so a
                    // handler added for any event keeps the connection point alive for all of
                    // them.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // Only the channel-added field is set, so this helper forwards OnChannelAdded
                    // calls and ignores the other eleven event methods.
                    helper.m_OnChannelAddedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnChannelAddedDelegate != null && helper.m_OnChannelAddedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // num counts helpers of every event, not only OnChannelAdded. The
                                // connection point is released only when this removal empties the
                                // shared list.
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnChannelRemoved
        /// </summary>
        public event _DBioExplorerClientEvents_OnChannelRemovedEventHandler OnChannelRemoved
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    // Each helper is advised on its own, so every handler of every event has its
                    // own sink on the connection point. An event call to a helper set up for
                    // another event meets a null field and does nothing.
                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnChannelRemovedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnChannelRemovedDelegate != null && helper.m_OnChannelRemovedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnChannelSampleRateChanged
        /// </summary>
        public event _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler OnChannelSampleRateChanged
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // The helper's other eleven delegate fields keep the nulls set by its
                    // constructor.
                    helper.m_OnChannelSampleRateChangedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Removing null never matches, because Equals is reached only after
                            // the field is found non-null.
                            if (helper.m_OnChannelSampleRateChangedDelegate != null && helper.m_OnChannelSampleRateChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnChannelNameChanged
        /// </summary>
        public event _DBioExplorerClientEvents_OnChannelNameChangedEventHandler OnChannelNameChanged
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    // Advise hands the helper to the COM source as a sink; the helper implements
                    // _DBioExplorerClientEvents, the interface this connection point was found
                    // for.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnChannelNameChangedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnChannelNameChangedDelegate != null && helper.m_OnChannelNameChangedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing the list together with the connection point keeps
                                    // the two fields in step: both null means the next add must
                                    // run Init.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnChannelSamples
        /// </summary>
        public event _DBioExplorerClientEvents_OnChannelSamplesEventHandler OnChannelSamples
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // The handler's ref parameter plays no part here; the provider only stores and
                    // later compares the delegate.
                    helper.m_OnChannelSamplesDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnChannelSamplesDelegate != null && helper.m_OnChannelSamplesDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    // This release runs only when the count was 1 before removal,
                                    // so no other helper is still advised on the connection point
                                    // when it is released.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnPlay
        /// </summary>
        public event _DBioExplorerClientEvents_OnPlayEventHandler OnPlay
        {
            add
            {
                lock (this)
                {
                    // When the connection point exists the list exists too, since Init sets both
                    // and the last remove clears both, so the Add below always has a list.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnPlayDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A handler added for OnPlay can be removed only through this
                            // accessor, because each accessor checks only its own delegate field.
                            if (helper.m_OnPlayDelegate != null && helper.m_OnPlayDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnPause
        /// </summary>
        public event _DBioExplorerClientEvents_OnPauseEventHandler OnPause
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnPauseDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // The search is linear over the helpers of every event in add order,
                            // so the earliest matching add is the one undone.
                            if (helper.m_OnPauseDelegate != null && helper.m_OnPauseDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnStop
        /// </summary>
        public event _DBioExplorerClientEvents_OnStopEventHandler OnStop
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    // Every add calls Advise once, so the number of advised sinks always equals
                    // the list's count while the provider holds a connection point.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnStopDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnStopDelegate != null && helper.m_OnStopDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The index found by the loop is removed from the list first, then
                                // the helper's cookie is unadvised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnServerAdded
        /// </summary>
        public event _DBioExplorerClientEvents_OnServerAddedEventHandler OnServerAdded
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init runs here too if no handler of any event is currently added.
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnServerAddedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Null and non-matching handlers leave the list and the connection
                            // point untouched.
                            if (helper.m_OnServerAddedDelegate != null && helper.m_OnServerAddedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnServerRemoved
        /// </summary>
        public event _DBioExplorerClientEvents_OnServerRemovedEventHandler OnServerRemoved
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // The new helper holds only this delegate, so an OnServerRemoved call reaches
                    // this one handler through this one sink.
                    helper.m_OnServerRemovedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Two different delegates that wrap the same instance method compare
                            // equal, so either one removes the first helper holding such a
                            // delegate.
                            if (helper.m_OnServerRemovedDelegate != null && helper.m_OnServerRemovedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegate wrapper for API function OnDisconnect
        /// </summary>
        public event _DBioExplorerClientEvents_OnDisconnectEventHandler OnDisconnect
        {
            add
            {
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }

                    BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = new BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    // As with every add, a failed Advise leaves the list unchanged, but a
                    // connection point found by Init is kept for later adds.
                    helper.m_OnDisconnectDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int num = m_aEventSinkHelpers.Count;
                        for (int i = 0; i < num; i++)
                        {
                            BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper helper = (BIOEXPLORERCLIENTLib._DBioExplorerClientEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_OnDisconnectDelegate != null && helper.m_OnDisconnectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1)
                                {
                                    // After this line the provider holds no connection point until
                                    // another handler of any event is added.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the COM object; nothing is connected until the first handler is added. The
        /// cast throws InvalidCastException if container does not support
        /// IConnectionPointContainer.
        /// </summary>
        public _DBioExplorerClientEvents_EventProvider(System.Object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        #region IDisposable Members
        /// <summary>
        /// Calls this instance's Finalize directly, then SuppressFinalize so the garbage collector
        /// does not call it a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// COM class of the BioExplorer client.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("512A42D5-82A8-4C74-817C-F21EA7085C27")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("BIOEXPLORERCLIENTLib._DBioExplorerClientEvents\0\0")]
    public class BioExplorerClientClass : _DBioExplorerClient, BioExplorerClient, _DBioExplorerClientEvents_Event
    {

        /// <summary>
        /// The runtime forwards each extern method to the COM object behind this class. PreserveSig
        /// with an Error-marshaled int return hands the HRESULT back as the return value instead of
        /// turning a failure into an exception, so callers must check it; negative values are
        /// failure codes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int Initialize();


        /// <summary>
        /// The DispId values 1 to 7 identify these members on the dispatch interface and must match
        /// the COM side's numbering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int Shutdown();


        /// <summary>
        /// ServerName is marshaled as a BSTR; the int returned is the HRESULT of this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int Connect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ServerName);


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int Disconnect();


        /// <summary>
        /// fAutoConnect is an input-only bool, so nothing is marshaled back into the caller's
        /// variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int SetAutoConnect([System.Runtime.InteropServices.In] bool fAutoConnect);


        /// <summary>
        /// The answer comes back only as the returned int; this declaration has no out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)]
        public virtual extern int IsConnected();


        /// <summary>
        /// With PreserveSig and a void return, this call gives the caller no status value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void ShowLogWindow([System.Runtime.InteropServices.In] bool fShow);


        /// <summary>
        /// The events are extern too, so subscribing runs through the runtime and not through code
        /// in this class.
        /// </summary>
        public virtual extern event _DBioExplorerClientEvents_OnConnectEventHandler OnConnect;

        public virtual extern event _DBioExplorerClientEvents_OnChannelAddedEventHandler OnChannelAdded;

        public virtual extern event _DBioExplorerClientEvents_OnChannelRemovedEventHandler OnChannelRemoved;

        public virtual extern event _DBioExplorerClientEvents_OnChannelSampleRateChangedEventHandler OnChannelSampleRateChanged;

        public virtual extern event _DBioExplorerClientEvents_OnChannelNameChangedEventHandler OnChannelNameChanged;

        /// <summary>
        /// Handlers get the same ref double Buffer and NumSamples arguments the sink helper passes
        /// on.
        /// </summary>
        public virtual extern event _DBioExplorerClientEvents_OnChannelSamplesEventHandler OnChannelSamples;

        public virtual extern event _DBioExplorerClientEvents_OnPlayEventHandler OnPlay;

        public virtual extern event _DBioExplorerClientEvents_OnPauseEventHandler OnPause;

        public virtual extern event _DBioExplorerClientEvents_OnStopEventHandler OnStop;

        public virtual extern event _DBioExplorerClientEvents_OnServerAddedEventHandler OnServerAdded;

        public virtual extern event _DBioExplorerClientEvents_OnServerRemovedEventHandler OnServerRemoved;

        /// <summary>
        /// These twelve events match the twelve events of the provider and the twelve delegate
        /// fields of the sink helper one for one.
        /// </summary>
        public virtual extern event _DBioExplorerClientEvents_OnDisconnectEventHandler OnDisconnect;
    }
}
