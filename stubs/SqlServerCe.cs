// Stand-in for System.Data.SqlServerCe (SQL Server Compact), whose engine is a native Windows DLL
// and does not exist off Windows. It keeps the class names the program uses and hands the work to
// Mono.Data.Sqlite: the database file is an SQLite file.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Unlike the SQL Server Compact class, this SqlCeCommand derives from no DbCommand and offers
    /// only Parameters and ExecuteNonQuery.
    /// </summary>
    public class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return Inner.CreateCommand(); }
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SqlCeCommand
    {
        internal readonly SqliteCommand Inner;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Inner = new SqliteCommand(commandText, connection.Inner);
        }

        public SqlCeParameterCollection Parameters { get { return new SqlCeParameterCollection(Inner.Parameters); } }
        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            inner = parameters;
        }

        /// <summary>
        /// AddWithValue returns nothing here, unlike SQL Server Compact, whose AddWithValue returns
        /// the SqlCeParameter it adds.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            inner.Add(new SqliteParameter(parameterName, value));
        }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter inner;

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            inner = new SqliteDataAdapter(selectCommand.Inner);
        }

        public int Fill(DataTable dataTable) { return inner.Fill(dataTable); }
        public void Dispose() { inner.Dispose(); }
    }

    public class SqlCeEngine
    {
        private readonly string connectionString;

        public SqlCeEngine(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // Creates the empty database file; it fails, as SQL Server Compact does, when the file exists.
        public void CreateDatabase()
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder(connectionString);
            // An existing file raises InvalidOperationException here, whereas SQL Server Compact
            // raises SqlCeException.
            if (IO.File.Exists(builder.DataSource)) throw new InvalidOperationException("The database file already exists: " + builder.DataSource);
            SqliteConnection.CreateFile(builder.DataSource);
        }
    }
}
