// Stand-in for the Access (Jet) engine, which cannot run here: an ADO.NET provider, registered in
// web.config, that takes Access SQL, rewrites it for SQLite and runs it through Mono.Data.Sqlite.
// Whole numbers come back as Int32 as Jet gives them; dates bound to date columns are stored as sortable text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace AccessStub
{
    public sealed class AccessFactory : DbProviderFactory
    {
        public static readonly AccessFactory Instance = new AccessFactory();
        internal static DbProviderFactory Sqlite { get { return DbProviderFactories.GetFactory("Mono.Data.Sqlite"); } }

        public override DbConnection CreateConnection() { return new AccessConnection(); }
        public override DbCommand CreateCommand() { return new AccessCommand(Sqlite.CreateCommand()); }
        public override DbParameter CreateParameter() { return Sqlite.CreateParameter(); }
    }

    public sealed class AccessConnection : DbConnection
    {
        internal readonly DbConnection Inner = AccessFactory.Sqlite.CreateConnection();
        private string connectionString = "";

        /// <summary>"Data Source=|DataDirectory|crm.db", with |DataDirectory| as App_Data.</summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                string dataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                    ?? System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                Inner.ConnectionString = connectionString.Replace("|DataDirectory|", dataDir + "/");
            }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        public override void Open() { Inner.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new AccessCommand(Inner.CreateCommand()) { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class AccessCommand : DbCommand
    {
        private readonly DbCommand inner;
        private DbConnection connection;
        public AccessCommand(DbCommand inner) { this.inner = inner; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = value; inner.Connection = value is AccessConnection ? ((AccessConnection)value).Inner : value; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = value; } }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Does nothing in this stub, whereas OleDbCommand.Prepare prepares the command at the data
        /// source. Here the SQL is only translated and bound when the command runs.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        private DbCommand ready()
        {
            inner.CommandText = Translate(CommandText);
            HashSet<string> dates = null;
            foreach (DbParameter p in inner.Parameters)
            {
                // Text bound as a date must be a plain date, as under OleDb ("#...#" fails there).
                object v = p.Value is string && p.DbType == DbType.Date
                    ? DateTime.ParseExact(((string)p.Value).Trim(), dateForms, CultureInfo.InvariantCulture, DateTimeStyles.None) : p.Value;
                v = v is DateTime ? DateText((DateTime)v) : v;
                DateTime d;
                if (v is string && TryDate((string)v, out d) && (dates = dates ?? DatePlaces(inner.CommandText)).Contains(p.ParameterName.TrimStart('@')))
                    v = DateText(d);
                p.DbType = v is string ? DbType.String : p.DbType == DbType.Date ? DbType.Object : p.DbType;
                if (v is string) p.Size = 0;
                p.Value = v;
            }
            return inner;
        }

        /// <summary>The placeholders bound to a DATETIME column: assigned, compared with or inserted into one.</summary>
        private HashSet<string> DatePlaces(string sql)
        {
            HashSet<string> cols = new HashSet<string>(StringComparer.OrdinalIgnoreCase), names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Jet converts text by the type of the column it is bound to. This stub finds DATE
            // columns by name in any table, and only for a placeholder right after a comparison or
            // in the first values list of an insert, so text bound anywhere else is stored as
            // given.
            using (DbCommand c = inner.Connection.CreateCommand())
            {
                c.CommandText = "select p.name from sqlite_master m, pragma_table_info(m.name) p where m.type='table' and p.type like 'DATE%'";
                using (DbDataReader r = c.ExecuteReader()) while (r.Read()) cols.Add(r.GetString(0));
            }
            foreach (Match m in Regex.Matches(sql, @"(\w+)\s*[<>=]+\s*@(\w+)"))
                if (cols.Contains(m.Groups[1].Value)) names.Add(m.Groups[2].Value);
            Match ins = Regex.Match(sql, @"\binsert\s+into\s+\w+\s*\(([^)]*)\)\s*values\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
            string[] into = ins.Groups[1].Value.Split(','), values = ins.Groups[2].Value.Split(',');
            for (int i = 0; ins.Success && into.Length == values.Length && i < into.Length; i++)
                if (cols.Contains(into[i].Trim())) names.Add(values[i].Trim().TrimStart('@'));
            return names;
        }

        public override int ExecuteNonQuery() { return ready().ExecuteNonQuery(); }
        public override object ExecuteScalar()
        {
            object v = ready().ExecuteScalar();
            return v is long ? (object)Convert.ToInt32(v) : v;
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new AccessReader(ready().ExecuteReader(behavior)); }

        private static readonly string[] dateForms = { "yyyy-M-d H:m:s", "yyyy/M/d H:m:s", "yyyy-M-d H:m", "yyyy/M/d H:m", "yyyy-M-d", "yyyy/M/d", "yyyy-M-d H:m:s.FFFFFFF", "M/d/yyyy H:m:s", "M/d/yyyy" };

        internal static bool TryDate(string text, out DateTime d)
        {
            return DateTime.TryParseExact(text.Trim(), dateForms, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        internal static string DateText(DateTime d)
        {
            return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>Access SQL to SQLite: top N, #date#, len(), Date(), Now().</summary>
        public static string Translate(string sql)
        {
            // Only these forms are rewritten. Other Access functions and operators, such as Mid or
            // & for joining text, reach SQLite unchanged and fail or mean something else there,
            // whereas Jet runs them.
            sql = Regex.Replace(sql, @"#([^#']+)#", m =>
            {
                DateTime d;
                return TryDate(m.Groups[1].Value, out d) ? "'" + DateText(d) + "'" : m.Value;
            });
            sql = Regex.Replace(sql, @"\blen\s*\(", "length(", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bdate\s*\(\s*\)", "date('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bnow\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            Regex top = new Regex(@"\bselect\s+(distinct\s+)?top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            Match m2;
            while ((m2 = top.Match(sql)).Success)
            {
                int end = m2.Index + m2.Length, depth = 0;
                bool quoted = false;
                for (; end < sql.Length; end++)
                {
                    char c = sql[end];
                    if (c == '\'') quoted = !quoted;
                    if (quoted) continue;
                    if (c == '(') depth++;
                    if (c == ')' && depth-- == 0) break;
                }
                sql = sql.Substring(0, m2.Index) + "select " + m2.Groups[1].Value + sql.Substring(m2.Index + m2.Length, end - m2.Index - m2.Length)
                    + " limit " + m2.Groups[2].Value + sql.Substring(end);
            }
            return sql;
        }
    }

    /// <summary>Gives whole numbers as Int32, and a stored date that is not a date as its text.</summary>
    public sealed class AccessReader : DbDataReader
    {
        private readonly DbDataReader inner;
        public AccessReader(DbDataReader inner) { this.inner = inner; }

        public override object GetValue(int i)
        {
            object v;
            try { v = inner.GetValue(i); }
            catch (FormatException) { return inner.GetString(i); }
            return v is long ? (object)(int)(long)v : v;
        }
        public override Type GetFieldType(int i)
        {
            Type t = inner.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return inner.GetBytes(i, o, b, bo, l); }
        public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public override long GetChars(int i, long o, char[] b, int bo, int l) { return inner.GetChars(i, o, b, bo, l); }
        public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override System.Collections.IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return inner.GetGuid(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetName(int i) { return inner.GetName(i); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
        public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
        public override bool NextResult() { return inner.NextResult(); }
        public override bool Read() { return inner.Read(); }
        public override void Close() { inner.Close(); }
        public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
    }
}
