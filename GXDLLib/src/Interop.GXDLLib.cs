/*
 * Connects .NET event handlers to a COM object's connection point for six events:
 * ProgressUncompress, UncompressList, ProgressInsert, ProgressDownload, ReceiveList and
 * ReceiveEnd. Each add_ method advises a new sink helper that holds one delegate and its cookie,
 * and keeps that helper in a shared list. Each remove_ method finds the first helper holding an
 * equal delegate, drops it from the list and unadvises its cookie. The connection point is looked
 * up lazily on the first add and released when the last helper of any event is removed, so the
 * next add looks it up again. Every add and remove locks on the instance, so the list, the cookies
 * and the connection point change together.
 */
namespace GXDLLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal sealed partial class _ICommunicatorEvents_EventProvider : _ICommunicatorEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used by Init each time the connection point has to be
        /// looked up again.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers for all six events in one list, in the order they were added; null before
        /// the first add and after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last removal; add_ methods test it to
        /// decide whether Init must run.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add_ methods, inside their lock, when no connection point is held;
        /// it also replaces the helper list with a new empty one.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint cp = null;
            // Interface id of the event interface whose connection point is requested from the
            // container.
            Guid g = new Guid(new byte[] { 0xBC, 0x73, 58, 0xE9, 0x4C, 12, 0xFF, 0x41, 0x98, 130, 0x61, 0xEB, 0xFF, 0x92, 120, 0x40 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out cp);
            this.m_ConnectionPoint = (UCOMIConnectionPoint) cp;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call creates its own sink and its own Advise, so one COM connection exists per
        /// subscribed delegate, not per event.
        /// </summary>
        public void add_ProgressUncompress(_ICommunicatorEvents_ProgressUncompressEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the sink to the COM source and returns the cookie that Unadvise
                // needs later to disconnect exactly this sink.
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                // The cookie is stored on the helper because the remove_ methods only have the
                // delegate and must find the cookie through it.
                sinks.m_dwCookie = cookie;
                sinks.m_ProgressUncompressDelegate = value;
                // The helper is listed only after Advise has returned, so if Advise throws, the
                // list is left unchanged.
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Same steps as add_ProgressUncompress, but the helper carries only the UncompressList
        /// delegate.
        /// </summary>
        public void add_UncompressList(_ICommunicatorEvents_UncompressListEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                sinks.m_dwCookie = cookie;
                sinks.m_UncompressListDelegate = value;
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Same lazy Init, Advise and cookie steps, storing the ProgressInsert delegate on a new
        /// helper.
        /// </summary>
        public void add_ProgressInsert(_ICommunicatorEvents_ProgressInsertEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                sinks.m_dwCookie = cookie;
                sinks.m_ProgressInsertDelegate = value;
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Same pattern; one new advised helper per ProgressDownload handler.
        /// </summary>
        public void add_ProgressDownload(_ICommunicatorEvents_ProgressDownloadEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                sinks.m_dwCookie = cookie;
                sinks.m_ProgressDownloadDelegate = value;
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Same pattern; one new advised helper per ReceiveList handler.
        /// </summary>
        public void add_ReceiveList(_ICommunicatorEvents_ReceiveListEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                sinks.m_dwCookie = cookie;
                sinks.m_ReceiveListDelegate = value;
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Same pattern; one new advised helper per ReceiveEnd handler.
        /// </summary>
        public void add_ReceiveEnd(_ICommunicatorEvents_ReceiveEndEventHandler value)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ICommunicatorEvents_SinkHelper sinks = new _ICommunicatorEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinks, out cookie);
                sinks.m_dwCookie = cookie;
                sinks.m_ReceiveEndDelegate = value;
                this.m_aEventSinkHelpers.Add(sinks);
            }
        }

        /// <summary>
        /// Only stores the container. The cast throws InvalidCastException if the object does not
        /// implement UCOMIConnectionPointContainer, and no COM call is made until a handler is
        /// added.
        /// </summary>
        public _ICommunicatorEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) container;
        }

        /// <summary>
        /// Removes at most one subscription. If no helper holds an equal delegate, nothing changes.
        /// </summary>
        public void remove_ProgressUncompress(_ICommunicatorEvents_ProgressUncompressEventHandler value)
        {
            lock (this)
            {
                // The list is null before any add and after the last removal, so Count is 0 and
                // the method does nothing.
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    // Scans in insertion order and stops at the first match, so a handler added
                    // twice needs two remove calls.
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Delegate Equals matches a delegate with the same target and method, not
                        // only the same instance. The null check skips helpers whose field for
                        // this event is unset.
                        if ((helper.m_ProgressUncompressDelegate != null) && helper.m_ProgressUncompressDelegate.Equals(value))
                        {
                            // The helper leaves the list before Unadvise. If Unadvise throws, the
                            // list no longer holds it, while the connection point is still kept.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count was taken before RemoveAt and covers all six events. Example:
                            // with one ProgressInsert and one ReceiveEnd handler, removing either
                            // sees Count 2 and keeps the connection point, and removing the other
                            // sees Count 1 and releases it.
                            if (Count <= 1)
                            {
                                // Releases the runtime wrapper for the connection point. Nulling
                                // both fields makes the next add run Init and build a new list.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        // Reaching Count without a match ends the loop with no change.
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search and release rules as remove_ProgressUncompress, matching the UncompressList
        /// delegate.
        /// </summary>
        public void remove_UncompressList(_ICommunicatorEvents_UncompressListEventHandler value)
        {
            lock (this)
            {
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_UncompressListDelegate != null) && helper.m_UncompressListDelegate.Equals(value))
                        {
                            // Drop, then unadvise, then release if this was the last helper of any
                            // event.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search, matching the ProgressInsert delegate; only the first equal one is removed.
        /// </summary>
        public void remove_ProgressInsert(_ICommunicatorEvents_ProgressInsertEventHandler value)
        {
            lock (this)
            {
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ProgressInsertDelegate != null) && helper.m_ProgressInsertDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The stored cookie identifies the connection made for this one
                            // handler.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search, matching the ProgressDownload delegate.
        /// </summary>
        public void remove_ProgressDownload(_ICommunicatorEvents_ProgressDownloadEventHandler value)
        {
            lock (this)
            {
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ProgressDownloadDelegate != null) && helper.m_ProgressDownloadDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count is the total across all events, so the connection point stays
                            // while other events' handlers remain.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search, matching the ReceiveList delegate.
        /// </summary>
        public void remove_ReceiveList(_ICommunicatorEvents_ReceiveListEventHandler value)
        {
            lock (this)
            {
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReceiveListDelegate != null) && helper.m_ReceiveListDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Release only when the list held a single helper before this removal.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same search, matching the ReceiveEnd delegate.
        /// </summary>
        public void remove_ReceiveEnd(_ICommunicatorEvents_ReceiveEndEventHandler value)
        {
            lock (this)
            {
                int Count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < Count)
                {
                    while (true)
                    {
                        _ICommunicatorEvents_SinkHelper helper = (_ICommunicatorEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((helper.m_ReceiveEndDelegate != null) && helper.m_ReceiveEndDelegate.Equals(value))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // As above, the connection point is released only after the last
                            // helper is gone.
                            if (Count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                        if (index >= Count)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls Finalize on this instance directly.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            // Tells the garbage collector not to call the finalizer again for this object once it
            // has run here.
            GC.SuppressFinalize(this);
        }
    }
}
