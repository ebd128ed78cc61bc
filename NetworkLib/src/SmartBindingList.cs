using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace NetworkLib
{
    /// <summary>
    /// Binding list for grids that mirrors a source list, keeps its own sorted copy and forwards
    /// changes to the UI thread through a timer queue.
    /// </summary>
    [Obsolete]
    public class SmartBindingList<T> : BaseBindingList<T>, IDisposable
    {
        /// <summary>
        /// The shared source list; adds and removes go through it and reach this view by its
        /// ListChanged event.
        /// </summary>
        public BaseBindingList<T> OriginalList { get { return m_originalList; } }
        private BaseBindingList<T> m_originalList = new BaseBindingList<T>();
        /// <summary>
        /// Replaces the visible items with a snapshot of the given collection, dropping any current
        /// sort order.
        /// </summary>
        private Action<SmartBindingList<T>, Collection<T>> populateBaseList = (list, source) =>
        {
            list.ResetItems(source.ToList<T>());
        };

        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        class BindingListLCTH : LittleCrossThreadHelper<ElementListChangedEventArgs>
        {
            public BindingListLCTH(object o) : base(1)
            {
            }
            /// <summary>
            /// Runs the handler at once when the first open form needs no Invoke, i.e. when called
            /// on the UI thread; otherwise it is queued for the timer.
            /// </summary>
            public override void SBeginInvoke(Action<ElementListChangedEventArgs> sub, ElementListChangedEventArgs args)
            {
                // With no open forms the event is always queued and only raised on a timer tick.
                if (Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired)
                {
                    sub.Invoke(args);
                    return;
                }
                base.SBeginInvoke(sub, args);
            }
        }

        private BindingListLCTH threadHelper;

        public SmartBindingList()
        {
            threadHelper = new BindingListLCTH(this);
            m_originalList.ListChanged += originalList_ListChanged;
        }


        public SmartBindingList(IEnumerable<T> enumerable)
        {
            threadHelper = new BindingListLCTH(this);
            m_originalList.ListChanged += originalList_ListChanged;
            // Items are added before the handler would matter; the copy below fills the visible
            // list in one pass.
            foreach (var v in enumerable) m_originalList.Add(v);
            populateBaseList(this, m_originalList);
        }

        public SmartBindingList(SmartBindingList<T> sblist, bool filteredContent = false)
        {
            threadHelper = new BindingListLCTH(this);
            // With filteredContent the given view itself becomes the source, so this list follows
            // its contents rather than the shared root list.
            if (filteredContent) m_originalList = sblist;
            else m_originalList = sblist.OriginalList;
            m_originalList.ListChanged += originalList_ListChanged;
            populateBaseList(this, m_originalList);
        }

        /// <summary>
        /// Every event here is cast to ElementListChangedEventArgs; a plain ListChangedEventArgs
        /// from the source would throw on the first cast.
        /// </summary>
        void originalList_ListChanged(object sender, ListChangedEventArgs args)
        {
            if (((args as ElementListChangedEventArgs).ListChangedType == ListChangedType.ItemChanged
                || (args as ElementListChangedEventArgs).ListChangedType == ListChangedType.ItemAdded
                || (args as ElementListChangedEventArgs).ListChangedType == ListChangedType.ItemDeleted))
            {
                T item;
                // On delete the element has already left the source, so it is read from the
                // source's RemovingItem.
                if ((args as ElementListChangedEventArgs).ListChangedType == ListChangedType.ItemDeleted)
                    item = m_originalList.RemovingItem;
                else
                    item = (T)(args as ElementListChangedEventArgs).element;

                var contains = Contains(item);
                if (contains && (args as ElementListChangedEventArgs).ListChangedType == ListChangedType.ItemDeleted)
                {
                    // The index is taken before removal so the raised event points at the row the
                    // grid still shows.
                    RemovingItem = item;
                    var index = IndexOf(RemovingItem);
                    Items.Remove(item);
                    OnListChanged(new ElementListChangedEventArgs(ListChangedType.ItemDeleted, RemovingItem, index));
                }
                else if (contains)
                {
                    OnListChanged(new ElementListChangedEventArgs((args as ElementListChangedEventArgs).ListChangedType, item, IndexOf(item)));
                }
                else if (!contains && (args as ElementListChangedEventArgs).ListChangedType != ListChangedType.ItemDeleted)
                {
                    // A new item is appended and the list re-sorted, so the event carries its
                    // index after sorting; a deletion of an item this view does not hold is ignored.
                    Items.Add(item);
                    Sort();
                    OnListChanged(new ElementListChangedEventArgs(ListChangedType.ItemAdded, item, IndexOf(item)));
                }

            }
            else
            {
                // Other change kinds are passed on; only Reset also refills the visible items from
                // the source, in the current sort order.
                if ((args as ElementListChangedEventArgs).ListChangedType == ListChangedType.Reset)
                {
                    Items.Clear();
                    foreach (var t in m_originalList) Items.Add(t);
                    Sort();
                }
                OnListChanged(new ElementListChangedEventArgs((args as ElementListChangedEventArgs).ListChangedType, sender, (args as ElementListChangedEventArgs).NewIndex));
            }
        }

        public int FindIndex(T item)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                // Uses Equals, so a null entry in the list throws here.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }
            return -1;
        }

        public void Sort(ListSortDescription desc)
        {
            Sort(desc.PropertyDescriptor, desc.SortDirection);
        }

        public void Sort(PropertyDescriptor prop, ListSortDirection direction)
        {
            this.sortProperty = prop;
            this.sortDirection = direction;
            Sort();
        }

        public void Sort(string property, ListSortDirection direction, bool ignoreCase = false)
        {
            // Looks up the item properties of T; an unknown name gives null and no sort is applied.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            Sort(properties.Find(property, ignoreCase), direction);
        }

        private void Sort()
        {
            if (sortProperty != null)
                ApplySortCore(sortProperty, sortDirection);
        }

        /// <summary>
        /// Static per closed type T; shared by every instance and guarded by a lock on itself.
        /// </summary>
        static Dictionary<string, Func<List<T>, IEnumerable<T>>> cachedOrderByExpressions = new Dictionary<string, Func<List<T>, IEnumerable<T>>>();
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            this.sortProperty = prop;
            this.sortDirection = direction;

            // Look for an appropriate method.
            string orderByMethodName = sortDirection == ListSortDirection.Ascending ? "OrderBy" : "OrderByDescending";

            // The key joins the type GUID, property name and method name, e.g. a GUID + "Age" +
            // "OrderByDescending", so each property and direction compiles once.
            string key = typeof(T).GUID + prop.Name + orderByMethodName;
            Func<List<T>, IEnumerable<T>> orderBy;
            lock (cachedOrderByExpressions)
            {
                if (!cachedOrderByExpressions.ContainsKey(key))
                    CreateOrderByMethod(prop, orderByMethodName, key);
                orderBy = cachedOrderByExpressions[key];
            }

            // Events are muted while the items are rebuilt so the grid does not get one event per
            // re-inserted row.
            bool raiseEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            ResetItems(orderBy.Invoke(Items.ToList()).ToList());
            RaiseListChangedEvents = raiseEvents;
        }

        private void CreateOrderByMethod(PropertyDescriptor prop, string orderByMethodName, string cacheKey)
        {
            // Create a parameter to pass into the Lambda expression (Entity => Entity.OrderByField).
            var source = Expression.Parameter(typeof(List<T>), "source");
            var parameter = Expression.Parameter(typeof(T), "lambdaParameter");
            // Uses the CLR property of the same name; a descriptor with no matching public
            // property leaves p null and the expression build throws.
            var p = typeof(T).GetProperty(prop.Name);
            var property = Expression.MakeMemberAccess(parameter, p);
            var lambda = Expression.Lambda(property, new ParameterExpression[] { parameter });

            // Create the order by expression.
            var orderByCall = Expression.Call(typeof(Enumerable).GetMethods().Where(a => a.Name == orderByMethodName && a.GetParameters().Length == 2).Single()
                                .MakeGenericMethod(new Type[] { typeof(T), prop.PropertyType }),
                                    source,
                                    lambda);

            // Compile and cache it.
            var expr = Expression.Lambda<Func<List<T>, IEnumerable<T>>>(orderByCall, new ParameterExpression[] { source });
            // Add throws if the key already exists, so this is only called after the ContainsKey
            // check, under the same lock.
            cachedOrderByExpressions.Add(cacheKey, expr.Compile());
        }

        /// <summary>
        /// This method is triggered whenever someone 'removes' the sorting
        /// by clicking on the header for the third time.  We've told the 
        /// grid that we support it, so we need to be prepared for when it 
        /// happens.
        /// </summary>
        protected override void RemoveSortCore()
        {
            // Restores the source order and forgets the sort, so the next add does not re-apply it.
            sortProperty = null;
            populateBaseList(this, this.m_originalList);
        }

        private void ResetItems(List<T> items)
        {
            // Uses the base methods so the overridden ClearItems, which also clears the source
            // list, is not called.
            base.ClearItems();

            for (int i = 0; i < items.Count; i++)
            {
                base.InsertItem(i, items[i]);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the class supports sorting.
        /// The grid checks for this support before attempting to sort.
        /// By the way, the _Core in the name is a common MS DataBinding idiom.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Overriden from the base.  We've set it to ascending or descending
        /// in the <see cref="ApplySortCore"/> call, and so this property 
        /// tells the UI what the sort order is.
        /// </summary>
        protected override System.ComponentModel.ListSortDirection SortDirectionCore
        {
            get
            {
                return this.sortDirection;
            }
        }

        /// <summary>
        /// Overriden from the base.  We've set it to a specific property in 
        /// the <see cref="ApplySortCore"/> method, so we need to 
        /// return it in this property.  
        /// </summary>
        protected override System.ComponentModel.PropertyDescriptor SortPropertyCore
        {
            get
            {
                return this.sortProperty;
            }
        }

        #region Miscellaneous methods.

        /// <summary>
        /// Helper function.  Performs a sort if the 
        /// class is to enforce sort order during 
        /// list changed events.
        /// </summary>
        private void DoFilterAndSort()
        {
            Sort();
            // Index 0 with Reset tells the grid to rebuild all rows.
            OnListChanged(new ElementListChangedEventArgs(ListChangedType.Reset, this, 0));
        }

        #endregion
        #region Insert / Remove Functionality
        public void Add(T item)
        {
            m_originalList.Add(item);
        }
        /// <summary>
        /// Creates a new instance of an item that
        /// is added to the list.  This is the equivalent
        /// of a default constructor for the item to be
        /// used when a grid add is used.
        /// </summary>
        public void AddNew()
        {
            T item = (T)Activator.CreateInstance(typeof(T));
            m_originalList.Add(item);
        }

        /// <summary>
        /// Removes and element from the list. Removes the element
        /// from the original list, which will propagate all the
        /// changes. If this object has any filtering or sorting
        /// the removed item may or may not be removed from the
        /// currently visible list.
        /// </summary>
        /// <param name="item"></param>
        public void Remove(T item)
        {
            if (m_originalList.Contains(item))
            {
                m_originalList.Remove(item);
            }
        }
        public void RemoveBatch(IEnumerable<T> batch)
        {
            // Per-item events are muted on the source and one source Reset is raised afterwards,
            // which refills this and every other view over it.
            m_originalList.RaiseListChangedEvents = false;
            foreach (var t in batch)
                m_originalList.Remove(t);
            m_originalList.RaiseListChangedEvents = true;
            m_originalList.ResetBindings();
            DoFilterAndSort();
        }

        /// <summary>
        /// Removes the element at the specified index. Index should
        /// correspond to the currently displayed list, not the
        /// original list. This should be the desired behavior since
        /// index change events only work on the displayed list.
        ///
        /// Uses the equality operator on the model object to
        /// determine what to remove.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            //I need to remove item from the original list
            //This should propagate acrross
            if (index < Items.Count())
                m_originalList.Remove(this.Items[index]);
        }

        /// <summary>
        /// Removes all objects from the original list.
        /// The filter expression is not evaluated.
        /// </summary>
        /// <param name="filterExpression"></param>
        public void RemoveAll(string filterExpression)
        {
            // Clearing the source raises Reset, which clears this list through the handler.
            m_originalList.Clear();

            DoFilterAndSort();
        }

        /// <summary>
        /// Inserts an element into the list. This is not currently
        /// doing what it probably should and is just calling Add. This
        /// is not supposed to be used anyway.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, T item)
        {
            this.InsertItem(index, item);
        }

        private void InsertItem(int index, T item)
        {
            //Looks like insert doesn't work as planned
            //So all this does is add to the end of the list
            this.m_originalList.Add(item);
        }
        protected override void ClearItems()
        {
            // Also clears the shared source, so every view over it is emptied.
            m_originalList.Clear();
            base.ClearItems();
        }
        #endregion
        #region Escape any reset scenarios.
        /// <summary>
        /// The base class also adds a reset scenario.  Used mostly by the grids, 
        /// use this method to disable that behavior.
        /// </summary>
        public void RaiseResetEvent()
        {
            OnListChanged(new ElementListChangedEventArgs(ListChangedType.Reset, this, -1));
        }
        #endregion

        #region cross-thread disposable
        protected override void OnListChanged(ElementListChangedEventArgs e)
        {
            // All change events go through the queue or straight through when already on the UI
            // thread, so grid updates only happen on that thread.
            threadHelper.SBeginInvoke(base.OnListChanged, e);
        }
        public void Dispose()
        {
            m_originalList.ListChanged -= originalList_ListChanged;
            if (threadHelper != null)
                threadHelper.Dispose();
            // The finalizer calls Dispose too; this stops a second run after an explicit call.
            GC.SuppressFinalize(this);
        }
        ~SmartBindingList()
        {
            this.Dispose();
        }
        #endregion
    }

    /// <summary>
    /// A Windows Forms timer whose ticks run on the UI thread and drain queued event calls there.
    /// </summary>
    public class LittleCrossThreadHelper<N> : System.Windows.Forms.Timer
    {
        ~LittleCrossThreadHelper()
        {
            Dispose();
        }
        protected Queue<EventBox<N>> subQueue { get; private set; }
        protected object locker = new object();
        public LittleCrossThreadHelper(int frequency = 1)
        {
            // Interval in milliseconds; the default 1 drains the queue on almost every message
            // loop pass.
            this.Interval = frequency;
            this.Start();
            // Created after Start; ticks only run through the message loop, so none can see a null
            // queue.
            subQueue = new Queue<EventBox<N>>(1024);
        }

        /// <summary>
        /// Handler for the timer, will dequeue all queued events.
        /// </summary>
        protected override void OnTick(EventArgs e)
        {
            dequeue();

            // Pass down the event args
            base.OnTick(e);
        }

        /// <summary>
        /// Blocks until the timer has run the call; pumps messages when on the UI thread, or when no
        /// form is open, so the timer can still tick.
        /// </summary>
        public virtual void SInvoke(Action<N> sub, N args)
        {
            var eb = new EventBox<N>(sub, args);

            lock (locker)
            {
                subQueue.Enqueue(eb);
            }

            while (!eb.IsRaised)
            {
                Thread.Sleep(1);
                if (Application.OpenForms.Count == 0 || !Application.OpenForms[0].InvokeRequired)
                    Application.DoEvents();
            }
        }

        public virtual void SBeginInvoke(Action<N> sub, N args)
        {
            EventBox<N> eb;
            
            lock (locker)
            {
                eb = new EventBox<N>(sub, args);
                subQueue.Enqueue(eb);
            }
        }

        private void dequeue()
        {
            List<EventBox<N>> eventList = new List<EventBox<N>>();

            // If the lock is busy this tick does nothing and the queue is drained on a later tick.
            if (Monitor.TryEnter(locker))
            {
                while (subQueue.Count > 0)
                {
                    var subscription = subQueue.Dequeue();
                    eventList.Add(subscription);
                }

                Monitor.Exit(locker);
            }

            // Calls run outside the lock so a handler can queue more events without blocking;
            // those run on the next tick. A failing call is reported and the rest still run.
            for (int i =0; i < eventList.Count; i++)
            {
                try
                {
                    eventList[i].Handler(eventList[i].Args);
                }
                catch (Exception ex)
                {
                    AppMessage.Reporter.Report(ex, "Error Raising Queued Event", MessageType.InternalError);
                }
                // Set after the call, so SInvoke waits until the handler has returned.
                eventList[i].IsRaised = true;
            }
        }
    }
    /// <summary>
    /// One queued call: the action, its argument, and whether it has run.
    /// </summary>
    public class EventBox<N>
    {
        public Action<N> Handler;
        public N Args;
        public bool IsRaised;
        public EventBox(Action<N> handler, N args)
        {
            Args = args;
            Handler = handler;
        }
    }

    /// <summary>
    /// Acts as an interceptor when the items inside the object are changed. Otherwise can't notify on change deep down.
    /// </summary>
    public class ElementListChangedEventArgs : ListChangedEventArgs
    {
        /// <summary>
        /// The item the change concerns, or the list itself for Reset and other list-wide events.
        /// </summary>
        public object element { get; private set; }
        public ElementListChangedEventArgs(ListChangedType type, object element, int index, PropertyDescriptor p = null) : base(type, index, p)
        {
            this.element = element;
        }
    }
}
