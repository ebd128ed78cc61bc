/*
 * Base user control that ties groups of device registers to WinForms inputs. Derived classes add
 * groups through SubscribeToRegister(s), and each group is stored as one entry in each of six
 * parallel lists: registers, device, fetch-on-load, fetch-if-not-loaded, data-fetched and
 * property-changed flags. ClearRegisters empties all six together. On Load the control hooks its
 * child inputs' change events and replays the registers' current data, then queues read commands.
 * Register events are marshalled onto the UI thread and forwarded to the abstract OnDataFetched
 * and OnPropertyChanged, and the DataFetching flag is set while the control writes values itself,
 * so Control_ValueChanged passes only user edits on to ControlValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Linq;

namespace NetworkLib
{
    /// <summary>
    /// Developers should inherit from this class to provide graphical controls to interact with a GenericDevice derived object.
    /// Automatically handles Loading, disappear on device not loaded, enables interaction between a Command Manager, ProgressReporter to manage communications silently,
    /// serializes requested registers. Exports down the SavableObject to let derived classes easily serialize and set/display their values.
    /// </summary>
    public abstract class DeviceGraphicControl : UserControl, IDeviceGraphicControl
    {
        /// <summary>
        /// Called by loadDevice with DataFetching set. Its return value becomes the result of
        /// loadDevice and so, when this control sits inside another, the Enabled state that
        /// DeviceControlLoader applies to it.
        /// </summary>
        protected abstract Boolean LoadDevice(GenericDevice R);

        /// <summary>
        /// Tells the manu controller that an error occured during the control data loading/processing
        /// </summary>
        /// <param name="ex"></param>
        protected abstract void OnException(Exception ex);

        /// <summary>
        /// Event Handler for derived classes to monitor bound control changes. Do NOT write the conrol values to the registers here. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected abstract void ControlValueChanged(object sender, EventArgs e);
        /// <summary>
        /// Called with an object registering Fetch events. Use Equals(), == , or unboxing to (SavableObject) the sender to handle the event properly 
        /// </summary>
        /// <param name="sender"></param>
        public abstract void OnDataFetched(SavableObject sender);
        /// <summary>
        /// Called with an object registering PropertyChanged events.
        /// </summary>
        /// <param name="sender"></param>
        public abstract void OnPropertyChanged(RegisterData sender, PropertyChangedEventArgs e);
        //=========================================================================================

        public ReadOnlyCollection<ReadOnlyCollection<SavableObject>> LoadedRegisters
        {
            // Each group and the outer list are wrapped read-only, but the groups are views over
            // the internal lists rather than snapshots.
            get
            {
                List<ReadOnlyCollection<SavableObject>> Groups = new List<ReadOnlyCollection<SavableObject>>();
                for (int i = 0; i < _LoadedRegisters.Count; i++)
                {
                    Groups.Add(_LoadedRegisters[i].AsReadOnly());
                }
                return Groups.AsReadOnly();
            }
        }
        /// <summary>
        /// Groups in the order SubscribeToRegisters added them. Index i here lines up with index i
        /// of the five lists below, so all six must only grow and clear together.
        /// </summary>
        List<List<SavableObject>> _LoadedRegisters = new List<List<SavableObject>>();
        List<Boolean> _FetchOnLoad = new List<Boolean>();
        List<Boolean> _FetchIfNotFetched = new List<Boolean>();
        List<Boolean> _BoundDataFetched = new List<Boolean>();
        List<Boolean> _BoundPropertyChanged = new List<Boolean>();
        /// <summary>
        /// Device that each group is read from, used as the target of that group's ReadListCommand.
        /// </summary>
        List<GenericDevice> RegisterLocation = new List<GenericDevice>();

        /// <summary>
        /// Create instance of Device Graphic Control
        /// </summary>
        /// <param name="initParams">Determines automatic initialization behavior</param>
        public DeviceGraphicControl(DeviceControlInitParams initParams = DeviceControlInitParams.BindControlsOnLoad)
        {
            DataFetching = false;
            if (initParams.HasFlag(DeviceControlInitParams.BindControlsOnLoad))
            {
                // Subscribed before Fetch_OnLoad, so on Load the child inputs are bound and
                // current values replayed before any read command is queued.
                this.Load += new EventHandler(DeviceGraphicControl_Load);
            }
            // Attached whatever initParams holds; the per-group flags decide whether it does
            // anything.
            this.Load += Fetch_OnLoad;
            this.VisibleChanged += DeviceGraphicControl_VisibleChanged;
        }
        /// <summary>
        /// When true, loadDevice first passes the device to nested device controls and disables
        /// those whose load fails.
        /// </summary>
        protected bool TryToLoadSubControls = true;

        void DeviceGraphicControl_Load(object sender, EventArgs e)
        {
            // Either check reporting design time skips the binding and the replay.
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                BindToSubControlChangedEvents(this);
                RaiseAllDataFetched();
            }
        }
        void RaiseAllDataFetched()
        {
            // Replays every subscribed group to the derived class so the inputs show the
            // registers' current values without a new read. A group is replayed only for the event
            // kinds it was subscribed with.
            for (int i = 0; i < _BoundDataFetched.Count; i++)
            {
                if (_BoundDataFetched[i])
                {
                    for (int x = 0; x < _LoadedRegisters[i].Count; x++)
                    {
                        RaiseDataFetched(_LoadedRegisters[i][x]);
                    }
                }
                if (_BoundPropertyChanged[i])
                {
                    for (int x = 0; x < _LoadedRegisters[i].Count; x++)
                    {
                        // An empty property name signals that all properties changed. The cast
                        // requires property-changed groups to hold RegisterData.
                        RaisePropertyChanged((RegisterData)_LoadedRegisters[i][x], new PropertyChangedEventArgs(""));
                    }
                }
            }
        }

        void Fetch_OnLoad(object sender, EventArgs e)
        {
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Groups with FetchOnLoad are always read; the FetchIfNotLoaded branch is reached
                // only when FetchOnLoad is off for that group.
                for (int i = 0; i < _FetchOnLoad.Count; i++)
                {
                    if (_FetchOnLoad[i])
                    {
                        List<RegisterData> CastAsData = new List<RegisterData>();
                        for (int x = 0; x < _LoadedRegisters[i].Count; x++)
                        {
                            // Throws InvalidCastException if the group holds a SavableObject that
                            // is not RegisterData.
                            CastAsData.Add((RegisterData)_LoadedRegisters[i][x]);
                        }
                        // One command reads the whole group from that group's device.
                        ReadListCommand cmd=new ReadListCommand(RegisterLocation[i],CastAsData, EndsOn.NoMoreElements);
                        CommandManager.Run(cmd,true);
                    }
                    else if (_FetchIfNotFetched[i])
                    {
                        List<RegisterData> CastAsData = new List<RegisterData>();
                        for (int x = 0; x < _LoadedRegisters[i].Count; x++)
                        {
                            CastAsData.Add((RegisterData)_LoadedRegisters[i][x]);

                        }
                        // Only the first register decides for the whole group; an empty group
                        // is skipped.
                        if(CastAsData.Count > 0 && (CastAsData[0].isBlank||CastAsData[0].isEnd))
                        {
                            // Example: a group [A blank, B filled] is read in full, while [A
                            // filled, B blank] is not read at all.
                            ReadListCommand cmd = new ReadListCommand(RegisterLocation[i], CastAsData, EndsOn.NoMoreElements);
                            CommandManager.Run(cmd,true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds all Direct-Bind supported UI controls to the DeviceGraphicControl 
        /// </summary>
        /// <param name="MainControl"></param>
        void BindToSubControlChangedEvents(Control MainControl)
        {
            for (int i = 0; i < MainControl.Controls.Count; i++)
            {
                // Nested device controls are skipped entirely, so their inputs report to their own
                // control and not to this one.
                if (!(MainControl.Controls[i] is IDeviceGraphicControl))
                {
                    if (MainControl.Controls[i] is ListControl)
                    {
                        ListControl SubControl = MainControl.Controls[i] as ListControl;
                        // Removing before adding keeps exactly one handler attached even if
                        // binding runs more than once.
                        SubControl.SelectedValueChanged -= Control_ValueChanged;
                        SubControl.SelectedValueChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is RadioButton)
                    {
                        RadioButton SubControl = MainControl.Controls[i] as RadioButton;
                        SubControl.CheckedChanged -= Control_ValueChanged;
                        SubControl.CheckedChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is CheckBox)
                    {
                        CheckBox SubControl = MainControl.Controls[i] as CheckBox;
                        SubControl.CheckedChanged -= Control_ValueChanged;
                        SubControl.CheckedChanged += Control_ValueChanged;
                    }

                    else if (MainControl.Controls[i] is TextBox)
                    {
                        TextBox SubControl = MainControl.Controls[i] as TextBox;
                        SubControl.TextChanged -= Control_ValueChanged;
                        SubControl.TextChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is NumericUpDown)
                    {
                        NumericUpDown SubControl = MainControl.Controls[i] as NumericUpDown;
                        SubControl.ValueChanged -= Control_ValueChanged;
                        SubControl.ValueChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is Panel || MainControl.Controls[i] is GroupBox)
                    {
                        // Only Panel, GroupBox and the pages of a TabControl are descended into
                        // for binding.
                        BindToSubControlChangedEvents(MainControl.Controls[i]);
                    }
                    else if (MainControl.Controls[i] is ListBox)
                    {
                        ListBox SubControl = MainControl.Controls[i] as ListBox;
                        SubControl.SelectedIndexChanged -= Control_ValueChanged;
                        SubControl.SelectedIndexChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is DateTimePicker)
                    {
                        DateTimePicker SubControl = MainControl.Controls[i] as DateTimePicker;
                        SubControl.ValueChanged -= Control_ValueChanged;
                        SubControl.ValueChanged += Control_ValueChanged;
                    }
                    else if (MainControl.Controls[i] is TabControl)
                    {
                        TabControl SubControl = (TabControl)MainControl.Controls[i];
                        TabControl.TabPageCollection SubControlPages = SubControl.TabPages;
                        foreach (TabPage Page in SubControlPages)
                        {
                            BindToSubControlChangedEvents(Page);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the bound item of each row that has at least one selected cell, in row order.
        /// The break adds a row only once. Example: row 0 with cells 1 and 3 selected and row 2
        /// with cell 0 selected gives [item0, item2].
        /// </summary>
        protected List<Object> GetSelection(DataGridView dgv)
        {
            List<Object> SelectedRows = new List<object>();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                for (int j = 0; j < dgv.Rows[i].Cells.Count; j++)
                {
                    if (dgv.Rows[i].Cells[j].Selected)
                    {
                        // Rows that are not bound to a data source contribute null.
                        SelectedRows.Add(dgv.Rows[i].DataBoundItem);
                        break;
                    }
                }
            }
            return SelectedRows;
        }
        /// <summary>
        /// Works like the overload above but checks only one column; ColumnIndex must be valid for
        /// every row or the cell indexer throws.
        /// </summary>
        protected List<Object> GetSelection(DataGridView dgv,int ColumnIndex)
        {
            List<Object> SelectedRows = new List<object>();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].Cells[ColumnIndex].Selected)
                {
                    SelectedRows.Add(dgv.Rows[i].DataBoundItem);
                }
            }
            return SelectedRows;
        }
        
        //=========================================================================================
        // New Model
        //=========================================================================================
        public GenericDevice ControlDevice { get; protected set; }
        /// <summary>
        /// Entry point used by DeviceControlLoader. Nested device controls are loaded first. The
        /// derived LoadDevice then runs with DataFetching set, so values it writes into inputs do
        /// not come back through ControlValueChanged as user edits.
        /// </summary>
        public Boolean loadDevice(GenericDevice R)
        {
            if (TryToLoadSubControls)
            {
                DeviceControlLoader.Load(this, R, LoadAction.Disable);
            }
            DataFetching = true;
            bool Loaded = false;
            try
            {
                Loaded = LoadDevice(R);
            }
            catch (Exception ex)
            {
                // Any exception is reported and becomes a false result, so DataFetching is still
                // cleared below.
                AppMessage.Reporter.Report(ex, "Error Loading Device", MessageType.InternalError);
            }
            DataFetching = false;
            return Loaded;
        }

        /// <summary>
        /// Unsubscribes from and clears _LoadedRegisters
        /// </summary>
        protected void ClearRegisters()
        {
            // Detaches this control's handlers from every register before the lists are dropped,
            // so the registers no longer call into it.
            for(int i=0;i<_LoadedRegisters.Count;i++)
            {
                for (int x = 0; x < _LoadedRegisters[i].Count;x++)
                {
                    _LoadedRegisters[i][x].OnDataFetched -= DeviceGraphicControl_OnDataFetched;
                    _LoadedRegisters[i][x].PropertyChanged -= DeviceGraphicControl_PropertyChanged;
                }
            }
            // All six lists are cleared together to keep their indexes aligned.
            _LoadedRegisters.Clear();
            RegisterLocation.Clear();
            _FetchOnLoad.Clear();
            _FetchIfNotFetched.Clear();
            _BoundDataFetched.Clear();
            _BoundPropertyChanged.Clear();
        }

        /// <summary>
        /// Register the Controls Primary device and Register to Subscribe to..
        /// </summary>
        public void SubscribeToRegister(GenericDevice TargetDevice, SavableObject Register, GSubParams Param=GSubParams.SubscribeDataFetch)
        {
            // Wraps the single register in a one-element group, giving it its own fetch and
            // subscription flags.
            List<SavableObject> RegisterList = new List<SavableObject>();
            RegisterList.Add(Register);
            SubscribeToRegisters(TargetDevice, RegisterList, Param);
        }
        public void SubscribeToRegisters(GenericDevice TargetDevice, List<SavableObject> Registers, GSubParams Param = GSubParams.SubscribeDataFetch)
        {
            // The flags combine. Example: SubscribeDataFetch | FetchOnLoad hooks OnDataFetched and
            // reads the group on Load, but leaves PropertyChanged unhooked.
            Boolean SubscribePropertyChanged = Param.HasFlag(GSubParams.SubscribePropertyChanged);
            Boolean SubscribeDataFetch = Param.HasFlag(GSubParams.SubscribeDataFetch);
            Boolean FetchRegisters = Param.HasFlag(GSubParams.FetchOnLoad);
            Boolean FetchIfNotFetched= Param.HasFlag(GSubParams.FetchIfNotLoaded);
            for (int i = 0; i < Registers.Count; i++)
            {
                if (SubscribeDataFetch)
                {
                    // Subscribing the same register again attaches its handlers again, and the
                    // derived class then receives each event once per subscription.
                    Registers[i].OnDataFetched += DeviceGraphicControl_OnDataFetched;
                }
                if (SubscribePropertyChanged)
                {
                    Registers[i].PropertyChanged += DeviceGraphicControl_PropertyChanged;
                }
            }
            // The caller's list object is stored itself, so later changes to that list change the
            // group.
            _LoadedRegisters.Add(Registers);
            RegisterLocation.Add(TargetDevice);
            _FetchOnLoad.Add(FetchRegisters);
            _FetchIfNotFetched.Add(FetchIfNotFetched);
            _BoundDataFetched.Add(SubscribeDataFetch);
            _BoundPropertyChanged.Add(SubscribePropertyChanged);
        }
        /// <summary>
        /// Reads all LoadedRegisters that hold RegisterData from their associated devices
        /// </summary>
        public void GetAll()
        {
            // Unlike Fetch_OnLoad, this ignores the fetch flags and reads every group whose first
            // element is RegisterData. Empty groups are skipped.
            for (int i = 0; i < _LoadedRegisters.Count; i++)
            {
                if (_LoadedRegisters[i].Count > 0 && _LoadedRegisters[i][0] is RegisterData)
                {
                    List<RegisterData> CastAsData = new List<RegisterData>();
                    for (int x = 0; x < _LoadedRegisters[i].Count; x++)
                    {
                        CastAsData.Add((RegisterData)_LoadedRegisters[i][x]);
                    }
                    ReadListCommand cmd = new ReadListCommand(RegisterLocation[i], CastAsData, EndsOn.NoMoreElements);
                    CommandManager.Run(cmd,true);

                }
            }
        }

        void DeviceGraphicControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events that arrive before the window handle exists are dropped. BeginInvoke needs a
            // handle, and the replay on Load delivers the values later.
            if (Created)
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the call on the UI thread and returns without waiting for
                    // it.
                    this.BeginInvoke(new Action<RegisterData, PropertyChangedEventArgs>(RaisePropertyChanged), new object[] { sender, e });
                }
                else
                {
                    RaisePropertyChanged((RegisterData)sender,e);
                }
            }
        }
        void DeviceGraphicControl_OnDataFetched(object sender, EventArgs e)
        {
            if (Created)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<SavableObject>(RaiseDataFetched), new object[] { sender });
                }
                else
                {
                    RaiseDataFetched((SavableObject)sender);
                }
            }
        }
        void RaiseDataFetched(SavableObject CallingRegister)
        {
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                try
                {
                    // DataFetching is cleared in the finally, so a throwing OnDataFetched does not
                    // suppress later user edits.
                    DataFetching = true;
                    OnDataFetched(CallingRegister);
                }
                catch (Exception ex)
                {
                    OnException(ex);
                }
                finally
                {
                    DataFetching = false;
                }
            }
        }
        //Change Model
        void Control_ValueChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // Suppresses changes caused by the control writing values itself during
                // LoadDevice, OnDataFetched or OnPropertyChanged.
                if (!DataFetching)
                {
                    ControlValueChanged(sender, e);
                }
            }
        }
        /// <summary>
        /// Read by Control_ValueChanged; set only around the code paths that push register values
        /// into the inputs.
        /// </summary>
        protected Boolean DataFetching { get; set; }

        void RaisePropertyChanged(RegisterData CallingRegister, PropertyChangedEventArgs e)
        {
            // Uses the same DataFetching guard as RaiseDataFetched but has no design-time check.
            try
            {
                DataFetching = true;
                OnPropertyChanged(CallingRegister, e);
            }
            catch (Exception ex)
            {
                OnException(ex);
            }
            finally
            {
                DataFetching = false;
            }
        }

        //====================================================================================
        public bool Displayed
        {
            get
            {
                return DisplayCheck(this);
            }
        }
        /// <summary>
        /// Walks up the parents to the first Form and returns that form's Visible; a chain that
        /// ends without a Form returns false. Example: this control in a Panel on a visible Form
        /// gives DisplayCheck(Panel), then true. The control's own Visible is never consulted.
        /// </summary>
        bool DisplayCheck(Control C)
        {
            if (C.Parent == null)
            {
                return false;
            }
            else if (C.Parent is Form)
            {
                return C.Parent.Visible;
            }
            else if (C.Parent != null)
            {
                return DisplayCheck(C.Parent);
            }
            else
            {
                return this.Parent.Visible;
            }
        }
        void DeviceGraphicControl_VisibleChanged(object sender, EventArgs e)
        {
            // Because Displayed looks only at the form, this replays when this control is shown
            // and also when it is hidden, as long as its form is visible.
            if (Displayed)
            {
                RaiseAllDataFetched();
            }
        }
        public virtual void OnControlVisibleChanged(bool VisibleState)
        {

        }
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the registers, so they no longer keep this control alive.
            ClearRegisters();
            ControlDevice = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Concrete subclass that overrides every abstract member of DeviceGraphicControl.
    /// </summary>
    public class DeviceGraphicControlHack : DeviceGraphicControl
    {
        public DeviceGraphicControlHack()
            : base(DeviceControlInitParams.BindControlsOnLoad)
        {
        }
        public DeviceGraphicControlHack(DeviceControlInitParams p)
            :base(p)
        {
        }
        protected override void ControlValueChanged(object sender, EventArgs e)
        {
            
        }
        protected override bool LoadDevice(GenericDevice R)
        {
            throw new NotImplementedException();
        }

        public override void OnDataFetched(SavableObject sender)
        {

        }

        public override void OnPropertyChanged(RegisterData sender, PropertyChangedEventArgs e)
        {

        }

        protected override void OnException(Exception ex)
        {
            // Reports only the message text, not the exception object.
            AppMessage.Reporter.Report(ex.Message, "OnDataFetched Error", MessageType.InternalError);
        }
    }
}
