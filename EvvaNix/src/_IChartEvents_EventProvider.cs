/*
 * Connects .NET delegates to a COM chart's event interface through a connection point. The
 * constructor keeps the container, and the first add call looks up the connection point through
 * Init. Each add call then advises a new sink helper that holds one delegate and its cookie. Each
 * remove call unadvises the matching sink, and removing the last sink releases the connection
 * point. All add and remove calls share the sink list and lock on the provider itself.
 */
namespace EvvaNix
{
    using System;

    internal sealed partial class _IChartEvents_EventProvider : System.IDisposable, _IChartEvents_Event
    {
        /// <summary>
        /// Set once by the constructor and used only by Init to find the connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler. It is null before the first add and again after
        /// the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add, and reset to null when the last sink is removed, so the next
        /// add calls Init again.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for the interface whose IID is built from the byte array,
        /// then starts an empty sink list. It is reached only from the add methods while
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint pp;
            System.Guid iid = new System.Guid(new byte[] { 8, 0x74, 0x23, 0xda, 0xb1, 0x7d, 0x8f, 0x4e, 0x94, 0x6b, 0x4b, 0x37, 0x5b, 0xc3, 11, 0x90 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pp);
            this.m_ConnectionPoint = pp;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_ChartRMenuSelected(_IChartEvents_ChartRMenuSelectedEventHandler handler)
        {
            // Locking on the provider keeps the lazy Init, Advise and list changes from
            // interleaving with other adds and removes on the same instance.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Every handler gets its own sink and cookie, so adding the same handler twice
                // makes two subscriptions that need two removes.
                _IChartEvents_SinkHelper item = new _IChartEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                // The cookie from Advise is kept so the remove method can Unadvise exactly this
                // sink.
                item.m_dwCookie = pdwCookie;
                item.m_ChartRMenuSelectedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
        }

        /// <summary>
        /// Works like add_ChartRMenuSelected, but fills the DrawEnd delegate slot of the new sink.
        /// </summary>
        public void add_DrawEnd(_IChartEvents_DrawEndEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IChartEvents_SinkHelper item = new _IChartEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_DrawEndDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
        }

        /// <summary>
        /// Works like add_ChartRMenuSelected, but fills the ChartRButtonClick delegate slot of the
        /// new sink.
        /// </summary>
        public void add_ChartRButtonClick(_IChartEvents_ChartRButtonClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IChartEvents_SinkHelper item = new _IChartEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ChartRButtonClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the container lacks the connection point
        /// container interface. No connection point is looked up until the first add.
        /// </summary>
        public _IChartEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) container;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

        public void remove_ChartRMenuSelected(_IChartEvents_ChartRMenuSelectedEventHandler handler)
        {
            lock (this)
            {
                // A null list means nothing was added or everything was removed, so count is 0 and
                // the method does nothing.
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _IChartEvents_SinkHelper sink1 = (_IChartEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // Sinks created for other events have a null slot here and are skipped.
                        // Because of the break, only the first sink whose delegate equals the
                        // handler is removed.
                        if ((sink1.m_ChartRMenuSelectedDelegate != null) && sink1.m_ChartRMenuSelectedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sink1.m_dwCookie);
                            // count was read before RemoveAt, so a value of 1 means the list is
                            // now empty. With two handlers added, the first removal sees 2 and
                            // keeps the connection point. The second removal sees 1, releases it,
                            // and clears both fields.
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        /// <summary>
        /// Same search and cleanup as remove_ChartRMenuSelected, but it matches on the DrawEnd
        /// delegate slot.
        /// </summary>
        public void remove_DrawEnd(_IChartEvents_DrawEndEventHandler handler)
        {
            lock (this)
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _IChartEvents_SinkHelper sink1 = (_IChartEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((sink1.m_DrawEndDelegate != null) && sink1.m_DrawEndDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sink1.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        /// <summary>
        /// Same search and cleanup as remove_ChartRMenuSelected, but it matches on the
        /// ChartRButtonClick delegate slot.
        /// </summary>
        public void remove_ChartRButtonClick(_IChartEvents_ChartRButtonClickEventHandler handler)
        {
            lock (this)
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        _IChartEvents_SinkHelper sink1 = (_IChartEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((sink1.m_ChartRButtonClickDelegate != null) && sink1.m_ChartRButtonClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sink1.m_dwCookie);
                            if (count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }
    }
}
