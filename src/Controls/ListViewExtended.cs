/*
 * Extends the WinForms ListView with item add and remove notifications, scroll-position queries
 * and commands, and custom sub-item painting, plus column headers that carry their own visibility
 * flag. The nested item collection hides the base Items property, so the Add, AddRange, Remove and
 * RemoveAt members it defines raise the matching event on the owning view. When
 * SmartVerticalScroll is on, its adds also keep the list pinned to its last item. Scroll state
 * lives in two cached SCROLLINFO structs that are refreshed from user32 in WndProc after scroll
 * messages and on selection changes. The IsXScrollEnd and IsXScrollStart properties read only
 * those caches, so they reflect the last refresh rather than the live bar.
 * ColumnHeaderCollectionEx makes its Add overloads build ColumnHeaderEx objects, whose Visible
 * setter raises VisibleChanged only on a real change.
 */
namespace AIM_Controller.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Management;
    using System.Collections.Generic;
    using System.Reflection;
    
    
    /// <summary>
    /// Item events and smart scrolling fire only for changes made through the Items field declared
    /// here; calls made through base.Items reach the base collection directly and bypass them.
    /// </summary>
    public class ListViewExtended : System.Windows.Forms.ListView
    {
        
        /// <summary>
        /// GetWindowLong index and style bits that IsVScrollVisible and IsHScrollVisible test to
        /// see whether the native window currently shows each bar.
        /// </summary>
        public const int GWL_STYLE = -16;
        
        public const int WS_VSCROLL = 2097152;
        
        public const int WS_HSCROLL = 1048576;
        
        /// <summary>
        /// Message ids watched in WndProc and sent by the SetXScroll methods; their WParam carries
        /// one of the SB_ codes below.
        /// </summary>
        private const int WM_HSCROLL = 276;
        
        private const int WM_VSCROLL = 277;

        private const int WM_MOUSEWHEEL = 0x0000020A;

        private const int WM_STYLECHANGED = 125;

        private const int WM_STYLECHANGING = 124;

        private const int SB_LINEUP = 0;

        private const int SB_LINEDOWN = 1;

        private const int SB_PAGEUP = 2;

        private const int SB_PAGEDOWN = 3;

        private const int SB_THUMBPOSITION = 4;

        private const int SB_THUMBTRACK = 5;

        private const int SB_TOP = 6;

        private const int SB_BOTTOM = 7;

        private const int SB_ENDSCROLL = 8;

        private const int SIF_TRACKPOS = 16;

        private const int SIF_RANGE = 1;

        private const int SIF_POS = 4;

        private const int SIF_PAGE = 2;

        /// <summary>
        /// Equal to SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS, that is 1 + 2 + 4 + 16 = 23, so
        /// one GetScrollInfo call fills every field the queries read.
        /// </summary>
        private const int SIF_ALL = 23;

        /// <summary>
        /// Backing delegates for the custom events; each is null while nothing is subscribed, which
        /// the On* raisers check before invoking.
        /// </summary>
        private ListViewItemDelegate ItemAddedEvent;

        private ListViewItemRangeDelegate ItemRangeAddedEvent;

        private ListViewRemoveDelegate ItemRemovedEvent;

        private ListViewRemoveAtDelegate ItemRemovedAtEvent;

        private ScrollEventHandler ScrollEvent;

        /// <summary>
        /// Cached vertical bar info filled by FetchVScrollInfo. Before the first fetch it is all
        /// zeros, so IsVScrollStart reports true and IsVScrollEnd compares 0 + 0 - 1 with 0 and
        /// reports false.
        /// </summary>
        private SCROLLINFO m_SI;

        /// <summary>
        /// Cached horizontal bar info, refreshed only when a WM_HSCROLL passes through WndProc.
        /// </summary>
        private SCROLLINFO m_SIH;

        private bool mSmartVerticalScroll;

        /// <summary>
        /// Hides the base Items property; callers that use this field get the event-raising
        /// collection.
        /// </summary>
        public new ListViewItemCollectionNewEvent Items;

        [DllImport("user32.dll", EntryPoint = "GetScrollInfo", SetLastError = true)]
        private static extern int GetScrollInfo(System.IntPtr hwnd, int nBar, ref SCROLLINFO lpsi);

        [DllImport("user32.dll", EntryPoint = "SetScrollInfo", SetLastError = true)]
        private static extern int SetScrollInfo(System.IntPtr hwnd, int nBar, ref SCROLLINFO lpsi, bool redraw);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        public static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

        [DllImport("User32", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        
        public ListViewExtended()
        {
            // Lets OnNotifyMessage see window messages, so the override below can filter them.
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
            // Bound to this control, so its base operations act on this view's items.
            this.Items = new ListViewItemCollectionNewEvent(this);
            // Mono gives each ListViewItemCollection a list of its own: share the control's list
            FieldInfo list = typeof(ListView.ListViewItemCollection).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic);
            // When the private field isn't found, GetField returns null and the sharing step is
            // skipped.
            if (list != null)
                list.SetValue(this.Items, list.GetValue(base.Items));
        }
        
        public event ListViewItemDelegate ItemAdded
        {
            add
            {
                // Lock-free add: combine with a snapshot, publish it with CompareExchange, and
                // retry if another thread replaced the field between the read and the swap. The
                // same pattern is used in every event accessor in this file.
                ListViewItemDelegate itemAddedHandler = this.ItemAddedEvent;
                ListViewItemDelegate b;
                do
                {
                    b = itemAddedHandler;
                    ListViewItemDelegate c = ((ListViewItemDelegate)(System.Delegate.Combine(b, value)));
                    itemAddedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemAddedEvent, c, b);
                }
                    while ((itemAddedHandler != b));
            }
            remove
            {
                ListViewItemDelegate itemAddedHandler = this.ItemAddedEvent;
                ListViewItemDelegate b;
                do
                {
                    b = itemAddedHandler;
                    ListViewItemDelegate c = ((ListViewItemDelegate)(System.Delegate.Remove(b, value)));
                    itemAddedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemAddedEvent, c, b);
                }
                    while ((itemAddedHandler != b));
            }
        }
        
        public event ListViewItemRangeDelegate ItemRangeAdded
        {
            add
            {
                ListViewItemRangeDelegate itemRangeAddedHandler = this.ItemRangeAddedEvent;
                ListViewItemRangeDelegate b;
                do
                {
                    b = itemRangeAddedHandler;
                    ListViewItemRangeDelegate c = ((ListViewItemRangeDelegate)(System.Delegate.Combine(b, value)));
                    itemRangeAddedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRangeAddedEvent, c, b);
                }
                    while ((itemRangeAddedHandler != b));
            }
            remove
            {
                ListViewItemRangeDelegate itemRangeAddedHandler = this.ItemRangeAddedEvent;
                ListViewItemRangeDelegate b;
                do
                {
                    b = itemRangeAddedHandler;
                    ListViewItemRangeDelegate c = ((ListViewItemRangeDelegate)(System.Delegate.Remove(b, value)));
                    itemRangeAddedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRangeAddedEvent, c, b);
                }
                    while ((itemRangeAddedHandler != b));
            }
        }
        
        public event ListViewRemoveDelegate ItemRemoved
        {
            add
            {
                ListViewRemoveDelegate itemRemovedHandler = this.ItemRemovedEvent;
                ListViewRemoveDelegate b;
                do
                {
                    b = itemRemovedHandler;
                    ListViewRemoveDelegate c = ((ListViewRemoveDelegate)(System.Delegate.Combine(b, value)));
                    itemRemovedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRemovedEvent, c, b);
                }
                    while ((itemRemovedHandler != b));
            }
            remove
            {
                ListViewRemoveDelegate itemRemovedHandler = this.ItemRemovedEvent;
                ListViewRemoveDelegate b;
                do
                {
                    b = itemRemovedHandler;
                    ListViewRemoveDelegate c = ((ListViewRemoveDelegate)(System.Delegate.Remove(b, value)));
                    itemRemovedHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRemovedEvent, c, b);
                }
                    while ((itemRemovedHandler != b));
            }
        }
        
        public event ListViewRemoveAtDelegate ItemRemovedAt
        {
            add
            {
                ListViewRemoveAtDelegate itemRemovedAtHandler = this.ItemRemovedAtEvent;
                ListViewRemoveAtDelegate b;
                do
                {
                    b = itemRemovedAtHandler;
                    ListViewRemoveAtDelegate c = ((ListViewRemoveAtDelegate)(System.Delegate.Combine(b, value)));
                    itemRemovedAtHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRemovedAtEvent, c, b);
                }
                    while ((itemRemovedAtHandler != b));
            }
            remove
            {
                ListViewRemoveAtDelegate itemRemovedAtHandler = this.ItemRemovedAtEvent;
                ListViewRemoveAtDelegate b;
                do
                {
                    b = itemRemovedAtHandler;
                    ListViewRemoveAtDelegate c = ((ListViewRemoveAtDelegate)(System.Delegate.Remove(b, value)));
                    itemRemovedAtHandler = System.Threading.Interlocked.CompareExchange(ref this.ItemRemovedAtEvent, c, b);
                }
                    while ((itemRemovedAtHandler != b));
            }
        }
        
        [Category("Action")]
        public event ScrollEventHandler Scrolled
        {
            add
            {
                ScrollEventHandler scrollHandler = this.ScrollEvent;
                ScrollEventHandler b;
                do
                {
                    b = scrollHandler;
                    ScrollEventHandler c = ((ScrollEventHandler)(System.Delegate.Combine(b, value)));
                    scrollHandler = System.Threading.Interlocked.CompareExchange(ref this.ScrollEvent, c, b);
                }
                    while ((scrollHandler != b));
            }
            remove
            {
                ScrollEventHandler scrollHandler = this.ScrollEvent;
                ScrollEventHandler b;
                do
                {
                    b = scrollHandler;
                    ScrollEventHandler c = ((ScrollEventHandler)(System.Delegate.Remove(b, value)));
                    scrollHandler = System.Threading.Interlocked.CompareExchange(ref this.ScrollEvent, c, b);
                }
                    while ((scrollHandler != b));
            }
        }
        
        /// <summary>
        /// When true, adds through Items keep the view on the last item if it was already at the
        /// end, or if the add made the vertical bar appear or disappear.
        /// </summary>
        public bool SmartVerticalScroll
        {
            get
            {
                return this.mSmartVerticalScroll;
            }
            set
            {
                this.mSmartVerticalScroll = value;
            }
        }

        public bool IsHScrollEnd
        {
            get
            {
                // At the end when the last visible unit equals the range maximum: nMax 99, nPage
                // 10 and nPos 90 give 90 + 10 - 1 = 99, so true.
                if (((m_SIH.nPos + m_SIH.nPage - 1) 
                            == m_SIH.nMax))
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsHScrollStart
        {
            get
            {
                if ((m_SIH.nPos == 0))
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsVScrollEnd
        {
            get
            {
                if (((m_SI.nPos + m_SI.nPage - 1) 
                            == m_SI.nMax))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Measures how far the bottom of the page sits through the range, using the track position
        /// so it follows the thumb while it is dragged.
        /// </summary>
        public bool IsVScrollNearEnd(int percentage)
        {
            if (this.IsVScrollVisible)
            {
                // A zero maximum would divide by zero, so it falls through to false, as a hidden
                // bar does.
                if (m_SI.nMax > 0)
                { 
                    // Cast truncates: nTrackPos 80, nPage 10, nMax 99 gives 89 / 99 = 0.899, times
                    // 100 is 89.9, giving 89, so true for 85 and false for 90.
                    if ( ((int)decimal.Multiply((decimal)decimal.Divide((m_SI.nTrackPos + m_SI.nPage - 1),m_SI.nMax),(decimal)new decimal(100))) >= percentage)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsVScrollStart
        {
            get
            {
                // Reads the cache, so it holds only as of the last fetch.
                if ((m_SI.nPos == 0))
                {
                    return true;
                }
                return false;
            }
        }
        

        public void SetVScrollStart()
        {
            // ScrollEventType values match the SB_ codes, so First is SB_TOP. The message passes
            // through WndProc, which refreshes m_SI but does not raise Scrolled, because the code
            // is not the end-of-scroll one.
            SendMessage(this.Handle, WM_VSCROLL, (int)ScrollEventType.First, 0);
        }

        public void SetHScrollStart()
        {
            SendMessage(this.Handle, WM_HSCROLL, (int)ScrollEventType.First, 0);
        }
        
        public void SetVScrollEnd()
        {
            // Last matches SB_BOTTOM, so the native bar moves to the end of its range.
            SendMessage(this.Handle, WM_VSCROLL, (int)ScrollEventType.Last, 0);
        }

        public void SetHScrollEnd()
        {
            SendMessage(this.Handle, WM_HSCROLL, (int)ScrollEventType.Last, 0);
        }

        public bool IsVScrollVisible
        {
            get
            {
                try
                {
                    // Reads the native style bit rather than ListView state; reading Handle
                    // creates the window handle if it doesn't exist yet.
                    return ((GetWindowLong(this.Handle, GWL_STYLE) 
                                & WS_VSCROLL) 
                                != 0);
                }
                catch (Exception exc)
                {
                    // Any exception, including an interop call that cannot be resolved, is
                    // reported as a hidden bar.
                    return false;
                }
            }
        }
        
        public bool IsHScrollVisible
        {
            get
            {
                // Same horizontal-bit test but with no exception guard, so a failing interop call
                // reaches the caller.
                return ((GetWindowLong(this.Handle, GWL_STYLE) 
                            & WS_HSCROLL) 
                            != 0);
            }
        }

        protected override void OnNotifyMessage(System.Windows.Forms.Message m)
        {
            // Message 20 never reaches the base handler; every other notification is passed on.
            if ((m.Msg != 20))
            {
                base.OnNotifyMessage(m);
            }
        }
        
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            // Refreshes the vertical cache before the base raises ItemSelectionChanged, so
            // handlers and later queries see the state as of this selection change.
            FetchVScrollInfo();
            base.OnItemSelectionChanged(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            // Headers keep the system drawing; like the sub-item override, this runs only when
            // OwnerDraw is set.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Requires every item to have at least three sub-items: on a shorter item, SubItems[2]
        /// throws ArgumentOutOfRangeException during painting.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            Brush mcolor = Brushes.LightBlue;

            // A selected row is filled LightGreen when its third sub-item has text, and LightBlue
            // otherwise.
            if ((e.Item.SubItems[2].Text != string.Empty))
            {
                mcolor = Brushes.LightGreen;
            }

            if ((e.Item.Selected))
            {
                e.Graphics.FillRectangle(mcolor, e.Bounds);
            }
            else
            {
                // Unselected cells get the default background, so the colour rule applies only to
                // selected rows.
                e.DrawBackground();
            }

            Rectangle r;
            r = e.Bounds;
            // Moves the text down 2 pixels. The height is unchanged, so the layout rectangle
            // extends 2 pixels below the cell.
            r.Y = r.Y + 2;
            e.Graphics.DrawString(e.SubItem.Text, this.Font, Brushes.Black, r);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            // Set on every handle creation, so a recreated handle keeps double buffering, before
            // the base raises HandleCreated.
            this.DoubleBuffered = true;             
            base.OnHandleCreated(e);
        }

        private void FetchHScrollInfo()
        {
            // GetScrollInfo reads cbSize and fMask to learn the struct size and which fields to
            // fill, so both are set before each call.
            m_SIH.cbSize = Marshal.SizeOf(m_SIH);
            m_SIH.fMask = SIF_ALL;
            // When the entry point is missing, m_SIH keeps its previous contents and the
            // horizontal queries report stale or zero values.
            try { GetScrollInfo(this.Handle, 0, ref m_SIH); } catch (EntryPointNotFoundException) { } // no user32 under Mono
        }

        private void FetchVScrollInfo()
        {
            m_SI.cbSize = Marshal.SizeOf(m_SI);
            m_SI.fMask = SIF_ALL;
            // As for the horizontal bar, m_SI is left unchanged if the call cannot be made.
            try { GetScrollInfo(this.Handle, 1, ref m_SI); } catch (EntryPointNotFoundException) { } // no user32 under Mono
        }

        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            // Base handling runs first, so the native control has already moved before the cache
            // is read.
            base.WndProc(ref msg);
            if ((msg.Msg == WM_HSCROLL))
            {
                FetchHScrollInfo();
                // WParam 8 is the SB_ENDSCROLL value, so Scrolled is raised only when a scroll
                // finishes, with EndScroll as its type and the refreshed position as its value;
                // other scroll steps only update the cache.
                if ((msg.WParam.ToInt32() == 8 && this.ScrollEvent != null))
                {
                    ScrollEventArgs e = new ScrollEventArgs((ScrollEventType.EndScroll), m_SIH.nPos);
                    ScrollEvent(this, e);
                }
            }
            if ((msg.Msg == WM_VSCROLL))
            {
                FetchVScrollInfo();
                if ((msg.WParam.ToInt32() == 8 && this.ScrollEvent != null))
                {
                    ScrollEventArgs e = new ScrollEventArgs((ScrollEventType.EndScroll), m_SI.nPos);
                    ScrollEvent(this, e);
                }
            }
        }
        

        private void ResetScrollInfo(SCROLLINFO scrollInfo, int bar)
        {
            // Works on its own copy of the struct: it reads the bar, writes nPos 0 back to the
            // native bar with redraw, and leaves m_SI and m_SIH untouched until the next fetch.
            scrollInfo.cbSize = Marshal.SizeOf(scrollInfo);
            scrollInfo.fMask = SIF_ALL;
            int ret = GetScrollInfo(this.Handle, bar, ref scrollInfo);
            scrollInfo.nPos = 0;
            ret = SetScrollInfo(this.Handle, bar, ref scrollInfo, true);
        }

        /// <summary>
        /// Raisers called by the nested collection after the base change has completed; each does
        /// nothing when no handler is subscribed.
        /// </summary>
        private void OnItemAdded(ListViewItem item)
        {
            if ((this.ItemAddedEvent != null))
            {
                this.ItemAddedEvent(item);
            }
        }

        private void OnItemRangeAdded(ListViewItem[] item)
        {
            if ((this.ItemRangeAddedEvent != null))
            {
                this.ItemRangeAddedEvent(item);
            }
        }

        private void OnItemRemoved(ListViewItem item)
        {
            if ((this.ItemRemovedEvent != null))
            {
                this.ItemRemovedEvent(item);
            }
        }

        private void OnItemRemovedAt(System.Int32 index, ListViewItem item)
        {
            if ((this.ItemRemovedAtEvent != null))
            {
                this.ItemRemovedAtEvent(index, item);
            }
        }

        /// <summary>
        /// Keeps the owning view so it can call that view's private raisers and scroll queries
        /// around each base operation.
        /// </summary>
        public class ListViewItemCollectionNewEvent : ListView.ListViewItemCollection
        {

            private const int ReservedValue = 96;

            private ListViewExtended parentView;

            

            public ListViewItemCollectionNewEvent(ListViewExtended owner) : 
                    base(owner)
            {
                this.parentView = owner;
            }
            
            private ListViewItem AddItem(ListViewItem item)
            {
                // Both values are captured before the add, because adding can extend the range or
                // make the bar appear. IsVScrollEnd reads the cache, so this is the end as of the
                // last refresh.
                bool vscroll = this.parentView.IsVScrollVisible;
                bool wasendscroll = this.parentView.IsVScrollEnd;
                base.Add(item);
                // Handlers run after the item is in the collection but before any smart scrolling.
                this.parentView.OnItemAdded(item);

                if (this.parentView.SmartVerticalScroll)
                {
                    if (wasendscroll == true)
                    {
                        // Count - 1 is the index of the item just appended (count 5 gives index
                        // 4); the decimal round trip yields the same int.
                        this.parentView.Items[(int)decimal.Subtract(this.parentView.Items.Count, 1)].EnsureVisible();
                    }

                    // The bar appearing or disappearing changes what the end is, so the view is
                    // moved to the last item and the bar is sent to the bottom regardless of the
                    // earlier position.
                    if ((this.parentView.IsVScrollVisible != vscroll))
                    {
                        this.parentView.Items[(int)decimal.Subtract(this.parentView.Items.Count, 1)].EnsureVisible();
                        this.parentView.SetVScrollEnd();
                    }
                }
                return item;
            }

            // Mono refuses to set an item at the index that already holds it
            public override ListViewItem this[int index]
            {
                get { return base[index]; }
                // Compares by reference, so assigning the item already at that index does nothing,
                // and a different item goes through the base setter.
                set { if (base[index] != value) base[index] = value; }
            }

            public override ListViewItem Add(string text)
            {
                // These Add overloads wrap their arguments in a new ListViewItem and go through
                // AddItem, so each raises ItemAdded and applies smart scrolling; base overloads
                // not overridden here do neither.
                return this.AddItem(new ListViewItem(text));
            }

            public override ListViewItem Add(string text, int imageIndex)
            {
                return this.AddItem(new ListViewItem(text, imageIndex));
            }

            public override System.Windows.Forms.ListViewItem Add(System.Windows.Forms.ListViewItem value)
            {
                return this.AddItem(value);
            }

            
            public override ListViewItem Add(string text, string imageKey)
            {
                return this.AddItem(new ListViewItem(text, imageKey));
            }
            
            /// <summary>
            /// Declared without override, so it runs only when called through a reference of this
            /// type, such as the Items field; a call through a base-typed reference reaches the
            /// base AddRange directly.
            /// </summary>
            public void AddRange(ListViewItem[] Lvi)
            {
                bool vscroll = this.parentView.IsVScrollVisible;
                bool wasendscroll = this.parentView.IsVScrollEnd;

                // Same before-and-after scroll check as AddItem, applied once for the whole array.
                base.AddRange(Lvi);

                if (this.parentView.SmartVerticalScroll)
                {
                    if (wasendscroll == true)
                    {
                        this.parentView.Items[(int)decimal.Subtract(this.parentView.Items.Count, 1)].EnsureVisible();
                    }

                    if ((this.parentView.IsVScrollVisible != vscroll))
                    {
                        this.parentView.Items[(int)decimal.Subtract(this.parentView.Items.Count, 1)].EnsureVisible();
                        this.parentView.SetVScrollEnd();
                    }
                }
                // Raised after smart scrolling, unlike ItemAdded, and once for the whole array.
                this.parentView.OnItemRangeAdded(Lvi);
            }
            
            public override void Remove(System.Windows.Forms.ListViewItem Lvi)
            {
                base.Remove(Lvi);
                // Raised after the base removal with the same item; removal does no smart
                // scrolling.
                this.parentView.OnItemRemoved(Lvi);
            }

            public override void RemoveAt(int index)
            {
                // Read before removal because the index no longer refers to this item afterwards;
                // an out-of-range index throws here, before anything changes.
                System.Windows.Forms.ListViewItem item = this[index];
                base.RemoveAt(index);
                // Handlers receive the index the item had before removal.
                this.parentView.OnItemRemovedAt(index, item);
            }
        }

        /// <summary>
        /// Passed by ref to user32, so field order and int sizes must match the native layout;
        /// cbSize is its marshalled size, 7 ints or 28 bytes.
        /// </summary>
        private struct SCROLLINFO
        {
            public int cbSize;
            public int fMask;
            public int nMin;
            public int nMax;
            public int nPage;
            public int nPos;
            public int nTrackPos;
        }

        /// <summary>
        /// Handler signatures for the item events; ListViewRemoveAtDelegate also carries the index
        /// the item held before removal.
        /// </summary>
        public delegate void ListViewItemDelegate(System.Windows.Forms.ListViewItem item);

        public delegate void ListViewItemRangeDelegate(System.Windows.Forms.ListViewItem[] item);

        public delegate void ListViewRemoveAtDelegate(int index, System.Windows.Forms.ListViewItem item);

        public delegate void ListViewRemoveDelegate(System.Windows.Forms.ListViewItem item);
    }
    
    /// <summary>
    /// Each override builds a ColumnHeaderEx and adds it through base.Add(ColumnHeader), returning
    /// it typed as ColumnHeader, so callers cast to reach Visible; the index returned by base.Add
    /// is not used.
    /// </summary>
    public class ColumnHeaderCollectionEx : ListView.ColumnHeaderCollection
    {
        
        public ColumnHeaderCollectionEx(ListView owner) : 
                base(owner)
        {
        }
        
        public override ColumnHeader Add(string key, string text)
        {
            ColumnHeaderEx col;
            int i;
            col = new ColumnHeaderEx(key, text);
            i = base.Add(col);
            return col;
        }
        
        public override ColumnHeader Add(string key, string text, int width, HorizontalAlignment textAlign, int imageIndex)
        {
            ColumnHeaderEx col;
            col = new ColumnHeaderEx(key, text, width, textAlign, imageIndex);
            base.Add(col);
            return col;
        }
        
        public override ColumnHeader Add(string text)
        {
            ColumnHeaderEx col;
            int i;
            col = new ColumnHeaderEx(text);
            i = base.Add(col);
            return col;
        }
        
        public override ColumnHeader Add(string key, string text, int width)
        {
            ColumnHeaderEx col;
            int i;
            col = new ColumnHeaderEx(key, text, width);
            i = base.Add(col);
            return col;
        }
        
        public override ColumnHeader Add(string key, string text, int width, HorizontalAlignment textAlign, string imageKey)
        {
            ColumnHeaderEx col;
            int i;
            col = new ColumnHeaderEx(key, text, width, textAlign, imageKey);
            i = base.Add(col);
            return col;
        }
    }
    
    /// <summary>
    /// The Visible flag is stored only in this object; nothing in this class changes Width or
    /// removes the column, so acting on VisibleChanged is left to subscribers.
    /// </summary>
    public class ColumnHeaderEx : System.Windows.Forms.ColumnHeader
    {
        
        private EventHandler VisibleChangedEvent;
        
        /// <summary>
        /// Columns start visible.
        /// </summary>
        private bool mVisible = true;
        
        private int mWidth;
        
        public ColumnHeaderEx() : 
                base()
        {
            this.mWidth = this.Width;
        }
        
        public ColumnHeaderEx(string key, string text) : 
                base()
        {
            this.Name = key;
            this.Text = text;
        }
        
        public ColumnHeaderEx(string key, string text, int width, HorizontalAlignment textAlign, int imageIndex) : 
                base()
        {
            this.Name = key;
            this.Text = text;
            this.Width = width;
            this.TextAlign = textAlign;
            this.ImageIndex = imageIndex;
        }

        public ColumnHeaderEx(string text) : 
                base()
        {
            this.Text = text;
        }
        
        public ColumnHeaderEx(string key, string text, int width) : 
                base()
        {
            this.Name = key;
            this.Text = text;
            this.Width = width;
        }
        
        public ColumnHeaderEx(string key, string text, int width, HorizontalAlignment textAlign, string imageKey) : 
                base()
        {
            this.Name = key;
            this.ImageKey = imageKey;
            this.Text = text;
            this.Width = width;
            this.TextAlign = textAlign;
        }
        

        public event System.EventHandler VisibleChanged
        {
            add
            {
                System.EventHandler visibleChangedHandler = this.VisibleChangedEvent;
                System.EventHandler b;
                do
                {
                    b = visibleChangedHandler;
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Combine(b, value)));
                    visibleChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.VisibleChangedEvent, c, b);
                }
                    while ((visibleChangedHandler != b));
            }
            remove
            {
                System.EventHandler visibleChangedHandler = this.VisibleChangedEvent;
                System.EventHandler b;
                do
                {
                    b = visibleChangedHandler;
                    System.EventHandler c = ((System.EventHandler)(System.Delegate.Remove(b, value)));
                    visibleChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.VisibleChangedEvent, c, b);
                }
                    while ((visibleChangedHandler != b));
            }
        }
        
        public bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                SetVisible(value);
            }
        }
        
        public new ListViewExtended ListView
        {
            get
            {
                // Returns null while the header is not in a list view, and throws
                // InvalidCastException if it belongs to a ListView that is not a ListViewExtended.
                return ((ListViewExtended)(base.ListView));
            }
        }
        
        /// <summary>
        /// Setting the current value is silent. The field is updated before handlers run, so they
        /// read the new Visible value.
        /// </summary>
        private void SetVisible(bool newValue)
        {
            if ((this.mVisible != newValue))
            {
                this.mVisible = newValue;
                if ((this.VisibleChangedEvent != null))
                {
                    this.VisibleChangedEvent(this, EventArgs.Empty);
                }
            }
        }
    }
}
