/*
 * Reads an Excel sheet back into objects the caller already holds, setting each object's
 * FieldsToSave properties from the cells of its row. A constructor takes either a file, which is
 * opened and disposed on each run, or a package shared with the caller, which is left open. The
 * sheet name defaults to the first object's table name. OnDo takes the shared Excel lock, finds
 * the sheet, and converts each non-empty cell to its property type before setting it. A missing
 * sheet, an empty list and conversion failures are raised as command errors. A static helper shows
 * an open dialog for choosing an .xlsx file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace NetworkLib
{
    /// <summary>
    /// Writes sheet values back into existing objects, row i+2 going to item i, in the same column
    /// layout CommitToExcelCommand writes.
    /// </summary>
    public class ImportFromExcelCommand : ExcelOperationCommand
    {
        /// <summary>
        /// Fixed at construction; OnDo changes the objects themselves in place rather than the
        /// list.
        /// </summary>
        private ReadOnlyCollection<ISavableObject> Collection;

        public string WorkSheetName { get; private set; }

        private FileInfo File;

        [Obsolete]
        public ImportFromExcelCommand(List<ISavableObject> Data, FileInfo file, string workSheetName = null)
        {
            Collection = Data.AsReadOnly();
            File = file;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        [Obsolete]
        public ImportFromExcelCommand(ISavableObject Data, FileInfo file, string workSheetName = null)
        {
            List<ISavableObject> items = new List<ISavableObject>();
            items.Add(Data);
            Collection = items.AsReadOnly();
            File = file;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        /// <summary>
        /// The package is cast to ExcelPackage. A package of another type leaves pck null, so the
        /// run throws inside the try, is reported as an error and nothing is disposed.
        /// </summary>
        public ImportFromExcelCommand(List<ISavableObject> Data, IDisposable Package, string workSheetName = null)
        {
            Collection = Data.AsReadOnly();
            pck = Package as ExcelPackage;
            ExternalPackage = true;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        public ImportFromExcelCommand(ISavableObject Data, IDisposable Package, string workSheetName = null)
        {
            List<ISavableObject> items = new List<ISavableObject>();
            items.Add(Data);
            Collection = items.AsReadOnly();
            pck = Package as ExcelPackage;
            ExternalPackage = true;
            CurrentWorkSheet = workSheetName;

            LoadCommonStuff();
        }

        /// <summary>
        /// For an empty list WorkSheetName stays null; OnDo checks the count first and never uses
        /// the name in that case.
        /// </summary>
        private void LoadCommonStuff()
        {
            if (Collection.Count > 0)
            {
                WorkSheetName = CurrentWorkSheet ?? Collection[0].GetTableName();

                description = "Importing Values From Excel Sheet:" + WorkSheetName;
            }
        }

        protected override void OnDo()
        {
            if (Collection.Count > 0)
            {
                DBParamsAttribute dbParams = new DBParamsAttribute();

                // Uses the lock of CommitToExcelCommand so reads never overlap writes.
                lock (CommitToExcelCommand.ExcelFileLock)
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
                            RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Could Not find the Desired WorkSheet"));
                            // Returning inside try still runs finally, so an own package is
                            // disposed.
                            return;
                        }

                        // Only as many rows are read as there are objects. Extra rows in the sheet
                        // are ignored, and an object past the last data row is left unchanged
                        // because its first cell is empty.
                        for (int i = 0; i < Collection.Count; i++)
                        {
                            if (bAbort)
                            {
                                break;
                            }
                            // Progress counts the object being filled, e.g. object 0 of 4 gives 25
                            // and the last one gives 100. On abort it keeps its last value.
                            progress = ((float)i + 1) / Collection.Count * 100;
                            for (int j = 0; j < Collection[i].FieldsToSave.Count; j++)
                            {
                                // Row i + 2 skips the header row, and column j + 1 follows field
                                // order, so field 0 of object 0 is cell A2 and field 1 of object 2
                                // is B4.
                                string s = ExcelCellBase.GetAddress(i + 2, j + 1);
                                object v = Worksheet.Cells[s].Value;

                                // An empty cell ends that item's fields; later fields keep their
                                // old values.
                                if (v == null)
                                {
                                    // Null Value Found
                                    break;
                                }

                                // Converts the cell value to the property type before setting it
                                // by reflection.
                                object o = NetworkLib.Converter.ConvertDataToType(v, Collection[i].FieldsToSave[j].PropertyType, dbParams);
                                // A null index argument sets a plain, non-indexed property. If a
                                // conversion or a set throws, the outer catch stops the rest of
                                // the import, and values already set are kept.
                                Collection[i].FieldsToSave[j].SetValue(Collection[i], o, null);
                            }
                        }
                    }
                    catch (Exception e)
                    {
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
        /// Returns null when the dialog is cancelled; the using block disposes the dialog in both
        /// cases.
        /// </summary>
        public static FileInfo OpenFile_Dialog()
        {
            using (OpenFileDialog OpenFileDialog = new OpenFileDialog())
            {
                OpenFileDialog.Title = "Choose Excel file to Import";
                // Starts the name box with the extension text only.
                OpenFileDialog.FileName = ".xlsx";
                OpenFileDialog.Filter = " XLSX Files (*.xlsx)|*.xlsx";
                OpenFileDialog.FilterIndex = 0;

                if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    return new FileInfo(OpenFileDialog.FileName);
                }
            }

            return null;
        }
    }
}
