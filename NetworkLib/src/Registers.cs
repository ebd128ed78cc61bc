namespace NetworkLib { ///<summary>This namespace has no explicit documentation</summary>

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    ///<summary>This class has no explicit documentation</summary>
    [Serializable]
    public abstract class RegisterData : SavableObject, INotifyPropertyChanged
    {
        public abstract RegisterParams Register { get; }
        public abstract string Description { get; }

        ///<summary>This event has no explicit documentation</summary>
        public event EventHandler OnAckDataFetched;
        /// <summary>This method has no explicit documentation</summary>
        protected bool RaiseAckDataFetched() {
            // Returns whether any handler was attached, so callers can tell an acknowledgement
            // that nobody consumed.
            if (OnAckDataFetched != null) {
                OnAckDataFetched(this, new EventArgs());
                return true;
            }

            return false;
        }

        ///<summary>This property has no explicit documentation</summary>
        protected byte[] Data { get; private set; }
        ///<summary>This field has no explicit documentation</summary>
        protected byte[] AckData = new byte[0];

        private ushort _index;

        ///<summary>This constructor has no explicit documentation</summary>
        /// <param name="Reg">This parameter has no explicit documentation</param>
        /// <param name="Index">This parameter has no explicit documentation</param>
        /// <param name="PropertyNames">This parameter has no explicit documentation</param>
        /// <param name="isend">This parameter has no explicit documentation</param>
        public RegisterData(ushort Index = 0, bool isend = false, string[] PropertyNames = null, RegisterParams Reg = null)
            : base(PropertyNames)
        {
            // Regi is assigned before Register is read, so a subclass whose Register returns Regi
            // sees the passed parameters when the buffers are sized.
            Format = "";
            if (Reg != null)
                Regi = Reg;
            // Data stays null when no register is known, and the isEnd assignment below and every
            // byte helper then throw, so subclasses must supply a Register.
            if (Register != null)
            {
                // The buffer is sized from ElementLength alone, one element's bytes, and the
                // acknowledgement buffer from WriteResponseLength.
                Data = new byte[size];
                AckData = new byte[Register.WriteResponseLength];
            }
            index = Index;
            // Passing true fills the fresh buffer with the 0xFF end marker; passing false leaves
            // it all zero.
            isEnd = isend;
        }

        ///<summary>This property has no explicit documentation</summary>
        public virtual ushort index { get { return _index; } set { _index = value; RaisePropertyChanged("index"); } }
        ///<summary>This property has no explicit documentation</summary>
        public virtual ushort size { get { return (ushort)Register.ElementLength; } }
        ///<summary>This property has no explicit documentation</summary>
        public virtual int ElementCount { get { return Register.ElementCount; } }
        
        ///<summary>This property has no explicit documentation</summary>
        public bool isEnd
        {
            get
            {
                // An entry whose bytes are all 0xFF is treated as the end marker; a zero-length
                // Data array reads as an end marker too.
                for (int i = 0; i < Data.Length; i++)
                {
                    if (Data[i] != 255)
                        return false;
                }
                return true;
            }
            set
            {
                // Setting false leaves the bytes unchanged; only true writes the 0xFF marker.
                if (value)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i] = 0xFF;
                    }
                }
            }
        }

        ///<summary>This property has no explicit documentation</summary>
        public bool isBlank
        {
            get
            {
                // A zero-length Data array reads as blank as well as end, so isBlank and isEnd are
                // both true for it.
                for (int i = 0; i < Data.Length; i++)
                {
                    if (Data[i] != 0)
                        return false;
                }
                return true;
            }
            set
            {
                // Setting false is a no-op; only true clears the bytes.
                if (value)
                {
                    for (int i = 0; i < Data.Length; i++)
                    {
                        Data[i] = 0;
                    }
                }
            }
        }
        ///<summary>This method has no explicit documentation</summary>
        public virtual byte[] toByte()
        {
            // Returns the live buffer, not a copy, so callers writing into it change this
            // register's data.
            return Data;
        }

        ///<summary>This method has no explicit documentation</summary>
        /// <param name="data">This parameter has no explicit documentation</param>
        public virtual void fromByte(byte[] data)
        {
            // Copies only the overlap of the two arrays: a short input leaves the tail bytes as
            // they were and a long input is cut off at the buffer size.
            for (int i = 0; i < Data.Length && i < data.Length; i++)
            {
                Data[i] = data[i];
            }
            // Property-changed notifications are raised before the data-fetched event, so bound
            // views already show the new bytes when fetch handlers run.
            RaiseAllPropertiesChanged();
            RaiseDataFetched();
        }

        ///<summary>This method has no explicit documentation</summary>
        /// <param name="Dat">This parameter has no explicit documentation</param>
        public bool DataEquals(RegisterData Dat)
        {
            return Data.SequenceEqual(Dat.toByte());
        }

        ///<summary>This method has no explicit documentation</summary>
        /// <param name="data">This parameter has no explicit documentation</param>
        public virtual void fromAckByte(byte[] data)
        {
            // Same overlap rule as fromByte; with a WriteResponseLength of zero nothing is copied
            // but the event still fires.
            for (int i = 0; i < AckData.Length && i < data.Length; i++)
            {
                AckData[i] = data[i];
            }
            RaiseAckDataFetched();
        }

        ///<summary>This method has no explicit documentation</summary>
        public virtual void ClearAckData()
        {
            for (int i = 0; i < AckData.Length; i++)
            {
                AckData[i]=0;
            }
        }

        ///<summary>This property has no explicit documentation</summary>
        public string Format { get; set; }

        ///<summary>This property has no explicit documentation</summary>
        public object Tag { get; set; }

        protected RegisterParams Regi;

        ///<summary>This method has no explicit documentation</summary>
        public override void Dispose()
        {
            // Handlers are detached before the base dispose so no subscriber is kept alive by this
            // instance.
            OnAckDataFetched = null;
            Tag = null;
            base.Dispose();
        }
    }

    /// <summary>This attribute has no explicit documentation</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DBParamsAttribute : Attribute
    {
        ///<summary>This constructor has no explicit documentation</summary>
        public DBParamsAttribute() : base()
        {
        }

        ///<summary>This field has no explicit documentation</summary>
        public bool Unique;
        ///<summary>This field has no explicit documentation</summary>
        public bool Hexadecimal;
        ///<summary>This field has no explicit documentation</summary>
        public bool isLarge;
    }

    /// <summary>This attribute has no explicit documentation</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SavableAttribute : Attribute
    {
        ///<summary>This constructor has no explicit documentation</summary>
        public SavableAttribute() : base()
        {
        }

        ///<summary>This field has no explicit documentation</summary>
        public bool Ignore;
    }

    /// <summary>This class has no explicit documentation</summary>
    public class RegisterList<T> : List<T>, IDisposable where T : RegisterData, new()
    {
        ///<summary>This constructor has no explicit documentation</summary>
        /// <param name="AutoInit">This parameter has no explicit documentation</param>
        public RegisterList(bool AutoInit = true)
        {
            // Both constructors read the register description from a fresh T, so Params is set
            // even when the list is not filled.
            RegisterData rd = new T();
            Params = rd.Register;
            if (AutoInit)
            {
                InitializeList();
            }

        }

        ///<summary>This constructor has no explicit documentation</summary>
        public RegisterList()
        {
            RegisterData rd = new T();
            Params = rd.Register;
            InitializeList();
        }

        ///<summary>This property has no explicit documentation</summary>
        public RegisterParams Params { get; private set; }

        ///<summary>This method has no explicit documentation</summary>
        public void InitializeList()
        {
            // Existing items are disposed before clearing so their event handlers and tags are
            // dropped when the list is rebuilt.
            for (int i = 0; i < this.Count; i++)
            {
                T item = this[i];
                item.Dispose();
            }
            
            Clear();
            // A throwaway instance is created only to read the register description, so T's
            // parameterless constructor must set up Register.
            RegisterData rd = new T();
            Params = rd.Register;
            // A phase-dependent register gets three copies of its element range, one per phase
            // block, and the indexers rely on that order; a non-phase register gets a single
            // block.
            bool isPhase = Params.PhaseDependant;
            if (isPhase)
            {
                if (Params.ElementCount > 0)
                    for (int i = 0; i < 3; i++)
                    {
                        // Item indexes run from FirstElement, not zero, so the stored index is the
                        // device element number while positions in the list still start at zero;
                        // with FirstElement 2 and ElementCount 3 the indexes are 2, 3, 4.
                        for (int e = Params.FirstElement; e < Params.ElementCount + Params.FirstElement; e++)
                        {
                            T item = new T();
                            item.index = (ushort)e;
                            Add(item);
                        }
                    }
            }
            else
            {
                for (int e = Params.FirstElement; e < Params.ElementCount + Params.FirstElement; e++)
                {
                    T item = new T();
                    item.index = (ushort)e;
                    Add(item);
                }
            }
        }

        ///<summary>This indexer has no explicit documentation</summary>
        /// <param name="PhaseIndex">This parameter has no explicit documentation</param>
        /// <param name="Index">This parameter has no explicit documentation</param>
        public T this[PhaseEnum PhaseIndex, int Index]
        {
            get
            {
                int phase = (byte)PhaseIndex;
                // Phase-dependent lists hold three consecutive blocks of ElementCount items, so
                // the phase byte times ElementCount gives the block start; with ElementCount 4,
                // phase 2 and Index 1 map to position 9.
                int realindex = phase * Params.ElementCount;
                return this[realindex + Index];
            }
        }

        ///<summary>This indexer has no explicit documentation</summary>
        /// <param name="PhaseIndex">This parameter has no explicit documentation</param>
        public List<T> this[PhaseEnum PhaseIndex]
        {
            get
            {
                int phase = (byte)PhaseIndex;

                // Same block layout as the two-argument indexer; the returned list is a new copy,
                // so adding or removing items in it does not change this list.
                int blockStart = phase*Params.ElementCount;
                List<T> list = new List<T>();
                for (int i = blockStart; i < (Params.ElementCount + blockStart); i ++)
                {
                    list.Add(this[i]);
                }
                
                return list;
            }
        }

        ///<summary>This method has no explicit documentation</summary>
        /// <param name="Index">This parameter has no explicit documentation</param>
        public new T this[int Index] { get { return base[Index]; } }

        ///<summary>This property has no explicit documentation</summary>
        public bool isEnd
        {
            set
            {
                if (value)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        T rd = this[i];
                        rd.isEnd = true;
                    }
                }
            }
        }

        ///<summary>This property has no explicit documentation</summary>
        public bool isBlank
        {
            set
            {
                if (value)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        T rd = this[i];
                        rd.isBlank = true;
                    }
                }
            }
        }

        ///<summary>This method has no explicit documentation</summary>
        public int GetCountToEnd(PhaseEnum P = PhaseEnum.Z)
        {
            int count = 0;
            // Z is treated as "all phases" here and counts across the whole list; any other phase
            // counts only inside its own block.
            if (P == PhaseEnum.Z)
            {
                // Counting stops at the first item whose bytes are all 0xFF, so the result is the
                // number of used entries before the end marker, not the number of non-end entries.
                while (count < Count && !this[count].isEnd)
                {
                    count++;
                }
            }
            else
            {
                int Index = ((byte)P) * Params.ElementCount;
                // The loop is bounded by ElementCount so it never runs into the next phase block
                // even when no end marker is found.
                while (count < Params.ElementCount && !this[count + Index].isEnd)
                {
                    count++;
                }
            }

            return count;
        }

        ///<summary>This method has no explicit documentation</summary>
        public T GetFirstEmpty()
        {
            for (int i = 0; i < Count; i++)
            {
                // An item counts as empty when it is all zero or all 0xFF, so the first end marker
                // is also returned as a free slot.
                if (!this[i].isBlank && !(this[i].isEnd))
                    continue;
                return this[i];
            }
            return null;
        }

        private int GetItemIndex(T Item)
        {
            int res = -1;
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == Item)
                {
                    res = i;
                    break;
                }
            }
            return res;
        }

        ///<summary>This method has no explicit documentation</summary>
        public void Dispose()
        {
            for (int i = 0; i < Count; i++)
            {
                T item = this[i];
                item.Dispose();
            }
            Clear();
        }
    }

    /// <summary>This class has no explicit documentation</summary>
    [Serializable]
    public class RegisterParams
    {
        ///<summary>This constructor has no explicit documentation</summary>
        public RegisterParams() { }

        ///<summary>This property has no explicit documentation</summary>
        public String RegisterName {
            get;
            protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public uint Number { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public AccessRights AccessRight { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public int ElementCount { get; set; }
        ///<summary>This property has no explicit documentation</summary>
        public int ElementLength { get; set; }
        ///<summary>This property has no explicit documentation</summary>
        public int FirstElement { get; set; }
        ///<summary>This property has no explicit documentation</summary>
        public bool PhaseDependant { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public String RegisterDescription { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public ushort SupportedBuild { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public ushort WriteResponseLength { get; protected set; }
        ///<summary>This property has no explicit documentation</summary>
        public RegisterDetail RegisterSpecialParams { get; private set; }

        /// <summary>This constructor has no explicit documentation</summary>
        /// <param name="Name">This parameter has no explicit documentation</param>
        /// <param name="RegisterNumber">This parameter has no explicit documentation</param>
        /// <param name="Registerdetails">This parameter has no explicit documentation</param>
        /// <param name="writeResponseLength">This parameter has no explicit documentation</param>
        /// <param name="Elements">This parameter has no explicit documentation</param>
        /// <param name="Length">This parameter has no explicit documentation</param>
        /// <param name="Access">This parameter has no explicit documentation</param>
        /// <param name="Description">This parameter has no explicit documentation</param>
        /// <param name="Registry">This parameter has no explicit documentation</param>
        /// <param name="SupportedFromBuild">This parameter has no explicit documentation</param>
        public RegisterParams(RegisterRegistry Registry, uint RegisterNumber, String Name, AccessRights Access, int Elements, int Length, String Description, ushort SupportedFromBuild = 0, ushort writeResponseLength = 0, RegisterDetail Registerdetails = RegisterDetail.None)
        {
            Number = RegisterNumber;
            AccessRight = Access;
            ElementCount = Elements;
            ElementLength = Length;
            FirstElement = 0;
            PhaseDependant = Registerdetails.HasFlag(RegisterDetail.RequiresPhase);
            RegisterDescription = Description;
            SupportedBuild = SupportedFromBuild;
            if (Name != null)
                RegisterName = Name;
            else
                RegisterName = Number.ToString();
            WriteResponseLength = writeResponseLength;
            RegisterSpecialParams = Registerdetails;

            if (Registry != null)
                Registry.RegisterRegister(this);
        }

        /// <summary>This constructor has no explicit documentation</summary>
        /// <param name="Name">This parameter has no explicit documentation</param>
        /// <param name="RegisterNumber">This parameter has no explicit documentation</param>
        /// <param name="Registerdetails">This parameter has no explicit documentation</param>
        /// <param name="writeResponseLength">This parameter has no explicit documentation</param>
        /// <param name="firstElement">This parameter has no explicit documentation</param>
        /// <param name="Elements">This parameter has no explicit documentation</param>
        /// <param name="Length">This parameter has no explicit documentation</param>
        /// <param name="Access">This parameter has no explicit documentation</param>
        /// <param name="Description">This parameter has no explicit documentation</param>
        /// <param name="Registry">This parameter has no explicit documentation</param>
        /// <param name="SupportedFromBuild">This parameter has no explicit documentation</param>
        public RegisterParams(RegisterRegistry Registry, uint RegisterNumber, String Name, AccessRights Access, int Elements, int Length, int firstElement, String Description, ushort SupportedFromBuild = 0, ushort writeResponseLength = 0, RegisterDetail Registerdetails = RegisterDetail.None)
        {
            Number = RegisterNumber;
            AccessRight = Access;
            ElementCount = Elements;
            ElementLength = Length;
            FirstElement = firstElement;
            PhaseDependant = Registerdetails.HasFlag(RegisterDetail.RequiresPhase);
            RegisterDescription = Description;
            SupportedBuild = SupportedFromBuild;
            if (Name != null)
                RegisterName = Name;
            else
                RegisterName = Number.ToString();
            WriteResponseLength = writeResponseLength;
            RegisterSpecialParams = Registerdetails;

            if (Registry != null)
                Registry.RegisterRegister(this);
        }

        ///<summary>This method overrides a virtual method</summary>
        public override string ToString()
        {
            return RegisterName;
        }
    }

    ///<summary>This class has no explicit documentation</summary>
    public class RegisterRegistry
    {
        /// <summary>This constructor has no explicit documentation</summary>
        public RegisterRegistry()
        {
            // The outer index is the register number, so only register numbers 0 to 255 can be
            // stored; RegisterRegister indexes this array by Number and throws for anything
            // larger.
            m_registers = new RegisterParams[256][];
            DuplicateList = new bool[256][];

            AccessRights accessBits = AccessRights.READ_WRITE;
            int num_items = 0;

            // Counts the set bits of READ_WRITE to decide how many access slots each register
            // number gets, one slot per access bit.
            while (((int)accessBits) > 0)
            {
                if ((1 & (int)accessBits) > 0)
                {
                    num_items++;
                }
                accessBits = (AccessRights)(((int)accessBits) >> 1);
            }

            for (int i = 0; i < m_registers.Length; i++)
            {
                m_registers[i] = new RegisterParams[num_items];
                DuplicateList[i] = new bool[num_items];
            }
        }

        /// <summary>This method has no explicit documentation</summary>
        /// <param name="Reg">This parameter has no explicit documentation</param>
        public bool RegisterRegister(RegisterParams Reg)
        {
            bool res = true;
            bool isDuplicate = false;
            for (int i = 0; i < m_registers[Reg.Number].Length; i++)
            {
                // Slot i corresponds to access bit 2^i, so a READ_WRITE register lands in every
                // slot its access flags cover, and the same RegisterParams instance is stored in
                // each of them.
                if ((((int)Reg.AccessRight) & (int)Math.Pow(2, i)) > 0)
                {
                    // Registration still overwrites an occupied slot; the false result only
                    // reports that another register already held one of these number and access
                    // combinations.
                    if (m_registers[Reg.Number][i] != null)
                        res = false;
                    m_registers[Reg.Number][i] = Reg;
                    // The first slot a register fills is marked false and every further slot of
                    // the same register true, so a reader can tell repeated entries of one
                    // register apart from its primary slot.
                    DuplicateList[Reg.Number][i] = isDuplicate;
                    isDuplicate = true;
                }
            }
            return res;
        }

        ///<summary>This property has no explicit documentation</summary>
        public ReadOnlyCollection<ReadOnlyCollection<RegisterParams>> registers
        {
            get
            {
                List<ReadOnlyCollection<RegisterParams>> rows = new List<ReadOnlyCollection<RegisterParams>>();
                for (int i = 0; i < m_registers.Length; i++)
                {
                    List<RegisterParams> row = new List<RegisterParams>();
                    if (m_registers != null && m_registers[i] != null)
                    {
                        for (int j = 0; j < m_registers[i].Length; j++)
                        {
                            row.Add(m_registers[i][j]);
                        }
                        rows.Add(row.AsReadOnly());
                    }
                }
                return rows.AsReadOnly();
            }
        }
        ///<summary>This property has no explicit documentation</summary>
        public ReadOnlyCollection<ReadOnlyCollection<bool>> Duplicates
        {
            get
            {
                List<ReadOnlyCollection<bool>> rows = new List<ReadOnlyCollection<bool>>();
                for (int i = 0; i < DuplicateList.Length; i++)
                {
                    List<bool> row = new List<bool>();
                    if (DuplicateList != null && DuplicateList[i] != null)
                    {
                        for (int j = 0; j < DuplicateList[i].Length; j++)
                        {
                            row.Add(DuplicateList[i][j]);
                        }
                        rows.Add(row.AsReadOnly());
                    }
                }
                return rows.AsReadOnly();
            }
        }

        ///<summary>This field has no explicit documentation</summary>
        protected RegisterParams[][] m_registers;
        ///<summary>This field has no explicit documentation</summary>
        protected Boolean[][] DuplicateList;
    }

    /// <summary>This class has no explicit documentation</summary>
    public static class Converter
    {
        ///<summary>This method has no explicit documentation</summary>
        /// <param name="data">This parameter has no explicit documentation</param>
        /// <param name="Start">This parameter has no explicit documentation</param>
        /// <param name="Format">This parameter has no explicit documentation</param>
        /// <param name="Length">This parameter has no explicit documentation</param>
        public static string ByteArrayToString(byte[] data, string Format = "X2", int Start = 0, uint Length = uint.MaxValue)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // Length defaults to uint.MaxValue, so by default everything from Start to the end is
            // printed; each byte uses Format, for example { 0x0A, 0xFF } becomes "0A FF".
            for (int i = Start; i < data.Length && i < Start + Length; i++)
            {
                stringBuilder.Append(data[i].ToString(Format));
                stringBuilder.Append(' ');
            }

            // Removes the trailing separator; an empty or out-of-range input gives an empty
            // string.
            if (stringBuilder.Length > 0)
                stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);

            return stringBuilder.ToString();
        }
        ///<summary>This method has no explicit documentation</summary>
        /// <param name="ResultSize">This parameter has no explicit documentation</param>
        /// <param name="data">This parameter has no explicit documentation</param>
        /// <param name="NumberStyle">This parameter has no explicit documentation</param>
        /// <param name="Error">This parameter has no explicit documentation</param>
        public static byte[] StringToByteArray(string data, out bool Error, System.Globalization.NumberStyles NumberStyle = System.Globalization.NumberStyles.HexNumber, int ResultSize = -1)
        {
            Error = false;
            List<byte> list = new List<byte>();
            try
            {
                // Spaces are removed and an odd digit count gets a trailing '0', so "ABC" parses
                // as bytes AB and C0.
                string digits = data.Replace(" ", "");
                if (digits.Length % 2 == 1)
                    digits += '0';
                for (int i = 0; i < digits.Length; i += 2)
                {
                    list.Add(byte.Parse(digits[i].ToString() + digits[i + 1], NumberStyle));
                }
            }
            catch
            {
                // On a parse error with no ResultSize the result is empty; with a ResultSize the
                // bytes parsed so far are kept and padded or cut below.
                Error = true;
                if (ResultSize == -1)
                    return new byte[0];
            }

            if (ResultSize > -1)
            {
                // ResultSize 0 keeps the list as parsed; a positive size pads with zeros or drops
                // bytes from the end until the count matches.
                if (ResultSize > 0)
                {
                    while (list.Count < ResultSize)
                    {
                        list.Add(0);
                    }
                    while (list.Count > ResultSize)
                    {
                        list.RemoveAt(list.Count - 1);
                    }
                }
                return list.ToArray();
            }
            else
                return list.ToArray();


        }
        ///<summary>This method has no explicit documentation</summary>
        /// <param name="flag">This parameter has no explicit documentation</param>
        /// <param name="setOn">This parameter has no explicit documentation</param>
        /// <param name="flagHolder">This parameter has no explicit documentation</param>
        public static ulong triggerFlag(ulong flagHolder, ulong flag, bool setOn)
        {
            // MaxValue minus flag equals the bitwise complement of flag, so the flag bits are
            // cleared first and then set again only when setOn is true; with holder 0b1010, flag
            // 0b0010 and setOn false the result is 0b1000.
            ulong reversed = ulong.MaxValue - flag;
            ulong result = flagHolder & (reversed);
            if (setOn)
                result |= flag;

            return result;
        }
        ///<summary>This method has no explicit documentation</summary>
        /// <param name="time">This parameter has no explicit documentation</param>
        public static UInt64 DateTimeToUnixTimeStamp(DateTime time)
        {
            // The epoch has unspecified kind and no time zone conversion is done, so the result
            // follows the input's own clock; the cast drops fractional seconds, and times before
            // 1970 give negative spans whose conversion to an unsigned value is not meaningful.
            TimeSpan span = time.Subtract(UnixEpoch);
            return (UInt64)span.TotalSeconds;
        }

        private static DateTime UnixEpoch = new DateTime(1970, 1, 1);

        ///<summary>This method has no explicit documentation</summary>
        /// <param name="TargetType">This parameter has no explicit documentation</param>
        /// <param name="DBAttributes">This parameter has no explicit documentation</param>
        /// <param name="Value">This parameter has no explicit documentation</param>
        public static object ConvertDataToType(object Value, Type TargetType, DBParamsAttribute DBAttributes = null)
        {

            Type SourceType = Value.GetType();
            // An exact type match is returned unchanged; every branch below handles only specific
            // source and target pairs.
            if (SourceType == TargetType)
                return Value;

            if (SourceType == typeof(Int64) || SourceType == typeof(double))
            {
                if (TargetType == typeof(Int32))
                {
                    return Convert.ToInt32(Value);
                }
            }
            if (SourceType == typeof(Int32)
                || SourceType == typeof(Int64)
                || SourceType == typeof(double))
            {
                if (TargetType == typeof(UInt32))
                {
                    return Convert.ToUInt32(Value);
                }
            }
            if (SourceType == typeof(Int32))
            {
                if (TargetType == typeof(UInt64))
                {
                    return Convert.ToUInt64(Value);
                }
            }
            if (SourceType == typeof(Int64))
            {
                if (TargetType == typeof(UInt64))
                {
                    return Convert.ToUInt64(Value);
                }
            }
            if ((SourceType == typeof(Int32)
                || SourceType == typeof(double)))
            {
                if (TargetType == typeof(UInt16))
                {
                    return Convert.ToUInt16(Value);
                }
            }
            if ((SourceType == typeof(Int32)
                || SourceType == typeof(double)))
            {
                if (TargetType == typeof(Int16))
                {
                    return Convert.ToInt16(Value);
                }
            }
            if ((SourceType == typeof(Int32)
                || SourceType == typeof(double)))
            {
                if (TargetType == typeof(byte))
                {
                    return Convert.ToByte(Value);
                }
            }
            if ((SourceType == typeof(Int32)
                || SourceType == typeof(double)))
            {
                if (TargetType == typeof(SByte))
                {
                    return Convert.ToSByte(Value);
                }
            }
            if ((SourceType == typeof(Int32)
                || SourceType == typeof(double)))
            {
                if (TargetType == typeof(String))
                {
                    return Value.ToString();
                }
            }

            if (SourceType == typeof(String))
            {
                if (DBAttributes != null && DBAttributes.Hexadecimal)
                {
                    if (TargetType == typeof(Int32))
                    {
                        return Convert.ToInt32(Value.ToString(), 16);
                    }
                    if (TargetType == typeof(UInt16))
                    {
                        return Convert.ToUInt16(Value.ToString(), 16);
                    }
                    if (TargetType == typeof(UInt32))
                    {
                        return Convert.ToUInt32(Value.ToString(), 16);
                    }

                    // In hex mode only Int32, UInt16 and UInt32 targets are handled; any other
                    // target throws here.
                    throw new NotImplementedException("Implement Missing Conversion in ClassFields object");
                }
                else
                {
                    if (TargetType.IsEnum)
                    {
                        return Enum.Parse(TargetType, Value.ToString());
                    }
                    else if (TargetType == typeof(List<String>))
                    {
                        List<String> values = new List<string>();
                        // Values are separated by '~'; only an empty string gives an empty list.
                        if (((String)Value).Length > 0)
                            values.AddRange(((String)Value).Split('~'));
                        return values;
                    }
                    else if (TargetType == typeof(TimeSpan))
                    {
                        // The string is read as a whole number of seconds, so "90" becomes 1
                        // minute 30 seconds.
                        return new TimeSpan(0, 0, int.Parse(Value.ToString()));
                    }
                    else if (TargetType == typeof(Int32))
                    {
                        return Convert.ToInt32(Value.ToString());
                    }
                    else if (TargetType == typeof(Int16))
                    {
                        return Convert.ToInt16(Value.ToString());
                    }
                    else if (TargetType == typeof(UInt16))
                    {
                        return Convert.ToUInt16(Value.ToString());
                    }
                    else if (TargetType == typeof(UInt64))
                    {
                        return Convert.ToUInt64(Value.ToString());
                    }
                    else if (TargetType == typeof(byte))
                    {
                        return Convert.ToByte(Value.ToString());
                    }
                    else if (TargetType == typeof(double))
                    {
                        return Convert.ToDouble(Value.ToString());
                    }
                    else if (TargetType == typeof(Boolean))
                    {
                        return Boolean.Parse(Value.ToString());
                    }
                    else if (TargetType == typeof(System.IO.FileInfo))
                    {
                        return new System.IO.FileInfo(Value.ToString());
                    }
                }
            }
            else
            {
                if (SourceType == typeof(Int16))
                {
                    if (TargetType == typeof(Boolean))
                    {
                        return Convert.ToBoolean(Value);
                    }
                }
                else if (SourceType == typeof(DBNull))
                {
                    // A database null becomes an empty string or zero for these two targets; for
                    // any other target the DBNull value itself is returned.
                    if (TargetType == typeof(String))
                    {
                        Value = "";
                    }
                    else if (TargetType == typeof(Int32))
                    {
                        Value = 0;
                    }
                }
            }
            // Pairs not handled above fall through and return the input unchanged, so callers may
            // receive a value that is not of the requested type.
            return Value;
        }
    }
}
