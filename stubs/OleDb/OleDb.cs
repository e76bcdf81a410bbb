// STAND-IN for the Jet OLE DB provider, whose Mono version throws NotImplementedException: the
// OleDb members databaseConnector calls, storing the data in SQLite (Mono.Data.Sqlite) at the
// connection string's Data Source. A missing database is created from the schema file of the same
// name ending in .sql. The Jet SQL the plug-in sends ("DELETE * FROM t", true/false) is accepted.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;
        private readonly string path;

        public OleDbConnection(string connectionString)
        {
            path = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value.Replace('\\', '/');
            Sqlite = new SqliteConnection("Data Source=" + path);
        }

        public void Open()
        {
            bool create = !File.Exists(path);
            Sqlite.Open();
            if (create)
                using (SqliteCommand schema = new SqliteCommand(File.ReadAllText(Path.ChangeExtension(path, ".sql")), Sqlite))
                    schema.ExecuteNonQuery();
        }

        public void Close() { Sqlite.Close(); }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            sql = Regex.Replace(sql, @"^\s*DELETE\s+\*\s+FROM", "DELETE FROM", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"([,(]\s*)true(\s*[,)])", "${1}1$2");
            sql = Regex.Replace(sql, @"([,(]\s*)false(\s*[,)])", "${1}0$2");
            command = new SqliteCommand(sql, connection.Sqlite);
        }

        public OleDbParameterCollection Parameters { get { return new OleDbParameterCollection(command); } }
        public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(command.ExecuteReader()); }
    }

    /// <summary>Positional (?) parameters, as Jet takes them.</summary>
    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;
        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }
        public void AddWithValue(string name, object value) { command.Parameters.Add(new SqliteParameter { Value = value }); }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;
        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }
        public bool Read() { return reader.Read(); }
        public int FieldCount { get { return reader.FieldCount; } }
        public object GetValue(int i) { return reader.GetValue(i); }
        public void Close() { reader.Close(); }
        public void Dispose() { reader.Dispose(); }
    }
}
