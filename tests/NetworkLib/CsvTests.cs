using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NetworkLib;
using Xunit;

namespace NetworkLibTests
{
    public class CsvTests
    {
        [Fact]
        public void ExportWritesVisibleRowsAndColumnsQuotedAndAppends()
        {
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv"));
            using (var dgv = new DataGridView { AllowUserToAddRows = false })
            {
                dgv.Columns.Add("Name", "Name");
                dgv.Columns.Add("Value", "Value");
                dgv.Columns.Add("Hidden", "Hidden");
                dgv.Columns[2].Visible = false;
                dgv.Rows.Add("a", "1", "h1");
                dgv.Rows.Add("b", "2", "h2");
                dgv.Rows.Add("c", null, "h3");
                dgv.Rows[1].Visible = false;

                new ExportGridToCSV(file, dgv).Do();
                new ExportGridToCSV(file, dgv).Do();
            }

            string text = File.ReadAllText(file.FullName, Encoding.Unicode);
            file.Delete();
            // The visible row header adds a leading separator to every line, with or without a header value.
            string once = Environment.NewLine + "\t\"Name\"\t\"Value\"\t" + Environment.NewLine
                + "\t\"a\"\t\"1\"\t" + Environment.NewLine + "\t\"c\"\t\"\"\t" + Environment.NewLine;
            Assert.Equal(once + once, text);
        }

        [Fact]
        public void ExportDoublesAQuoteInsideAField()
        {
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv"));
            using (var dgv = new DataGridView { AllowUserToAddRows = false })
            {
                dgv.Columns.Add("Name", "Name");
                dgv.Rows.Add("say \"hi\"");
                new ExportGridToCSV(file, dgv).Do();
            }

            string text = File.ReadAllText(file.FullName, Encoding.Unicode);
            file.Delete();
            Assert.Equal(Environment.NewLine + "\t\"Name\"\t" + Environment.NewLine + "\t\"say \"\"hi\"\"\"\t" + Environment.NewLine, text);
        }
    }
}
