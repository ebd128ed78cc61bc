/*
 * Wraps MySqlBackup export and import as two progress-reporting commands. Each takes a shared
 * DatabaseConnection and a file, and locks the connection object for the whole transfer. A handler
 * attached to the library's progress event converts each event into the inherited progress value.
 * Any exception is passed to RaiseCommandError rather than being allowed to leave OnDo.
 */
using System;
using System.Linq;
using MySqlConnector;
using System.IO;
using NetworkLib;

namespace MySQLNetworkLibExtension
{
    /// <summary>
    /// Exports through MySqlBackup to the file's full path. The file name is used only in the
    /// description text.
    /// </summary>
    public class BackUpDatabaseCommand : BaseProgressCommand
    {
        DatabaseConnection Conn;
        FileInfo File;
        public BackUpDatabaseCommand(DatabaseConnection conn, FileInfo file)
        {
            File = file;
            Conn = conn;
            description = "Backing Up Database to File:" + file.Name;
        }
        protected override void OnDo()
        {
            currentStep = "Exporting Database to File";
            // Locking on the MySqlConnection object serializes this command with the other
            // commands that lock the same object, so no other query runs on the connection
            // mid-export.
            lock (Conn.Connection)
            {
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand())
                    {
                        using (MySqlBackup mb = new MySqlBackup(cmd))
                        {
                            // The connection is attached to the command after MySqlBackup wraps
                            // it, but before the export starts.
                            cmd.Connection = Conn.Connection;
                            
                            mb.ExportProgressChanged += new MySqlBackup.exportProgressChange(backup_ExportProgressChanged);
                            mb.ExportToFile(File.FullName);
                        }
                    }
                    // Reached only when the export returns without throwing. On failure the step
                    // text keeps its exporting value.
                    currentStep = "Done";
                }
                catch (Exception ex)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
            }
        }

        private void backup_ExportProgressChanged(object sender, ExportProgressArgs e)
        {
            // The float cast avoids integer division. Table 3 of 12 gives 3f / 12 * 100 = 25.
            progress = (float)e.CurrentTableIndex / e.TotalTables * 100;
        }
    }

    /// <summary>
    /// Mirrors the backup command, reading the file back through ImportFromFile under the same
    /// connection lock.
    /// </summary>
    public class RestoreDatabaseCommand : BaseProgressCommand
    {
        DatabaseConnection Conn;
        FileInfo File;
        public RestoreDatabaseCommand(DatabaseConnection conn, FileInfo file)
        {
            File = file;
            Conn = conn;
            description = "Restoring Database From File:" + file.Name;
        }
        protected override void OnDo()
        {
            currentStep = "Importing Database from File";
            lock (Conn.Connection)
            {
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand())
                    {
                        using (MySqlBackup mb = new MySqlBackup(cmd))
                        {
                            cmd.Connection = Conn.Connection;

                            mb.ImportProgressChanged += new MySqlBackup.importProgressChange(backup_ImportProgressChanged);
                            mb.ImportFromFile(File.FullName);
                        }
                    }
                    currentStep = "Done";
                }
                catch (Exception ex)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
            }
        }

        private void backup_ImportProgressChanged(object sender, ImportProgressArgs e)
        {
            // Import progress already arrives as a percentage, so it is copied without scaling.
            progress = (float)e.PercentageCompleted;
        }
    }
}
