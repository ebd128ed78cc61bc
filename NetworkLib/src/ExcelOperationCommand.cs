/*
 * Base for the Excel commands, holding the package they work on; OpenFile and Save let a caller
 * share one package across several commands, which then skip their own open, save and dispose.
 */
using System;
using System.IO;
using OfficeOpenXml;

namespace NetworkLib
{
    public abstract class ExcelOperationCommand : BaseProgressCommand
    {
        protected ExcelPackage pck;

        public bool ExternalPackage { get; protected set; }

        public string CurrentWorkSheet { get; protected set; }

        public static IDisposable OpenFile(FileInfo file)
        {
            return new ExcelPackage(file);
        }

        /// <summary>
        /// The cast throws if the object passed is not an ExcelPackage.
        /// </summary>
        public static void Save(IDisposable Package)
        {
            ((ExcelPackage)Package).Save();
        }
    }
}
