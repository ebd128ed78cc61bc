/*
 * Shows rows of AlignedRegisters objects, where each row ties several registers to the grid's
 * column properties, so one register is found from a row plus a column. GetSelection and GetAll
 * turn a column index into registers by looking up that column's DataPropertyName on each row's
 * bound item. loadDevice only stores the device. A data source change detaches fetch handlers from
 * the items of the list that was bound before.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NetworkLib.GUIHelp
{
    public class RegisterGridGlue : DataGridView, IDeviceGraphicControl
    {
        public ContextMenuStrip RegisterMenuStrip { get; private set; }
        /// <summary>
        /// The list bound at the last data source change, kept so handlers on its items can be
        /// removed when another list replaces it.
        /// </summary>
        private System.Collections.IList LastList;
        public RegisterGridGlue()
            : base()
        {
            this.DataSourceChanged += new EventHandler(RegisterGridGlue_DataSourceChanged);
        }
        private void RegisterGridGlue_DataSourceChanged(object sender, EventArgs e)
        {
            // On the first binding there is no earlier list, so nothing is detached.
            if (LastList != null)
            {
                for (int i = 0; i < LastList.Count; i++)
                {
                    AlignedRegisters Aligned = LastList[i] as AlignedRegisters;
                    // Each row holds several entries in Items, and the handler is removed from
                    // every entry's Item1.
                    for (int k = 0; k < Aligned.Items.Count; k++)
                    {
                        Aligned.Items[k].Item1.OnDataFetched -= new EventHandler(Item1_OnDataFetched);
                    }
                }
            }
            // A data source that is not an IList is stored as null, which the next change treats
            // as nothing to detach.
            LastList = this.DataSource as System.Collections.IList;
            
        }
        private void Item1_OnDataFetched(object sender, EventArgs e)
        {
        }
        #region ContextMenu
        private void Fetch_Selected(object sender, EventArgs e)
        {
        }

        private void Commit_Selected(object sender, EventArgs e)
        {
        }

        private void Fetch_All(object sender, EventArgs e)
        {
        }

        private void cmd_OnCommandCompleted(object sender, CommandEventArgs e)
        {
        }

        private void Commit_All(object sender, EventArgs e)
        {
        }
        #endregion
        #region IRegisterGridView Members

        /// <summary>
        /// Only cells in the given column are tested for selection; each selected row gives the
        /// register its AlignedRegisters ties to that column's property.
        /// </summary>
        public List<RegisterData> GetSelection(int Column)
        {
            List<RegisterData> Sel = new List<RegisterData>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                if (this.Rows[i].Cells[Column].Selected) {
                    Sel.Add(((AlignedRegisters)this.Rows[i].DataBoundItem).GetRegisterByFieldName(this.Columns[Column].DataPropertyName));
                }
            }
            return Sel;
        }

        /// <summary>
        /// Unlike GetSelection, every row gives one register, in row order, chosen by the same
        /// column's DataPropertyName.
        /// </summary>
        public List<RegisterData> GetAll(int Column)
        {
            List<RegisterData> Sel = new List<RegisterData>();
            for (int i = 0; i < this.Rows.Count; i++)
            {
                Sel.Add(((AlignedRegisters)this.Rows[i].DataBoundItem).GetRegisterByFieldName(this.Columns[Column].DataPropertyName));
            }
            return Sel;
        }


        public GenericDevice ControlDevice { get; private set; }
        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool loadDevice(GenericDevice R)
        {
            ControlDevice = R;
            return true;
        }
        #endregion
    }
}
