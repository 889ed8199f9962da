/*
 * Gives pages three ways to run SQL: as a DataTable, as a single value, or as a count of changed
 * rows. All three take the same path. open makes and opens a new connection, command binds the
 * parameters to the placeholders in sql, the query runs, and the using block closes the connection
 * before the result returns. Nothing is kept between calls, so each call uses a connection of its
 * own. insertHistory is one such call and adds a row to tbhistory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace cbClass
{
    /// <summary>
    /// 数据访问: the provider comes from the connection string "conn" in web.config.
    /// A parameter is object[] { name, DbType, size, value }.
    /// </summary>
    public class DataClass
    {
        /// <summary>
        /// Throws a NullReferenceException when there is no "conn" entry, since the indexer then
        /// gives null. The caller owns the opened connection and must dispose it.
        /// </summary>
        private static DbConnection open()
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["conn"];
            DbConnection conn = DbProviderFactories.GetFactory(cs.ProviderName).CreateConnection();
            conn.ConnectionString = cs.ConnectionString;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Binds by position as OleDb does: a parameter takes the placeholder of its own name,
        /// else the first one still free; parameters left over are not passed.
        /// </summary>
        private static DbCommand command(DbConnection conn, string sql, IEnumerable param)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // With no parameters the command goes out as it is, and any placeholders in sql stay
            // unbound.
            if (param == null) return cmd;
            List<string> names = new List<string>();
            // Each distinct placeholder is kept once, in the order it first appears. Its index in
            // names is the position at which its parameter is added, which positional binding
            // depends on.
            foreach (Match m in Regex.Matches(sql, @"@\w+"))
                if (!names.Contains(m.Value)) names.Add(m.Value);
            object[][] bound = new object[names.Count][];
            List<object[]> unnamed = new List<object[]>();
            foreach (object[] p in param)
            {
                // A name matches with or without its leading @, so "history_02" and "@history_02"
                // both look up "@history_02". The lookup is case-sensitive, so a name that differs
                // only in case counts as unnamed.
                int i = names.IndexOf("@" + p[0].ToString().TrimStart('@'));
                // A parameter whose placeholder is already taken, or whose name is not in sql,
                // waits for a free slot.
                if (i >= 0 && bound[i] == null) bound[i] = p; else unnamed.Add(p);
            }
            // Example: sql with @a and then @b, and parameters x and then a. Here a takes slot 0
            // by name, and x is unnamed and fills slot 1, so it is sent as @b.
            foreach (object[] p in unnamed)
            {
                int i = Array.IndexOf(bound, null);
                // Once every slot is filled, the remaining parameters are dropped.
                if (i < 0) break;
                bound[i] = p;
            }
            for (int i = 0; i < names.Count; i++)
            {
                // A placeholder that got no parameter is left out of the collection.
                if (bound[i] == null) continue;
                DbParameter dp = cmd.CreateParameter();
                dp.ParameterName = names[i];
                // Element 1 must be a boxed DbType and the array must have four elements, or the
                // cast or the index throws.
                dp.DbType = (DbType)bound[i][1];
                // Size is set only for a positive int; 0 or a value of any other type leaves the
                // provider's default.
                if (bound[i][2] is int && (int)bound[i][2] > 0) dp.Size = (int)bound[i][2];
                // A null value is sent as DBNull, so the column gets SQL NULL.
                dp.Value = bound[i][3] ?? DBNull.Value;
                cmd.Parameters.Add(dp);
            }
            return cmd;
        }

        /// <summary>
        /// The casts to IEnumerable pick the private overload; a bare null would match both public
        /// overloads and not compile.
        /// </summary>
        public static DataTable GetTable(string sql) { return GetTable(sql, (IEnumerable)null); }
        public static DataTable GetTable(string sql, object[][] param) { return GetTable(sql, (IEnumerable)param); }
        public static DataTable GetTable(string sql, ArrayList param) { return GetTable(sql, (IEnumerable)param); }

        private static DataTable GetTable(string sql, IEnumerable param)
        {
            using (DbConnection conn = open())
            using (DbDataReader reader = command(conn, sql, param).ExecuteReader())
            {
                DataTable dt = new DataTable();
                // All rows are read before any column exists, so each column's type can be chosen
                // from the values actually returned.
                List<object[]> rows = new List<object[]>();
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    string name = reader.GetName(i);
                    // A repeated column name gets the first free number: a second "name" becomes
                    // "name1", or "name2" if "name1" is already taken.
                    for (int n = 1; dt.Columns.Contains(name); n++) name = reader.GetName(i) + n;
                    Type type = reader.GetFieldType(i);
                    foreach (object[] row in rows)
                        if (!(row[i] is DBNull) && !type.IsInstanceOfType(row[i])) type = typeof(object);
                    dt.Columns.Add(name, type);
                }
                foreach (object[] row in rows) dt.Rows.Add(row);
                // Marks the loaded rows Unchanged, so GetChanges or an adapter update does not
                // treat them as inserts.
                dt.AcceptChanges();
                return dt;
            }
        }

        public static object ExecuteScalar(string sql) { return ExecuteScalar(sql, (IEnumerable)null); }
        public static object ExecuteScalar(string sql, object[][] param) { return ExecuteScalar(sql, (IEnumerable)param); }
        public static object ExecuteScalar(string sql, ArrayList param) { return ExecuteScalar(sql, (IEnumerable)param); }

        private static object ExecuteScalar(string sql, IEnumerable param)
        {
            using (DbConnection conn = open())
            {
                // Gives the first column of the first row, null when no row comes back, and DBNull
                // when that value is NULL.
                return command(conn, sql, param).ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(string sql) { return ExecuteNonQuery(sql, (IEnumerable)null); }
        public static int ExecuteNonQuery(string sql, object[][] param) { return ExecuteNonQuery(sql, (IEnumerable)param); }
        public static int ExecuteNonQuery(string sql, ArrayList param) { return ExecuteNonQuery(sql, (IEnumerable)param); }

        private static int ExecuteNonQuery(string sql, IEnumerable param)
        {
            using (DbConnection conn = open())
            {
                // Gives the number of rows the statement changed.
                return command(conn, sql, param).ExecuteNonQuery();
            }
        }

        /// <summary>写操作记录</summary>
        public static void insertHistory(string text, string user)
        {
            // Size 0 leaves both lengths to the provider. The names are given without @ and still
            // bind by name.
            ExecuteNonQuery("insert into tbhistory(history_02,history_03) values(@history_02,@history_03)", new object[][] {
                new object[] { "history_02", DbType.String, 0, text },
                new object[] { "history_03", DbType.String, 0, user } });
        }
    }
}
