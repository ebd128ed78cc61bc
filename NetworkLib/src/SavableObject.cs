using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace NetworkLib
{
    /// <summary>
    /// A row for a sheet or a table: FieldsToSave are its columns in order, GetTableName names
    /// the sheet or table and PK is the row's key.
    /// </summary>
    public interface ISavableObject
    {
        ReadOnlyCollection<PropertyInfo> FieldsToSave { get; }
        string GetTableName();
        ulong PK { get; set; }
        void RaiseItemChanged();
    }

    [Serializable]
    public class SavableObject : ISavableObject, INotifyPropertyChanged, IDisposable
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        [field: NonSerialized]
        public event EventHandler OnDataFetched;

        private readonly string[] PropertyNames;

        /// <summary>
        /// Each name must be a public property of the runtime type; no names saves no fields.
        /// </summary>
        public SavableObject(string[] PropertyNames = null)
        {
            this.PropertyNames = PropertyNames ?? new string[0];
        }

        [Browsable(false)]
        public ReadOnlyCollection<PropertyInfo> FieldsToSave
        {
            get
            {
                var properties = GetType().GetProperties();
                return PropertyNames.Select(n => properties.First(p => p.Name == n)).ToList().AsReadOnly();
            }
        }

        [Browsable(false)]
        public ulong PK { get; set; }

        public virtual string GetTableName()
        {
            return GetType().Name;
        }

        public virtual void RaiseItemChanged()
        {
            RaiseAllPropertiesChanged();
        }

        protected void RaisePropertyChanged(string PropertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// An empty property name is the standard signal that all properties may have changed.
        /// </summary>
        protected void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged("");
        }

        protected void RaiseDataFetched()
        {
            var handler = OnDataFetched;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public virtual void Dispose()
        {
            PropertyChanged = null;
            OnDataFetched = null;
        }
    }
}
