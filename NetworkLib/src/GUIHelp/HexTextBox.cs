using System;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace NetworkLib.GUIHelp
{
    /// <summary>
    /// Text box that filters keystrokes down to hex digits and a few editing keys, and exposes its
    /// text as a byte array through Value.
    /// </summary>
    public class HexTextBox : TextBox
    {
        #region Private Fields

        private CultureInfo Cult = CultureInfo.InvariantCulture;

        #endregion Private Fields

        #region Public Constructors

        public HexTextBox()
        {
            // -1 matches the DefaultValue attribute on ExpectedArraySize, so the designer does not
            // serialize it.
            ExpectedArraySize = -1; //Unkown array size by default
            this.KeyDown += new KeyEventHandler(HexTextBox_KeyDown);
            this.KeyPress += new KeyPressEventHandler(HexTextBox_KeyPress);
            this.TextChanged += new EventHandler(HexTextBox_TextChanged);
            this.Leave += new EventHandler(HexTextBox_Leave);
        }

        #endregion Public Constructors

        #region Private Methods

        void HexTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uppercases the typed character so hex letters always show as capitals; the catch
                // leaves the key unchanged on any failure.
                e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
            }
            catch { }

        }

        void HexTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Numpad digits are let through before the parse test because their key values are not
            // digit characters and would be rejected below.
            bool Shift = e.Shift;

            //Allow Num Pad Keys
            if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)
                return;

            //If looks like one of the permited ones no wories just let it do its thing
            if ((e.KeyData & Keys.Control) != 0 || e.KeyData == Keys.Back || e.KeyCode == Keys.Space || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Delete)
                return;

            //Test for key oposite to convert and move on
            string KeyText = ((char)e.KeyValue).ToString().ToUpper();
            // A letter key's KeyValue is its capital letter code, so G fails the hex parse and is
            // suppressed while F passes.
            int i = 0;
            if (!Int32.TryParse(KeyText, NumberStyles.HexNumber, Cult, out i))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (Shift && int.TryParse(KeyText, out i))
            {
                // With Shift held, a digit-row key types a symbol such as ! for 1, yet '1' still
                // parses as hex, so this branch blocks it; Shift with A to F stays allowed.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

        }

        void HexTextBox_TextChanged(object sender, EventArgs e)
        {
           
        }

        void HexTextBox_Leave(object sender, EventArgs e)
        {
            // The getter re-parses the text and reports errors, and the setter rewrites it in X2
            // format.
            Value = Value; //Validates the Input and Cuts it off if its more than what it requires
        }

        #endregion Private Methods

        #region Public Properties

        public byte[] Value
        {

            get
            {
                bool HasErrors;
                byte[] bt = Converter.StringToByteArray(Text, out HasErrors, NumberStyles.HexNumber, ExpectedArraySize);
                // The bytes are still returned after an error is reported.
                if (HasErrors)
                    AppMessage.Reporter.Report("Error Parsing HextextBox Text", Name, MessageType.InternalError);
                return bt;
            }
            set
            {
                // Casting the default -1 to uint passes 4294967295 as the length argument.
                Text = Converter.ByteArrayToString(value, "X2", 0, (uint)ExpectedArraySize);
            }
        }

        [DefaultValue(-1)] //Unkown array size by default
        public int ExpectedArraySize { get; set; }

        #endregion Public Properties

        #region Protected Methods
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x302 && Clipboard.ContainsText())
            {
                bool Error;
                //First we replace New lines with spaces
                string CopyText = Clipboard.GetText().Replace('\n', ' ');

                //Test if we could convert this text nicelly
                Converter.StringToByteArray(CopyText, out Error, NumberStyles.HexNumber, -1);

                // Only the error flag matters here; clipboard text that fails to convert is not
                // pasted.
                if (!Error)
                    SelectedText = CopyText;
                // Returning without calling base skips the default handling, so pasted text only
                // arrives through SelectedText.
                return;
            }

            base.WndProc(ref m);
        }
        #endregion Protected Methods
    }
}
