using System;
using System.ComponentModel;

namespace NetworkLib
{
    /// <summary>
    /// BindingList whose every ListChanged event carries an ElementListChangedEventArgs, and which
    /// keeps the element being removed in RemovingItem.
    /// </summary>
    public class BaseBindingList<T> : BindingList<T>
    {
        /// <summary>
        /// The element of the latest removal; set before it leaves the list.
        /// </summary>
        public T RemovingItem { get; protected set; }

        protected override void RemoveItem(int index)
        {
            RemovingItem = this[index];
            base.RemoveItem(index);
        }

        /// <summary>
        /// Wraps plain events: the element is the item for adds and changes, RemovingItem for
        /// deletes and the list itself otherwise.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            ElementListChangedEventArgs ee = e as ElementListChangedEventArgs;
            if (ee == null)
            {
                object element = this;
                if (e.ListChangedType == ListChangedType.ItemDeleted)
                    element = RemovingItem;
                else if ((e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemChanged) && e.NewIndex >= 0 && e.NewIndex < Count)
                    element = this[e.NewIndex];
                ee = new ElementListChangedEventArgs(e.ListChangedType, element, e.NewIndex, e.PropertyDescriptor);
            }
            OnListChanged(ee);
        }

        protected virtual void OnListChanged(ElementListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }
    }
}
