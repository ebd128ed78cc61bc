/*
 * Reads a worksheet back into new instances of a given ISavableObject type, using
 * CommitToExcelCommand's layout: data starts at row 2, and field j of FieldsToSave comes from
 * column j + 1. Reading stops at the first row whose first cell is empty, or on abort. Like the
 * writer, it either opens and disposes its own package or uses one owned by the caller, and it
 * holds the shared ExcelFileLock for the whole read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace NetworkLib
{
    public class GetFromExcelCommand : ExcelOperationCommand
    {
        public ReadOnlyCollection<ISavableObject> Collection
        {
            get
            {
                // Wraps the live list, so items appear as OnDo adds them.
                return items.AsReadOnly();
            }
        }

        public string WorkSheetName { get; private set; }

        private FileInfo File;
        private Type ItemType;
        private List<ISavableObject> items = new List<ISavableObject>();

        [Obsolete]
        public GetFromExcelCommand(Type itemType, FileInfo file, string workSheetName = null)
        {
            ItemType = itemType;
            File = file;

            // Accepts types that implement ISavableObject directly or through a base type; the
            // sample is built by Activator.CreateInstance, which needs a public parameterless
            // constructor, and is used only for its table name.
            if (itemType.GetInterfaces().Contains(typeof(ISavableObject)))
            {
                ISavableObject sample = (ISavableObject)Activator.CreateInstance(itemType);

                WorkSheetName = workSheetName ?? sample.GetTableName();

                description = "Getting Values From Excel Sheet:" + WorkSheetName;
            }
            else
            {
                throw new Exception("Invalid Type!");
            }
        }

        public GetFromExcelCommand(Type itemType, IDisposable Package, string workSheetName = null)
        {
            ItemType = itemType;
            // Never saved or disposed by this command; the caller keeps ownership of the package.
            pck = Package as ExcelPackage;
            ExternalPackage = true;

            if (itemType.GetInterfaces().Contains(typeof(ISavableObject)))
            {
                ISavableObject sample = (ISavableObject)Activator.CreateInstance(itemType);

                WorkSheetName = workSheetName ?? sample.GetTableName();

                description = "Getting Values From Excel Sheet:" + WorkSheetName;
            }
            else
            {
                throw new Exception("Invalid Type!");
            }
        }
        protected override void OnDo()
        {
            DBParamsAttribute dbParams = new DBParamsAttribute();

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
                        // Returning here still runs finally, disposing an own package, but skips
                        // the progress and currentStep updates after the lock.
                        RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Could Not find the WorkSheet: " + WorkSheetName));
                        return;
                    }

                    // Each pass creates its item first and removes it again if the row proves
                    // empty.
                    for (int i = 0; !bAbort; i++)
                    {
                        items.Add((ISavableObject)Activator.CreateInstance(ItemType));

                        bool endOfData = false;
                        for (int j = 0; j < items[i].FieldsToSave.Count; j++)
                        {
                            string s = ExcelCellBase.GetAddress(i + 2, j + 1);

                            object v = Worksheet.Cells[s].Value;
                            if (v != null)
                            {
                                // Each non-null cell is converted to the property's type by
                                // Converter, using a default DBParamsAttribute.
                                object o = NetworkLib.Converter.ConvertDataToType(v, items[i].FieldsToSave[j].PropertyType, dbParams);
                                items[i].FieldsToSave[j].SetValue(items[i], o, null);
                            }
                            else
                            {
                                // An empty first cell ends the data; an empty later cell only
                                // stops filling that item, which is kept. For example, if A5 and
                                // B5 are filled and C5 is empty, the item keeps the A and B values
                                // and the rest of its fields stay at their defaults.
                                if (j == 0)
                                {
                                    endOfData = true;
                                    break;
                                }
                                break;
                            }
                        }
                        if (endOfData)
                        {
                            items.RemoveAt(i);
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Items read before the exception stay in the collection.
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
            progress = 100;
            currentStep = "Done";
        }
    }
}
