using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace MySQLNetworkLibExtension
{
    /// <summary>
    /// One MySQL/MariaDB session, bound to a schema when one is given. Every command locks on
    /// Connection, so it is always the same object.
    /// </summary>
    public class DatabaseConnection
    {
        MySqlConnection _Connection;

        /// <summary>
        /// The string as given, password included (the connection's own drops it once open).
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Opened on first use, and opened again when closed or broken.
        /// </summary>
        public MySqlConnection Connection
        {
            get
            {
                lock (_Connection)
                {
                    if (_Connection.State != ConnectionState.Open)
                    {
                        if (_Connection.State != ConnectionState.Closed)
                            _Connection.Close();
                        _Connection.Open();
                    }
                }
                return _Connection;
            }
        }

        public DatabaseConnection(string connectionString, string schema)
        {
            ConnectionString = connectionString;
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connectionString);
            // Commands use unqualified table names, so the schema is the session's database.
            if (!String.IsNullOrEmpty(schema))
                builder.Database = schema;
            _Connection = new MySqlConnection(builder.ConnectionString);
        }

        public List<string> GetSchemas()
        {
            List<string> schemas = new List<string>();
            lock (Connection)
            {
                using (MySqlCommand cmd = new MySqlCommand("SHOW DATABASES;", Connection))
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                        schemas.Add(rdr.GetString(0));
                }
            }
            return schemas;
        }

        /// <summary>
        /// False when the server refuses; an existing schema counts as created.
        /// </summary>
        public bool CreateSchema(string schema)
        {
            lock (Connection)
            {
                try
                {
                    using (MySqlCommand cmd = new MySqlCommand("CREATE DATABASE IF NOT EXISTS `" + schema.Replace("`", "``") + "`;", Connection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                    return true;
                }
                catch (MySqlException)
                {
                    return false;
                }
            }
        }
    }
}
