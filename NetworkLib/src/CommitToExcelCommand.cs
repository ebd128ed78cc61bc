/*
 * Writes a list of ISavableObject items into one Excel worksheet, with one row per item, one
 * column per entry in FieldsToSave, and a bold header row holding the first item's field names.
 * The constructors only store the items and either a file or a caller-owned package, and
 * LoadCommonStuff picks the sheet name. The actual work happens in OnDo under the static
 * ExcelFileLock, which the Excel reading commands lock too. With a file, the command opens, saves
 * and disposes its own package on each run; with a shared package, saving and disposing are left
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace NetworkLib
{
    public class CommitToExcelCommand : ExcelOperationCommand
    {
        public string WorkSheetName { get; private set; }
        /// <summary>
        /// Wraps the caller's list through AsReadOnly, so later changes to that list show through
        /// here.
        /// </summary>
        private ReadOnlyCollection<ISavableObject> Collection;
        public static object ExcelFileLock = new object();
        private FileInfo File;

        /// <summary>
        /// Opens, saves and disposes its own package on each run.
        /// </summary>
        [Obsolete]
        public CommitToExcelCommand(List<ISavableObject> Data, FileInfo file, string workSheetName = null)
        {
            Collection = Data.AsReadOnly();
            File = file;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        [Obsolete]
        public CommitToExcelCommand(ISavableObject Data, FileInfo file, string workSheetName = null)
        {
            List<ISavableObject> items = new List<ISavableObject>();
            items.Add(Data);
            Collection = items.AsReadOnly();
            File = file;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        public CommitToExcelCommand(List<ISavableObject> Data, IDisposable Package, string workSheetName = null)
        {
            Collection = Data.AsReadOnly();
            // The package belongs to the caller: OnDo neither saves nor disposes it, so the caller
            // calls ExcelOperationCommand.Save once this and any other commands sharing the
            // package have run.
            ExternalPackage = true;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
            // A package that is not an ExcelPackage leaves pck null; OnDo's first use of it then
            // throws inside its try and is raised as a command error.
            this.pck = Package as ExcelPackage;
        }

        public CommitToExcelCommand(ISavableObject Data, IDisposable Package, string workSheetName = null)
        {
            List<ISavableObject> items = new List<ISavableObject>();
            items.Add(Data);

            Collection = items.AsReadOnly();
            ExternalPackage = true;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
            this.pck = Package as ExcelPackage;
        }

        /// <summary>
        /// Uses the explicit sheet name or, failing that, the first item's GetTableName(); with no
        /// items WorkSheetName stays null and OnDo reports the empty input instead.
        /// </summary>
        private void LoadCommonStuff()
        {
            if (Collection.Count > 0)
            {
                WorkSheetName = CurrentWorkSheet ?? Collection[0].GetTableName();

                description = "Commiting Values To Excel Sheet:" + WorkSheetName;
            }
        }

        protected override void OnDo()
        {
            if (Collection.Count > 0)
            {
                // We're setting the lock to prevent multiple threads from accessing the
                // Excel file at the same time
                lock (ExcelFileLock)
                {
                    if (!ExternalPackage)
                    {
                        pck = new ExcelPackage(File);
                    }

                    try
                    {
                        ExcelWorksheet Worksheet = pck.Workbook.Worksheets[WorkSheetName];
                        if (Worksheet == null)
                        {
                            Worksheet = pck.Workbook.Worksheets.Add(WorkSheetName);
                        }
                        else
                        {
                            // Dimension is null on a sheet with no cells; otherwise the whole used
                            // range is cleared, so rows left from a longer earlier write do not
                            // survive beneath the new ones.
                            if (Worksheet.Dimension != null)
                            {
                                Worksheet.Cells[Worksheet.Dimension.Start.Row, Worksheet.Dimension.Start.Column, Worksheet.Dimension.End.Row, Worksheet.Dimension.End.Column].Clear();
                            }
                        }

                        for (int i = 0; i < Collection.Count && !bAbort; i++)
                        {
                            // Progress counts finished items, so for 4 items it reads 25, 50, 75,
                            // then 100.
                            progress = ((float)i + 1) / Collection.Count * 100;
                            // Columns follow each item's own FieldsToSave order, while the header
                            // names come only from the first item.
                            for (int j = 0; j < Collection[i].FieldsToSave.Count; j++)
                            {
                                // Data starts on row 2 because row 1 holds the bold field names,
                                // written only while handling the first item. Field j + 1 names
                                // the column, so past 26 fields it goes on with AA.
                                string s = ExcelCellBase.GetAddress(i + 2, j + 1);
                                Worksheet.Cells[s].Value = Collection[i].FieldsToSave[j].GetValue(Collection[i], null);

                                if (i == 0)
                                {
                                    // first row
                                    s = ExcelCellBase.GetAddress(1, j + 1);
                                    Worksheet.Cells[s].Value = Collection[i].FieldsToSave[j].Name;
                                    Worksheet.Cells[s].Style.Font.Bold = true;
                                }
                            }
                        }
                        // Also reached after an abort ends the loop early, so an own package is
                        // saved with only the rows written so far.
                        if (!ExternalPackage)
                        {
                            pck.Save();
                        }
                    }
                    catch (Exception e)
                    {
                        // After a failure the own package is disposed in finally without Save, so
                        // nothing from this run reaches the file.
                        RaiseCommandError(new CommandEventArgs(CommandEvent.Error, e.Message));
                    }
                    finally
                    {
                        if (!ExternalPackage)
                        {
                            // Close our Excel Package
                            pck.Dispose();
                        }
                    }
                }
            }
            else
            {
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Empty Array was passed"));
            }
        }

        /// <summary>
        /// Asks the user for an .xlsx path, confirming before overwriting an existing file, and
        /// returns null if the dialog is cancelled; Name pre-fills the file name box.
        /// </summary>
        public static FileInfo SaveFileDialog(string Name = "")
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "Choose Excel File";
            saveFileDialog.FileName = Name;
            saveFileDialog.Filter = " Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.FilterIndex = 0;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return new FileInfo(saveFileDialog.FileName);
            }

            return null;
        }
    }
}
