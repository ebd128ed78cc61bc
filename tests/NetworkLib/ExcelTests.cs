using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetworkLib;
using OfficeOpenXml;
using Xunit;

#pragma warning disable 612 // the FileInfo constructors are marked Obsolete but are the ones that open their own file

namespace NetworkLibTests
{
    public class ExcelItem : SavableObject
    {
        public ExcelItem() : base(new[] { "Name", "Level" }) { }
        public string Name { get; set; }
        public double Level { get; set; }
    }

    public class WideExcelItem : SavableObject
    {
        // 26 columns of Name, then Level in column AA.
        public WideExcelItem() : base(Enumerable.Repeat("Name", 26).Concat(new[] { "Level" }).ToArray()) { }
        public string Name { get; set; }
        public double Level { get; set; }
    }

    public class ExcelTests : IDisposable
    {
        readonly string Name = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        // A new FileInfo each time, as the program's file dialogs give (FileInfo caches Exists).
        FileInfo File { get { return new FileInfo(Name); } }

        static List<ISavableObject> Items()
        {
            return new List<ISavableObject> { new ExcelItem { Name = "a", Level = 1.5 }, new ExcelItem { Name = "b", Level = 2 } };
        }

        static T Run<T>(T cmd) where T : BaseProgressCommand
        {
            cmd.Do();
            return cmd;
        }

        public void Dispose()
        {
            File.Delete();
        }

        [Fact]
        public void CommitWritesBoldHeaderAndRowsAndKeepsOtherSheets()
        {
            Run(new CommitToExcelCommand(new ExcelItem { Name = "x" }, File, "Other"));
            var cmd = Run(new CommitToExcelCommand(Items(), File));

            Assert.False(cmd.state.HasFlag(ProgressCommandState.Error));
            using (var pck = new ExcelPackage(File))
            {
                Assert.Equal(new[] { "Other", "ExcelItem" }, pck.Workbook.Worksheets.Select(w => w.Name));
                var ws = pck.Workbook.Worksheets["ExcelItem"];
                Assert.Equal("Name", ws.Cells["A1"].Value);
                Assert.Equal("Level", ws.Cells["B1"].Value);
                Assert.True(ws.Cells["B1"].Style.Font.Bold);
                Assert.Equal("b", ws.Cells["A3"].Value);
                Assert.Equal(2.0, ws.Cells["B3"].Value);
            }
        }

        [Fact]
        public void ImportGetAndSheetNamesReadTheSheetBack()
        {
            Run(new CommitToExcelCommand(Items(), File));

            var existing = new List<ISavableObject> { new ExcelItem(), new ExcelItem() };
            Run(new ImportFromExcelCommand(existing, File));
            var got = Run(new GetFromExcelCommand(typeof(ExcelItem), File));
            var names = Run(new GetExcelSheetNames(File));

            foreach (var items in new[] { existing, got.Collection.ToList() })
            {
                Assert.Equal(new[] { "a", "b" }, items.Cast<ExcelItem>().Select(i => i.Name));
                Assert.Equal(new[] { 1.5, 2 }, items.Cast<ExcelItem>().Select(i => i.Level));
            }
            Assert.Equal(new[] { "ExcelItem" }, names.WorkSheets);
        }

        [Fact]
        public void FieldsPast26GoOnInColumnAAAndComeBack()
        {
            var cmd = Run(new CommitToExcelCommand(new WideExcelItem { Name = "w", Level = 3 }, File));
            var back = new WideExcelItem();
            Run(new ImportFromExcelCommand(back, File));
            var got = Run(new GetFromExcelCommand(typeof(WideExcelItem), File));

            Assert.False(cmd.state.HasFlag(ProgressCommandState.Error));
            using (var pck = new ExcelPackage(File))
            {
                var ws = pck.Workbook.Worksheets["WideExcelItem"];
                Assert.Equal("Level", ws.Cells["AA1"].Value);
                Assert.Equal(3.0, ws.Cells["AA2"].Value);
            }
            Assert.Equal(3.0, back.Level);
            Assert.Equal(3.0, ((WideExcelItem)got.Collection.Single()).Level);
        }

        [Fact]
        public void SingleStoredValueBecomesAOneItemList()
        {
            Assert.Equal(new List<string> { "one" }, NetworkLib.Converter.ConvertDataToType("one", typeof(List<string>)));
        }

        [Fact]
        public void MissingSheetOrFileEndsInCommandError()
        {
            Run(new CommitToExcelCommand(Items(), File));

            var missingSheet = Run(new ImportFromExcelCommand(new ExcelItem(), File, "Nope"));
            var missingFile = Run(new GetFromExcelCommand(typeof(ExcelItem), new FileInfo(Name + ".missing.xlsx")));

            Assert.True(missingSheet.state.HasFlag(ProgressCommandState.Error));
            Assert.True(missingFile.state.HasFlag(ProgressCommandState.Error));
            Assert.Empty(missingFile.Collection);
        }

        [Fact]
        public void TwoCommandsShareOneWorkbookSavedOnce()
        {
            using (IDisposable pck = ExcelOperationCommand.OpenFile(File))
            {
                Run(new CommitToExcelCommand(Items(), pck, "First"));
                Run(new CommitToExcelCommand(Items(), pck));
                Assert.False(File.Exists);
                ExcelOperationCommand.Save(pck);
            }

            Assert.Equal(new[] { "First", "ExcelItem" }, Run(new GetExcelSheetNames(File)).WorkSheets);
        }
    }
}
