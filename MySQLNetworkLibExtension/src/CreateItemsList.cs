/*
 * Commands that move ISavableObject instances between objects and MySQL tables, plus commands that
 * list and create schemas and run raw SELECT text. Most commands lock the shared MySqlConnection
 * and build SQL text from the item's table name and its FieldsToSave list. That list is wrapped in
 * ClassField for column names, SQL types and values. Any exception becomes a RaiseCommandError
 * call instead of being thrown. InsertDatabaseItems.CreateTable is the common first step for
 * insert, replace and both read commands. Its layout, pIndex first and then FieldsToSave in order,
 * is what the readers rely on when they map column i + 1 back to field i.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using MySqlConnector;
using NetworkLib;

namespace MySQLNetworkLibExtension
{
    /// <summary>
    /// Fetches the schema list through DatabaseConnection.GetSchemas without taking the connection
    /// lock. Schemas stays empty if that call throws, and progress still ends at 100.
    /// </summary>
    public class GetSchemasCommand : BaseProgressCommand
    {
        DatabaseConnection conn;

        /// <summary>
        /// Read-only view over the internal list, so callers cannot alter the result. It is empty
        /// after Dispose.
        /// </summary>
        public ReadOnlyCollection<string> Schemas { get { return _Schemas.AsReadOnly(); } }
        List<string> _Schemas = new List<string>();
        public GetSchemasCommand(DatabaseConnection db)
        {
            conn = db;
            description = "Fetching Database Schemas";
        }

        protected override void OnDo()
        {
            progress = 0;
            try
            {
                _Schemas = conn.GetSchemas();
            }
            catch (Exception ex)
            {
                this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
            }
            progress = 100;
        }

        public override void Dispose()
        {
            _Schemas.Clear();
            conn = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Creates one or more schemas in list order. A false return from CreateSchema becomes a
    /// warning, and the loop continues with the next name.
    /// </summary>
    public class CreateSchemasCommand : BaseProgressCommand
    {
        public DatabaseConnection Connection { get; private set; }
        List<string> Schemas = new List<string>();

        public CreateSchemasCommand(DatabaseConnection db, IList<string> schemas)
        {
            Schemas.AddRange(schemas);
            Connection = db;
            description = "Creating Database Schemas";
        }

        public CreateSchemasCommand(DatabaseConnection db,string schema)
        {
            Schemas.Add(schema);
            Connection = db;
            description = "Creating Database Schemas";
        }

        protected override void OnDo()
        {
            progress = 0;
            try
            {
                // bAbort is checked before each schema, so an abort request stops the loop between
                // schemas, not partway through one.
                for (int i = 0; i < Schemas.Count && !bAbort; i++)
                {
                    currentStep = "Creating Schema " + Schemas[i];
                    bool result = Connection.CreateSchema(Schemas[i]);
                    if(!result)
                    {
                        RaiseCommandWarning("Unable To Create: " +Schemas[i]);
                    }
                    // Progress counts the schemas finished before this one. With 4 schemas it
                    // reads 0, 25, 50 and 75, then 100 after the loop.
                    progress = ((float)i / Schemas.Count) * 100;
                }
            }
            catch (Exception ex)
            {
                this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
            }
            progress = 100;
        }

        public override void Dispose()
        {
            Schemas.Clear();
            Connection = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Drops the item's table under the connection lock. The static Droptable is also used by
    /// InsertDatabaseItems when a table is to be recreated.
    /// </summary>
    public class DropTable : BaseProgressCommand
    {
        ISavableObject Item;
        public DatabaseConnection Connection { get; private set; }

        public DropTable(DatabaseConnection db,ISavableObject item)
        {
            Item = item;
            Connection = db;
            description = "Dropping Table " + item.GetTableName();
        }

        protected override void OnDo()
        {
            try
            {
                lock (Connection.Connection)
                {
                    Droptable(Item,Connection);
                }
                // Only reached when the drop succeeds. On error, progress is left at its previous
                // value.
                progress = 100;
            }
            catch (Exception ex)
            {
                this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
            }
        }

        /// <summary>
        /// The caller must already hold the connection lock. The table name is appended to the SQL
        /// text as is, and IF EXISTS makes dropping a missing table a no-op rather than an error.
        /// </summary>
        public static void Droptable(ISavableObject Item, DatabaseConnection conn)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("DROP TABLE IF EXISTS ");
                sb.Append(Item.GetTableName());
                sb.Append(';');
                using (MySqlCommand cmd = new MySqlCommand(sb.ToString(), conn.Connection))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller. DropTable.OnDo turns it into a command error, while
                // InsertDatabaseItems abandons the whole insert.
                throw ex;
            }
        }

        public override void Dispose()
        {
            Item = null;
            Connection = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Deletes the row matching each item's primary key. All DELETE statements go out as one batch
    /// under the connection lock.
    /// </summary>
    public class DeleteFrom : BaseProgressCommand
    {
        DatabaseConnection conn;
        public ReadOnlyCollection<ISavableObject> Items { get { return _Items.AsReadOnly(); } }
        List<ISavableObject> _Items = new List<ISavableObject>();
        DelParams AditionalParams;

        /// <summary>
        /// A value other than UsePK matches no switch case below, so its statement gets no WHERE
        /// clause.
        /// </summary>
        public enum DelParams
        {
            UsePK = 1,
        }

        public DeleteFrom(DatabaseConnection db, ISavableObject item, DelParams additionalParams = DelParams.UsePK)
        {
            _Items.Add(item);
            conn = db;
            description = "Deleting stuff in Database in " + item.GetTableName();
            AditionalParams = additionalParams;
        }

        /// <summary>
        /// The list needs at least one item, since the description reads items[0]. Each statement
        /// still uses its own item's table name.
        /// </summary>
        public DeleteFrom(DatabaseConnection db, List<ISavableObject> items, DelParams additionalParams = DelParams.UsePK)
        {
            _Items.AddRange(items);
            conn = db;
            description = "Deleting stuff in Database in " + items[0].GetTableName();
            AditionalParams = additionalParams;
        }

        protected override void OnDo()
        {
            MySqlCommand cmd = null;

            if (_Items.Count > 0)
            {
                lock (conn.Connection)
                {
                    StringBuilder request = new StringBuilder();
                    try
                    {
                        currentStep = "Building Request";
                        for (int i = 0; i < _Items.Count; i++)
                        {
                            // Building the text fills the first half of the progress range. Item 2
                            // of 4 gives 2 / 4 * 100 / 2 = 25.
                            progress = ((float)i / _Items.Count) * 100 / 2;
                            // Each item adds one statement, e.g. "DELETE FROM t WHERE pIndex =
                            // 7;". Two items become two statements sent through a single
                            // ExecuteNonQuery.
                            request.Append("DELETE FROM ");
                            request.Append(_Items[i].GetTableName());
                            request.Append(' ');
                            switch (AditionalParams)
                            {
                                case DelParams.UsePK:
                                    request.Append("WHERE pIndex = ");
                                    request.Append(_Items[i].PK.ToString());
                                    break;
                            }
                            request.Append(';');
                        }
                        currentStep = "Executing Non Query";
                        cmd = new MySqlCommand(request.ToString(), conn.Connection);
                        cmd.ExecuteNonQuery();
                        request.Clear();
                        // The status names only the first item's table, even when items come from
                        // several tables.
                        currentStep = _Items.Count + " Items Deleted From " + _Items[0].GetTableName();
                    }
                    catch (Exception ex)
                    {
                        this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                    }
                    finally
                    {
                        if (cmd != null)
                            cmd.Dispose();
                    }
                }
            }
            progress = 100;
        }

        public override void Dispose()
        {
            conn = null;
            _Items.Clear();
            base.Dispose();
        }
    }

    /// <summary>
    /// Writes all items as one multi-row INSERT into the first item's table. It can drop the table
    /// first and can read back the auto-increment keys.
    /// </summary>
    public class InsertDatabaseItems : BaseProgressCommand
    {
        public ReadOnlyCollection<ISavableObject> Items { get { return _Items.AsReadOnly(); } }
        List<ISavableObject> _Items = new List<ISavableObject>();
        DatabaseConnection conn;
        bool _DropTable;
        bool _GetPK;
        /// <summary>
        /// Holds the result of SELECT MAX(pIndex) after the insert. It is set only when GetPK was
        /// requested.
        /// </summary>
        public ulong HighestPK { get; private set; }

        public InsertDatabaseItems(DatabaseConnection db, IList<ISavableObject> items, bool dropTable = false,bool GetPK = false)
        {
            _DropTable = dropTable;
            _Items.AddRange(items);
            conn = db;
            _GetPK = GetPK;
            description = "Writing Objects to Database";
        }

        public InsertDatabaseItems(DatabaseConnection db,ISavableObject item, bool dropTable = false, bool GetPK = false)
        {
            _DropTable = dropTable;
            _Items.Add(item);
            conn = db;
            _GetPK = GetPK;
            description = "Writing Objects to Database";
        }

        /// <summary>
        /// The caller must hold the connection lock. Columns are pIndex, then each FieldsToSave
        /// entry in order with ClassField's name and SQL type, and the readers depend on this
        /// order. Fields whose first DBParamsAttribute has Unique set form one composite key named
        /// after the first of them, so unique fields A and C give ", UNIQUE KEY A(A,C)".
        /// </summary>
        public static void CreateTable(ISavableObject Item, DatabaseConnection conn)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE IF NOT EXISTS ");
            sb.Append(Item.GetTableName());
            sb.Append(" (pIndex INTEGER AUTO_INCREMENT,");

            List<ClassField> fields = new List<ClassField>();
            List<ClassField> UniqueFields = new List<ClassField>();
            for (int i = 0; i < Item.FieldsToSave.Count; i++)
            {
                ClassField field = new ClassField(Item.FieldsToSave[i], null);
                fields.Add(field);
                bool unique = false;
                // Only attributes declared directly on the member are read (inherit is false), and
                // only the first one counts.
                object[] atts = Item.FieldsToSave[i].GetCustomAttributes(typeof(DBParamsAttribute), false);
                if (atts.Length > 0)
                {
                    unique = ((DBParamsAttribute)atts[0]).Unique;
                    if (unique)
                        UniqueFields.Add(field);
                }
                sb.Append(field.FieldName);
                sb.Append(" ");
                sb.Append(field.SQLType);
                sb.Append(',');
            }

            sb.Append("PRIMARY KEY (pIndex)");
            if (UniqueFields.Count > 0)
            {
                sb.Append(", UNIQUE KEY ");
                sb.Append(UniqueFields[0].FieldName);
                sb.Append("(");
                for (int i = 0; i < UniqueFields.Count; i++)
                {
                    sb.Append(UniqueFields[i].FieldName);
                    if ((UniqueFields.Count - 1) != i)
                        sb.Append(",");
                    else
                        sb.Append(")");
                }

            }
            // Because of IF NOT EXISTS, an existing table keeps its old layout even if
            // FieldsToSave has changed.
            sb.Append(");");
            MySqlCommand cmd = null;
            try
            {
                cmd = new MySqlCommand(sb.ToString(), conn.Connection);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Rethrown so every caller treats a failed create as a failed command.
                throw ex;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        protected override void OnDo()
        {
            if (_Items.Count > 0)
            {
                lock (conn.Connection)
                {
                    // The first item supplies the table name and, while building row 0, the column
                    // list. Every item must share its FieldsToSave layout, because the inner
                    // loop's bound comes from item 0.
                    ISavableObject refItem = _Items[0];
                    StringBuilder request = new StringBuilder();
                    StringBuilder requestChunk = new StringBuilder();
                    int paramCount = 0;
                    List<MySqlParameter> parameters = new List<MySqlParameter>();
                    try
                    {
                        // Drop and create run inside the same lock and try block, so a failure
                        // here skips the insert and becomes a command error.
                        if (_DropTable)
                            DropTable.Droptable(refItem, conn);

                        CreateTable(refItem, conn);
                        currentStep = "Generating Request";
                        request.Append("INSERT INTO ");
                        request.Append(refItem.GetTableName());
                        request.Append(" (");
                        requestChunk.Append(" VALUES ");
                        for (int i = 0; i < _Items.Count; i++)
                        {
                            requestChunk.Append('(');
                            progress = ((float)i / _Items.Count) * 100;
                            bool nextField = false;
                            for (int j = 0; j < _Items[0].FieldsToSave.Count; j++)
                            {
                                ClassField field = null;
                                field = new ClassField(_Items[i].FieldsToSave[j], _Items[i].FieldsToSave[j].GetValue(_Items[i], null));
                                // ClassField yields either literal SQL text in mySQLValue or a
                                // MySqlParameter. Parameter names are numbered across all rows, so
                                // two items with one parameter field each produce @Value0 and
                                // @Value1.
                                if (field.mySQLParam == null)
                                {
                                    requestChunk.Append(field.mySQLValue);
                                }
                                else
                                {
                                    string paramName = "@Value" + paramCount;
                                    requestChunk.Append(paramName);
                                    field.mySQLParam.ParameterName = paramName;
                                    parameters.Add(field.mySQLParam);
                                    paramCount++;
                                }
                                // Column names are written only while building the first row.
                                // Later rows add just their values and separators.
                                nextField = j != (_Items[i].FieldsToSave.Count - 1);
                                if (i == 0)
                                {
                                    request.Append(field.FieldName);
                                    if (nextField)
                                        request.Append(',');
                                }
                                if (nextField)
                                    requestChunk.Append(',');
                            }
                            requestChunk.Append(')');
                            if (i != (_Items.Count - 1))
                                requestChunk.Append(',');
                        }
                        // The finished text has the shape "INSERT INTO t (a,b) VALUES
                        // (1,@Value0),(2,@Value1);".
                        request.Append(')');
                        request.Append(requestChunk);
                        request.Append(';');
                        progress = 50;
                        currentStep = "Commiting " + _Items.Count + " Items To Table: " + _Items[0].GetTableName();
                        using (MySqlCommand cmd = new MySqlCommand(request.ToString(), conn.Connection))
                        {
                            for (int i = 0; i < parameters.Count; i++)
                            {
                                cmd.Parameters.Add(parameters[i]);
                            }
                            cmd.ExecuteNonQuery();
                        }
                        requestChunk.Clear();
                        request.Clear();
                        // The key read-back runs in the same lock right after the insert, so no
                        // other locked command can add rows in between.
                        if (_GetPK)
                        {
                            progress = 98;
                            currentStep = "Getting Highest PK";
                            request.Append("SELECT MAX(pIndex) FROM ");
                            request.Append(refItem.GetTableName());
                            request.Append(';');
                            using (MySqlCommand cmd = new MySqlCommand(request.ToString(), conn.Connection))
                            {
                                HighestPK = Convert.ToUInt64(cmd.ExecuteScalar());
                            }
                            // Keys are handed out backwards from the maximum. With 3 items and
                            // MAX(pIndex) = 10, the items get 8, 9 and 10 in list order, which
                            // assumes the batch took consecutive keys ending at the maximum.
                            ulong incrementor = 0;
                            for (int i = _Items.Count - 1; i >= 0; i--)
                            {
                                _Items[i].PK = HighestPK - incrementor;
                                incrementor++;
                            }
                            request.Clear();
                        }

                        currentStep = _Items.Count + " Items Commited to Table " + _Items[0].GetTableName();
                    }
                    catch (Exception ex)
                    {
                        RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                    }
                }
            }
            progress = 100;
        }

        public override void Dispose()
        {
            conn = null;
            _Items.Clear();
            // Items must not be read after Dispose, because the backing list becomes null.
            _Items = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Loads every row of ItemType's table into new instances, optionally narrowed by the appended
    /// clause.
    /// </summary>
    public class GetDatabaseItems : BaseProgressCommand
    {
        public ReadOnlyCollection<ISavableObject> Items { get { return _Items.AsReadOnly(); } }
        List<ISavableObject> _Items = new List<ISavableObject>();
        string AdditionalParams;
        DatabaseConnection conn;
        Type ItemType;
        /// <summary>
        /// additionalParams is appended verbatim after the table name, e.g. "WHERE x &gt; 3" or
        /// "ORDER BY pIndex".
        /// </summary>
        public GetDatabaseItems(DatabaseConnection db, Type itemType,string additionalParams = "")
        {
            AdditionalParams = additionalParams;
            ItemType = itemType;
            conn = db;
            description = "Getting Objects From Database";
        }

        protected override void OnDo()
        {
            lock (conn.Connection)
            {
                MySqlDataReader rdr = null;
                MySqlCommand cmd = null;
                try
                {
                    currentStep = "Fetching From Database";
                    // ItemType needs a public parameterless constructor and must implement
                    // ISavableObject. This instance only supplies the table name and layout.
                    ISavableObject refItem = Activator.CreateInstance(ItemType) as ISavableObject;
                    // Creating the table first means a missing table yields zero items rather than
                    // an error.
                    InsertDatabaseItems.CreateTable(refItem, conn);
                    string request =
                        "SELECT * FROM " +
                        refItem.GetTableName() + " " + AdditionalParams;

                    cmd = new MySqlCommand(request, conn.Connection);
                    rdr = cmd.ExecuteReader();

                    while (rdr.Read())
                    {
                        ISavableObject item = (ISavableObject)Activator.CreateInstance(ItemType);
                        // Column 0 is pIndex, and field i sits in column i + 1, matching the order
                        // CreateTable defines.
                        item.PK = Convert.ToUInt64(rdr[0]);
                        for (int i = 0; i < item.FieldsToSave.Count; i++)
                        {
                            ClassField field = new ClassField(item.FieldsToSave[i], null);
                            field.SetValue(item, rdr[i + 1]);
                        }
                        _Items.Add(item);
                    }
                    currentStep = _Items.Count + " Items Fetched From Table " + refItem.GetTableName();
                }
                catch (Exception ex)
                {
                    this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
                finally
                {
                    if (rdr != null)
                    {
                        // The reader is closed before the command is disposed, both while the lock
                        // is still held.
                        rdr.Close();
                        rdr.Dispose();
                    }

                    if (cmd != null)
                        cmd.Dispose();
                }
            }
            progress = 100;
        }

        public override void Dispose()
        {
            _Items = null;
            conn = null;
            ItemType = null;
            AdditionalParams = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Refreshes existing objects in place. Row k of the result is written into Items[k], with no
    /// check that its pIndex matches the item's key.
    /// </summary>
    public class SelectDatabaseItems : BaseProgressCommand
    {
        string AdditionalParams;
        DatabaseConnection conn;
        List<ISavableObject> Items;
        public SelectDatabaseItems(DatabaseConnection db, IList<ISavableObject> items, string additionalParams = "")
        {
            AdditionalParams = additionalParams;
            // Copied, so later changes to the caller's list do not change which objects are
            // filled.
            Items = items.ToList();
            conn = db;
            description = "Getting Objects From Database";
        }

        public SelectDatabaseItems(DatabaseConnection db, ISavableObject item, string additionalParams = "")
        {
            AdditionalParams = additionalParams;
            Items = new List<ISavableObject>();
            Items.Add(item);
            conn = db;
            description = "Selecting Objects From Database";
        }

        protected override void OnDo()
        {
            lock (conn.Connection)
            {
                MySqlDataReader rdr = null;
                MySqlCommand cmd = null;
                string request ="";
                try
                {
                    if (Items.Count > 0)
                    {
                        // Only the first item's table is created and queried, so every item is
                        // expected to belong to that table.
                        InsertDatabaseItems.CreateTable(Items[0], conn);
                        request =
                        "SELECT * FROM " +
                        Items[0].GetTableName() + " " + AdditionalParams;

                        cmd = new MySqlCommand(request, conn.Connection);
                        rdr = cmd.ExecuteReader();
                        int index = 0;
                        // Stops at whichever runs out first, rows or items. Items left without a
                        // row keep their old values.
                        while (rdr.Read() && index < Items.Count)
                        {
                            ISavableObject item = Items[index];

                            item.PK = Convert.ToUInt64(rdr[0]);
                            // The FieldCount bound stops early when the result has fewer columns
                            // than the item has fields, e.g. a clause that selects fewer columns.
                            for (int i = 0; i < item.FieldsToSave.Count && i + 1 < rdr.FieldCount; i++)
                            {
                                ClassField field = new ClassField(item.FieldsToSave[i], null);
                                field.SetValue(item, rdr[i + 1]);
                            }
                            index++;
                            // A failing change handler is reported through AppMessage and does not
                            // stop the remaining rows from being applied.
                            try
                            {
                                item.RaiseItemChanged();
                            }
                            catch (Exception ex)
                            {
                                AppMessage.Reporter.Report(ex.Message, "Error in RaiseItemChanged for: " + item.ToString(), MessageType.Error);
                            }
                        }
                        currentStep = index + " Items Updated From Table " + Items[0].GetTableName();
                    }
                }
                catch (Exception ex)
                {
                    this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
                finally
                {
                    if (rdr != null)
                    {
                        rdr.Close();
                        rdr.Dispose();
                    }

                    if (cmd != null)
                        cmd.Dispose();
                }
            }
            progress = 100;
        }

        public override void Dispose()
        {
            conn = null;
            Items = null;
            AdditionalParams = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Runs the given SQL text and copies every row into read-only lists of raw column values.
    /// </summary>
    public class SelectFromDatabase : BaseProgressCommand
    {
        DatabaseConnection conn;
        string Request;
        /// <summary>
        /// Null before OnDo and null if the query throws. Otherwise it holds one inner list per
        /// row, in column order.
        /// </summary>
        public ReadOnlyCollection<ReadOnlyCollection<object>> Values { get; private set; }
        public SelectFromDatabase(DatabaseConnection connection, string request)
        {
            conn = connection;
            Request = request;
            description = request;
        }
        protected override void OnDo()
        {
            lock (conn.Connection)
            {
                MySqlDataReader rdr = null;
                MySqlCommand cmd = null;
                List<ReadOnlyCollection<object>> values = new List<ReadOnlyCollection<object>>();
                try
                {
                    cmd = new MySqlCommand(Request, conn.Connection);
                    rdr = cmd.ExecuteReader();
                    List<object> row;
                    while (rdr.Read())
                    {
                        row = new List<object>();
                        for (int i = 0; i < rdr.FieldCount; i++)
                        {
                            // Values are stored as the reader returns them, so NULL columns appear
                            // as DBNull.Value.
                            row.Add(rdr[i]);
                        }
                        values.Add(row.AsReadOnly());
                    }
                    Values = values.AsReadOnly();
                }
                catch (Exception ex)
                {
                    this.RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
                finally
                {
                    if (rdr != null)
                    {
                        rdr.Close();
                        rdr.Dispose();
                    }

                    if (cmd != null)
                        cmd.Dispose();
                }
            }
            progress = 100;
        }
    }

    /// <summary>
    /// Upserts items with REPLACE INTO. A row whose primary or unique key matches is deleted and
    /// the new one is inserted. With usePK the item's PK goes into pIndex; without it, pIndex is
    /// left to auto-increment.
    /// </summary>
    public class ReplaceDatabaseItems : BaseProgressCommand
    {
        DatabaseConnection conn;
        List<ISavableObject> Items = new List<ISavableObject>();
        bool UsePK = true;
        public ReplaceDatabaseItems(DatabaseConnection db, IList<ISavableObject> items, bool usePK = true)
        {
            Items.AddRange(items);
            conn = db;
            UsePK = usePK;
            description = "Updating Database Objects";
        }

        public ReplaceDatabaseItems(DatabaseConnection db, ISavableObject item, bool usePK = true)
        {
            Items.Add(item);
            conn = db;
            UsePK = usePK;
            description = "Updating Database Objects";
        }
        protected override void OnDo()
        {
            if (Items.Count > 0)
            {
                MySqlCommand cmd = null;
                ISavableObject refItem = Items[0];
                StringBuilder request = new StringBuilder();
                StringBuilder requestChunk = new StringBuilder();
                int paramCount = 0;
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                try
                {
                    lock (conn.Connection)
                    {
                        request.Clear();
                        requestChunk.Clear();

                        currentStep = "Generating Request";
                        InsertDatabaseItems.CreateTable(refItem, conn);
                        request.Append("REPLACE INTO ");
                        request.Append(refItem.GetTableName());
                        request.Append(" (");
                        // pIndex is listed as the first column only when keys are written,
                        // matching the PK value placed at the start of each row.
                        if (UsePK)
                            request.Append("pIndex,");
                        requestChunk.Append(" VALUES ");
                        // Tracks the first row actually written. Because skipped items mean i == 0
                        // may not be emitted, this flag decides when to write the column list and
                        // where commas go.
                        bool firstRow = true;
                        for (int i = 0; i < Items.Count; i++)
                        {
                            // With usePK, a PK of 0 leaves the item out of the statement with a
                            // warning instead of writing key 0.
                            if(UsePK && Items[i].PK == 0)
                            {
                                RaiseCommandWarning("Item With a primary key of 0 identified");
                            }
                            else
                            {
                                if (!firstRow)
                                    requestChunk.Append(',');
                                requestChunk.Append('(');
                                if (UsePK)
                                {
                                    requestChunk.Append(Items[i].PK.ToString());
                                    requestChunk.Append(',');
                                }
                                progress = ((float)i / Items.Count) * 100;
                                bool nextField = false;
                                for (int j = 0; j < Items[0].FieldsToSave.Count; j++)
                                {
                                    ClassField field = null;
                                    field = new ClassField(Items[i].FieldsToSave[j], Items[i].FieldsToSave[j].GetValue(Items[i], null));
                                    if (field.mySQLParam == null)
                                    {
                                        requestChunk.Append(field.mySQLValue);
                                    }
                                    else
                                    {
                                        // Parameter numbering continues across rows, as in the
                                        // insert command.
                                        string paramName = "@Value" + paramCount;
                                        requestChunk.Append(paramName);
                                        field.mySQLParam.ParameterName = paramName;
                                        parameters.Add(field.mySQLParam);
                                        paramCount++;
                                    }
                                    nextField = j != (Items[i].FieldsToSave.Count - 1);
                                    if (firstRow)
                                    {
                                        request.Append(field.FieldName);
                                        if (nextField)
                                            request.Append(',');
                                    }
                                    if (nextField)
                                        requestChunk.Append(',');
                                }
                                requestChunk.Append(')');
                                firstRow = false;
                            }
                        }
                        request.Append(')');
                        request.Append(requestChunk);
                        request.Append(';');
                        progress = 50;
                        currentStep = "Commiting to Database";
                        cmd = new MySqlCommand(request.ToString(), conn.Connection);
                        for (int count = 0; count < parameters.Count; count++)
                        {
                            cmd.Parameters.Add(parameters[count]);
                        }
                        cmd.ExecuteNonQuery();
                        requestChunk.Clear();
                        request.Clear();
                    }
                    // The reported count includes any items skipped for a zero key.
                    currentStep = Items.Count + " Items commited to Table " + Items[0].GetTableName();
                }
                catch (Exception ex)
                {
                    RaiseCommandError(new CommandEventArgs(CommandEvent.Error, ex.Message));
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }
            progress = 100;
        }

        public override void Dispose()
        {
            conn = null;
            Items = null;
            base.Dispose();
        }
    }
}
