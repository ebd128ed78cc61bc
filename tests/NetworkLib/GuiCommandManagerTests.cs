using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NetworkLib.Tests
{
    [Collection("Gui")]
    public class GuiCommandManagerTests
    {
        [Fact]
        public void RunningCommandIsListedAbortedAndCleared()
        {
            using (var form = new Form())
            {
                var gui = new CommandManagerGUI { Dock = DockStyle.Fill };
                form.Controls.Add(gui);
                form.Show();
                var grid = gui.Controls.OfType<DataGridView>().Single();
                var buttons = gui.Controls.OfType<ToolStrip>().Single().Items;
                var cmd = new WaitCommand(20000);
                System.Func<DataGridViewRow> row = () => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag == cmd);

                CommandManager.Run(cmd, true);
                Assert.True(GuiPump.Until(() => row() != null && cmd.isRunning && cmd.progress > 0 && (string)row().Cells[2].Value != "0%"));
                Assert.Equal(cmd.description, row().Cells[0].Value);

                grid.ClearSelection();
                row().Selected = true;
                buttons["tlAbort"].PerformClick();
                Assert.True(GuiPump.Until(() => cmd.isDone));

                buttons["tlClearCompleted"].PerformClick();
                Assert.True(GuiPump.Until(() => row() == null));
            }
        }
    }
}
