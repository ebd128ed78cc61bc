/*
 * Exports the rows of a DataGridView as delimited text, appending it to a file. The whole text is
 * built in a StringBuilder and written in one go. The output starts with an empty line, then the
 * optional Header, then a quoted column-header line, then one line per visible row; hidden columns
 * are skipped unless ShowInvisibleCollumns is set. Fields are double-quoted with inner quotes
 * doubled, and every field, the last included, is followed by FieldSeparator, a tab by default.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NetworkLib
{
    public class ExportGridToCSV : BaseProgressCommand
    {
        /// <summary>
        /// When true, hidden columns and a hidden row-header column are written as well.
        /// </summary>
        public bool ShowInvisibleCollumns;

        private FileInfo _File; // FileInfo that we are writing on
        private DataGridView DGV; // DataGridView to read the data from
        private DataGridViewRowCollection Rows;
        private DataGridViewColumnCollection Columns;

        /// <summary>
        /// Returns null on cancel; the overwrite prompt is off, and OnDo appends to an existing
        /// file rather than replacing it.
        /// </summary>
        public static FileInfo ChooseFilePath()
        {
            var savefileDialog = new SaveFileDialog();

            savefileDialog.Title = "Choose Where to save the CSV File";
            savefileDialog.FileName = "";
            savefileDialog.Filter = " CSV Files (*.csv)|*.csv";
            savefileDialog.FilterIndex = 0;
            savefileDialog.OverwritePrompt = false;

            if (savefileDialog.ShowDialog() == DialogResult.OK)
            {
                return new FileInfo(savefileDialog.FileName);
            }
            return null;
        }

        /// <summary>
        /// Export a DataGridview Control to a CSV file
        /// </summary>
        /// <param name="file">the file to write to</param>
        /// <param name="dgv">The Gridview that should be read</param>
        public ExportGridToCSV(FileInfo file, DataGridView dgv)
        {
            // Rows and Columns refer to the grid's own collections, so the export reflects the
            // grid as it stands when OnDo runs.
            DGV = dgv;
            Rows = dgv.Rows;
            Columns = dgv.Columns;
            _File = file;
        }

        public string FieldSeparator = "\t"; // This is what will seperate the fields writen to a file

        public string Header = "";

        protected override void OnDo()
        {
            if (_File != null)
            {
                StringBuilder sb = new StringBuilder();


                // A non-blank Header goes on its own line between two line breaks.
                if (!string.IsNullOrWhiteSpace(Header))
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(Header);
                }

                sb.Append(Environment.NewLine);


                // Write to a string Builder <- Much faster then writing to a file every time

                if (Rows.Count > 0)
                {

                    // An empty leading field stands for the row-header column, keeping the column
                    // names aligned with the data rows below.
                    if (Rows[0].HeaderCell.Visible || ShowInvisibleCollumns)
                    {
                        sb.Append(FieldSeparator);
                    }

                    // Header names are looked up in Columns by the first row's cell index; a
                    // header text Size "L" is written as "Size ""L""" followed by the separator.
                    for (int i = 0; i < Rows[0].Cells.Count; i++)
                    {
                        if (Columns[i].Visible || ShowInvisibleCollumns)
                        {
                            sb.Append("\"");
                            sb.Append(Columns[i].HeaderText.Replace("\"", "\"\""));
                            sb.Append("\"");
                            sb.Append(FieldSeparator);
                        }
                    }

                    sb.Append(Environment.NewLine);

                    for (int j = 0; j < Rows.Count; j++)
                    {
                        // Progress counts rows started, so with 4 rows it reads 0, 25, 50, 75, and
                        // it reaches 100 only after the write.
                        progress = ((float)j / (float)Rows.Count) * 100;
                        // Hidden rows are skipped whatever ShowInvisibleCollumns says.
                        if (Rows[j].Visible)
                        {
                            if (Rows[j].HeaderCell.Visible || ShowInvisibleCollumns)
                            {
                                // A null or empty row-header value still gets its separator,
                                // leaving an empty field.
                                if (Rows[j].HeaderCell.Value != null && !string.IsNullOrEmpty(Rows[j].HeaderCell.Value.ToString()))
                                {
                                    sb.Append("\"");
                                    sb.Append(Rows[j].HeaderCell.Value.ToString().Replace("\"", "\"\""));
                                    sb.Append("\"");
                                }
                                sb.Append(FieldSeparator);
                            }

                            for (int i = 0; i < Rows[j].Cells.Count; i++)
                            {
                                if (Rows[j].Cells[i].Visible || ShowInvisibleCollumns) // Show invisible collumns
                                {

                                    sb.Append("\"");
                                    try
                                    {
                                        // A null cell value throws here and is written as an empty
                                        // quoted field. A quote inside the text is doubled.
                                        sb.Append(Rows[j].Cells[i].Value.ToString().Replace("\"", "\"\""));
                                    }
                                    catch
                                    {
                                        sb.Append("");
                                    }
                                    sb.Append("\"");
                                    sb.Append(FieldSeparator);
                                }
                            }

                            // Finish by appending a new line
                            sb.Append(Environment.NewLine);
                        }
                    }

                    // The builder always holds at least one line break, and the default tab
                    // separator is whitespace too, so this warns only when nothing but breaks and
                    // separators were built.
                    if (string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        RaiseCommandWarning("CSV File is Empty!");
                    }
                    // Now write this all to the file

                    try
                    {
                        // Opened in append mode with UTF-16 encoding, so each export adds to the
                        // end of an existing file instead of replacing it.
                        using (StreamWriter writer = new StreamWriter(_File.FullName, true, System.Text.Encoding.Unicode))
                        {
                            writer.Write(sb);
                        }
                    }
                    catch (Exception e)
                    {

                        // Write failures are raised as command errors; progress is still set to
                        // 100 afterwards.
                        RaiseCommandError(e);
                    }
                }
                else
                {
                    // A grid with no rows writes nothing and leaves without setting progress to
                    // 100.
                    return;
                }
            }

            // Also reached when _File is null, in which case nothing is written.
            progress = 100;
        }
    }
}
