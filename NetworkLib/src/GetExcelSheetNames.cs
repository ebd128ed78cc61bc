/*
 * Reads every worksheet name of an Excel file into WorkSheets. It holds
 * CommitToExcelCommand.ExcelFileLock, so it never reads while another command sharing that lock is
 * working on a file. The package is opened and disposed within the same run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace NetworkLib
{
    public class GetExcelSheetNames : BaseProgressCommand
    {
        /// <summary>
        /// Each read wraps the live list, so a caller holding the result sees names added later.
        /// </summary>
        public ReadOnlyCollection<string> WorkSheets { get { return _WorkSheets.AsReadOnly(); } }

        private FileInfo File;
        private List<string> _WorkSheets = new List<string>();

        public GetExcelSheetNames(FileInfo file)
        {
            File = file;
            description = "Reading Worksheet Names from " + file.Name;
        }

        protected override void OnDo()
        {
            // Set before the lock is taken, so a command stalled behind another Excel operation
            // shows that it is waiting.
            currentStep = "Waiting on Lock";

            lock (CommitToExcelCommand.ExcelFileLock)
            {
                currentStep = "Getting WorkSheets";

                ExcelPackage Package = null;
                try
                {
                    Package = new ExcelPackage(File);

                    for (int i = 0; i < Package.Workbook.Worksheets.Count; i++)
                    {
                        try
                        {
                            progress = ((float)i) / Package.Workbook.Worksheets.Count * 100;
                            // The workbook collection is indexed from 1 here, hence i + 1; for 3
                            // sheets progress reads 0, 33.3, 66.7, then 100 after the lock.
                            _WorkSheets.Add(Package.Workbook.Worksheets[i + 1].ToString());
                        }
                        catch (Exception e)
                        {
                            // A failing sheet raises an error, but the loop goes on to the next
                            // one.
                            RaiseCommandError(new CommandEventArgs(CommandEvent.Error, e.Message));
                        }
                    }
                }
                catch (Exception e)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, e.Message));
                }
                finally
                {
                    // Also reached when the package fails outside the inner catch.
                    if (Package != null) Package.Dispose();
                }
            }
            progress = 100;
        }
    }
}
