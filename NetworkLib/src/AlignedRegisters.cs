using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace NetworkLib
{
    /// <summary>
    /// A grid row aligning several registers that share one index. Each register is shown through
    /// a property of the subclass; a fetch or change of the register raises PropertyChanged for
    /// that property.
    /// </summary>
    public class AlignedRegisters : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private List<Tuple<RegisterData, string>> _Items = new List<Tuple<RegisterData, string>>();
        public ReadOnlyCollection<Tuple<RegisterData, string>> Items { get { return _Items.AsReadOnly(); } }

        protected void AddFieldToMonitor(RegisterData Register, string PropertyName)
        {
            _Items.Add(new Tuple<RegisterData, string>(Register, PropertyName));
            Register.OnDataFetched += (s, e) => RaisePropertyChanged(PropertyName);
            Register.PropertyChanged += (s, e) => RaisePropertyChanged(PropertyName);
        }

        /// <summary>
        /// Returns null when no register is tied to the property name.
        /// </summary>
        public RegisterData GetRegisterByFieldName(string PropertyName)
        {
            foreach (var item in _Items)
                if (item.Item2 == PropertyName) return item.Item1;
            return null;
        }

        private void RaisePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
