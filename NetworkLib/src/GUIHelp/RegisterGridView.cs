/*
 * Shows a list of RegisterData, one register per row. Menu items and keys read or write rows
 * through commands queued on CommandManager.Command for the device given to loadDevice. Binding a
 * new list moves the fetch handlers from the old items to the new ones, makes the grid read-only
 * when the first register lacks write access, and rebuilds the View menu from a saved
 * hidden-column file. Copy keeps byte snapshots of the selected rows and Paste writes them back
 * through fromByte. Refreshes after fetches are marshalled to the UI thread and coalesced, and a
 * LeftGrid neighbour follows this grid's vertical scroll position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace NetworkLib.GUIHelp
{
    public class RegisterGridView : DataGridView, IDeviceGraphicControl
    {
        public ContextMenuStrip RegisterMenuStrip { get; private set; }
        ToolStripMenuItem Fetch;
        ToolStripMenuItem Commit;
        ToolStripMenuItem FetchAll;
        ToolStripMenuItem CommitAll;
        ToolStripMenuItem CopyStrip;
        ToolStripMenuItem PasteStrip;
        ToolStripMenuItem View;
        ToolStripMenuItem ForceEnd;

        /// <summary>
        /// Parent folder of the application's user data path. Each grid keeps its hidden columns
        /// there in a file named after the control's Name.
        /// </summary>
        string SaveDirectory = "";
        /// <summary>
        /// Count of fetch notifications marshalled to the UI thread that have not yet run. It is
        /// changed with Interlocked because worker threads increment it.
        /// </summary>
        int InvokesCalled = 0;

        /// <summary>
        /// Private clipboard of byte snapshots, one per copied row in row order. The system
        /// clipboard is not used.
        /// </summary>
        System.Collections.Generic.List<byte[]> GridClipBoard = new List<byte[]>();
        /// <summary>
        /// Cleared by Paste so that fetch notifications skip repainting while rows are being
        /// overwritten.
        /// </summary>
        bool AutoRefreshEnabled = true;
        System.Collections.IList LastList;
        
        public RegisterGridView()
            : base()
        {
            this.AllowUserToResizeRows = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            SaveDirectory = System.IO.Directory.GetParent(Application.UserAppDataPath).ToString();
            this.DataSourceChanged += new EventHandler(RegisterGridView_DataSourceChanged);
            RegisterMenuStrip = new ContextMenuStrip();
            Fetch = new System.Windows.Forms.ToolStripMenuItem("Fetch Selected");
            Fetch.Click += new System.EventHandler(Fetch_Selected);
            RegisterMenuStrip.Items.Add(Fetch);

            Commit = new ToolStripMenuItem("Commit Selected");
            Commit.Click += new System.EventHandler(Commit_Selected);
            RegisterMenuStrip.Items.Add(Commit);

            ForceEnd = new ToolStripMenuItem("Force End Of List");
            RegisterMenuStrip.Items.Add(ForceEnd);
            ForceEnd.Click += new EventHandler(ForceEnd_Selected);

            FetchAll = new ToolStripMenuItem("Fetch All");
            FetchAll.Click += new System.EventHandler(Fetch_All);
            RegisterMenuStrip.Items.Add(FetchAll);

            CommitAll = new ToolStripMenuItem("Commit All");
            CommitAll.Click += new EventHandler(Commit_All);
            RegisterMenuStrip.Items.Add(CommitAll);

            CopyStrip = new ToolStripMenuItem("Copy");
            CopyStrip.Click += new EventHandler(Copy_Selection);
            RegisterMenuStrip.Items.Add(CopyStrip);

            PasteStrip = new ToolStripMenuItem("Paste");
            PasteStrip.Click += new EventHandler(Paste_Selection);
            RegisterMenuStrip.Items.Add(PasteStrip);

            View = new ToolStripMenuItem("View");
            RegisterMenuStrip.Items.Add(View);            

            // The menu becomes the grid's own context menu. The View submenu stays empty until a
            // data source of RegisterData binds.
            this.ContextMenuStrip = RegisterMenuStrip;
            this.Scroll += new ScrollEventHandler(RegisterGridView_Scroll);

            this.KeyDown += new KeyEventHandler(RegisterGridView_KeyDown);
        }

        private void RegisterGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps these keys from also reaching the grid as typed input.
            if (e.KeyCode == Keys.C && e.Control)
            {
                Copy();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                Paste();
                e.SuppressKeyPress = true;
            }else if(e.KeyCode == Keys.Delete){
                Delete();
                e.SuppressKeyPress = true;
            }
        }
        private void Copy(){
            GridClipBoard.Clear();
            // The values are kept as bytes, so later fetches or edits of the rows do not change them.
            foreach (RegisterData R in GetSelection()) GridClipBoard.Add((byte[])R.toByte().Clone());
            
        }
        private void Paste(){
            // A read-only grid ignores paste, and an empty clipboard leaves the rows untouched.
            if (!ReadOnly)
            {
                if (GridClipBoard.Count > 0)
                {
                    AutoRefreshEnabled = false;
                    

                    List<RegisterData> Selection = GetSelection();
                    for (int i = 0; i < Selection.Count; i++)
                    {
                        // The clipboard repeats across the selection: 2 copied rows pasted into 5
                        // give sources 0,1,0,1,0. The copied bytes pass through fromByte into the
                        // target rows' own objects.
                        Selection[i].fromByte(GridClipBoard[i%GridClipBoard.Count]);
                    }
                    // Auto-refresh is turned back on before one repaint shows every pasted row.
                    AutoRefreshEnabled = true;
                    this.Refresh();
                }
            }
        }
        
        /// <summary>
        /// Only sets local flags and repaints, and nothing reaches the device until a commit.
        /// BlankOnDelete chooses between marking rows blank and marking them as the end of the
        /// list.
        /// </summary>
        private void Delete()
        {
            if (ReadOnly) return;
            List<RegisterData> Selection = GetSelection();
            for (int i = 0; i < Selection.Count; i++)
            {
                if (BlankOnDelete)
                {
                    Selection[i].isBlank = true;
                }
                else
                {
                    Selection[i].isEnd = true;
                }
            }
            this.Refresh();
        }

        private void Copy_Selection(object sender, EventArgs e)
        {
            Copy();
        }

        private void Paste_Selection(object sender, EventArgs e)
        {
            Paste();
        }

        private void RegisterGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Only the vertical position is copied, and only from this grid to its LeftGrid.
            if (this.LeftGrid !=null )
            {
                this.LeftGrid.FirstDisplayedScrollingRowIndex = this.FirstDisplayedScrollingRowIndex;
            }
        }

        /// <summary>
        /// A visible DataGridView caller makes this grid drop its vertical bar and rely on that
        /// grid's scroll sync; any other caller gives both bars. The call then walks left through
        /// LeftGrid, with each grid passing itself. Started on the rightmost grid by a form, the
        /// rightmost grid gets both bars and every grid to its left gets horizontal only.
        /// </summary>
        public void InitGridLock(Control sender)
        {
            if( sender is DataGridView && sender.Visible){
                this.ScrollBars = ScrollBars.Horizontal;
            }else{
                this.ScrollBars = ScrollBars.Both;
            }
            if (this.LeftGrid != null)
            {
                this.LeftGrid.InitGridLock(this);
            }
        }
        [Category("Custom")]
        public RegisterGridView LeftGrid { get; set; }
        [Category("Custom")]
        public bool isRightMostGrid { get; set; }
        [Category("Custom")]
        public bool BlankOnDelete { get; set; }

        #region ContextMenu
        /// <summary>
        /// Queues a read of the selected registers, and cmd_OnCommandCompleted repaints the grid
        /// when the read finishes.
        /// </summary>
        private void Fetch_Selected(object sender, EventArgs e)
        {
            ReadListCommand Reader = new ReadListCommand(ControlDevice, GetSelection(), EndsOn.NoMoreElements);
            Reader.OnCommandCompleted += new EventHandler<CommandEventArgs>(cmd_OnCommandCompleted);
            CommandManager.Command.AddWorkerCommand(Reader, false);
               
        }

        /// <summary>
        /// Writes get no completion handler, so the grid is not repainted when they finish.
        /// </summary>
        private void Commit_Selected(object sender, EventArgs e)
        {
            WriteListCommand Writer = new WriteListCommand(ControlDevice, GetSelection(), EndsOn.NoMoreElements);
            CommandManager.Command.AddWorkerCommand(Writer,false);
        }

        /// <summary>
        /// Sets the end-of-list flag on each selected register before the write, so the device
        /// receives the flagged rows.
        /// </summary>
        private void ForceEnd_Selected(object sender, EventArgs e)
        {
            List<RegisterData> Selection=GetSelection();
            for (int i = 0; i < Selection.Count; i++)
            {
                Selection[i].isEnd = true;
            }
            WriteListCommand Writer = new WriteListCommand(ControlDevice, Selection, EndsOn.NoMoreElements);
            CommandManager.Command.AddWorkerCommand(Writer,false);
        }

        /// <summary>
        /// Reads every row using EndsOn.EndElementFound, while the selection reads and all writes
        /// use EndsOn.NoMoreElements.
        /// </summary>
        private void Fetch_All(object sender, EventArgs e)
        {
            ReadListCommand Reader = new ReadListCommand(ControlDevice, GetAll(), EndsOn.EndElementFound);
            Reader.OnCommandCompleted += new EventHandler<CommandEventArgs>(cmd_OnCommandCompleted);
            CommandManager.Command.AddWorkerCommand(Reader,false);
        }

        private void cmd_OnCommandCompleted(object sender, CommandEventArgs e)
        {
            // Completions that arrive while the grid's handle is not created are dropped, because
            // BeginInvoke needs that handle.
            if (this.Created)
            {
                if (this.InvokeRequired)
                {
                    // From a worker thread, the same handler is queued on the UI thread and runs
                    // again there, where it takes the Refresh branch.
                    this.BeginInvoke(new Action<object, CommandEventArgs>(this.cmd_OnCommandCompleted), new object[] { sender, e });
                    return;
                }
                this.Refresh();
            }
        }

        private void Commit_All(object sender, EventArgs e)
        {
            WriteListCommand Writer = new WriteListCommand(ControlDevice, GetAll(), EndsOn.NoMoreElements);
            CommandManager.Command.AddWorkerCommand(Writer, false);
        }
        #endregion
        private void Item_OnDataFetched(object sender, EventArgs e)
        {
            // Skipped entirely while Paste has turned auto-refresh off.
            if (this.Created && AutoRefreshEnabled)
            {
                if (this.InvokeRequired)
                {
                    // Each marshalled call adds one, and its rerun on the UI thread removes one
                    // and repaints only at zero. For example, three quick fetches raise the count
                    // to 3, and the reruns bring it to 2, 1, then 0, so only the last one
                    // repaints.
                    Interlocked.Increment(ref InvokesCalled);
                    this.BeginInvoke(new Action<object, EventArgs>(this.Item_OnDataFetched), new object[] { sender, e });
                    return;
                }
                Interlocked.Decrement(ref InvokesCalled);
                if (InvokesCalled == 0)
                {
                    this.Refresh();
                }
            }
        }
        private void RegisterGridView_DataSourceChanged(object sender, EventArgs e)
        {
            System.Collections.IList NewList = this.DataSource as System.Collections.IList;
            // Handlers are removed from the previous list's items first, so items of a replaced
            // list stop refreshing this grid.
            if (LastList != null)
            {
                for (int i = 0; i < LastList.Count; i++)
                {
                    RegisterData Item = LastList[i] as RegisterData;
                    Item.OnDataFetched -= new EventHandler(Item_OnDataFetched);                    
                }
            }
            LastList = NewList;
            // Only a non-empty list of RegisterData sets up access, menus and handlers. Any other
            // source is stored but not hooked.
            if (LastList != null && LastList.Count > 0 && LastList[0] is RegisterData)
            {
                // The first row's access right stands for the whole list. The result is OR'd into
                // ReadOnly, so a grid that was read-only stays read-only even when the new list is
                // writable.
                ReadOnly |= (((RegisterData)LastList[0]).Register.AccessRight & RegisterAccess.Write) <= 0;
                            
                // Copy, Paste and both commit items are hidden on a read-only grid, while the
                // fetch items stay.
                CopyStrip.Visible = !ReadOnly;
                PasteStrip.Visible = !ReadOnly;
                Commit.Visible = !ReadOnly;
                CommitAll.Visible = !ReadOnly;
                string HiddenColumns = "";
                try
                {
                    // OpenOrCreate makes an empty file on first use, leaving HiddenColumns empty so every
                    // column starts visible.
                    using (StreamReader Reader = new StreamReader(new FileStream(Path.Combine(SaveDirectory, this.Name), FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read)))
                    {
                        HiddenColumns = Reader.ReadToEnd();
                    }
                }
                catch (Exception ee)
                {
                    // A failed read is reported and leaves HiddenColumns empty, so every column
                    // shows.
                    AppMessage.Reporter.Report(ee, "Error Loading Settings For : " + this.Name, MessageType.InternalError);
                }

                    
                {
                    ToolStripMenuItem ViewItem = null;
                    // The View menu is rebuilt on each binding with one checkable item per column,
                    // where checked means visible.
                    View.DropDownItems.Clear();
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        ViewItem = new ToolStripMenuItem(this.Columns[i].HeaderText);
                        // The file holds one hidden column name per line; only a whole line matches.
                        ViewItem.Checked = Array.IndexOf(HiddenColumns.Split('\r', '\n'), this.Columns[i].Name) < 0;
                        ViewItem.Click += new EventHandler(ViewItem_Click);
                        // Applies the saved state to the matching column right away.
                        SetViewVisible(ViewItem);
                        View.DropDownItems.Add(ViewItem);
                    }
                    // Each item of the new list then refreshes this grid when its data is fetched.
                    for (int i = 0; i < LastList.Count; i++)
                    {
                        RegisterData Item = LastList[i] as RegisterData;
                        Item.OnDataFetched += new EventHandler(Item_OnDataFetched);
                    }
                }
            }
        }
        private void ViewItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem Toggled = sender as ToolStripMenuItem;
            Toggled.Checked = !Toggled.Checked;
            SetViewVisible(Toggled);
        }
        private void SetViewVisible(ToolStripMenuItem ViewItem)
        {
            for (int i = 0; i < this.Columns.Count; i++)
            {
                // Columns are matched by header text, while the saved file uses Name. Only the
                // first column with that header is changed.
                if (this.Columns[i].HeaderText == ViewItem.Text)
                {
                    this.Columns[i].Visible = ViewItem.Checked;
                    return;
                }
            }
        }
        /// <summary>
        /// Write-only. A later data source binding sets Commit All again from the read-only state,
        /// overriding this value.
        /// </summary>
        public bool DisplayFetchCommitAll
        {
            set
            {
                FetchAll.Visible = value;
                CommitAll.Visible = value;
            }
        }
        #region IRegisterGridView Members

        public List<RegisterData> GetSelection()
        {
            List<RegisterData> Sel = new List<RegisterData>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                // A row counts once when any of its cells is selected. Rows come back in grid
                // order, not in the order they were selected.
                for (int j = 0; j < this.Rows[i].Cells.Count; j++ ) {
                    if (this.Rows[i].Cells[j].Selected) {
                        Sel.Add((RegisterData)this.Rows[i].DataBoundItem);
                        break;
                    }
                }
            }
            return Sel;
        }

        public List<RegisterData> GetAll()
        {
            List<RegisterData> Sel = new List<RegisterData>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                Sel.Add((RegisterData)this.Rows[i].DataBoundItem);
            }
            return Sel;
        }


        public GenericDevice ControlDevice { get; private set; }
        /// <summary>
        /// Always returns true. Every command built from the menu uses this device.
        /// </summary>
        public bool loadDevice(GenericDevice R)
        {
            ControlDevice = R;
            return true;
        }
        #endregion
        /// <summary>
        /// Hidden column names are written one per line on an explicit dispose, not from the
        /// finalizer; a failed write is reported. The next data source change reads them back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // FileMode.Create truncates the earlier file, so a column that was shown again
                    // drops out of the saved list.
                    using (StreamWriter Writer = new StreamWriter(new FileStream(Path.Combine(SaveDirectory, this.Name), FileMode.Create, FileAccess.ReadWrite, FileShare.Read)))
                    {
                        for (int i = 0; i < this.Columns.Count; i++)
                        {
                            if(!this.Columns[i].Visible){
                                Writer.WriteLine(this.Columns[i].Name);
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    AppMessage.Reporter.Report(ee, "Error Saving Settings For : " + this.Name, MessageType.InternalError);
                }
            }
            base.Dispose(disposing);
        }
    }
}
