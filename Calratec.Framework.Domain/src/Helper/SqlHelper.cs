/*
 * Wraps SqlClient calls so callers can run SQL text or stored procedures and get back row counts,
 * scalars, readers or filled tables. Each Execute overload builds a new SqlCommand, sends it
 * through PrepareCommand to open the connection and attach text, type, timeout, optional
 * transaction and parameters, runs it, then clears the parameter collection. Overloads given a
 * connection string own and dispose their connection, except ExecuteReader, which hands closing to
 * the reader; overloads given a connection or transaction leave its lifetime to the caller. The
 * ORM region maps DataTable rows onto properties of T by column name and turns object properties
 * into typed SqlParameters, and the GetDataByColumns family chains a generated or given query into
 * that mapping.
 */
using System;
using System.Data;
using System.Reflection;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Helper
{
    /// <summary>
    /// ************************
    /// MSSQL SqlHelper  
    /// 常用的函数及其调用方法 
    /// ***********************
    /// </summary>
    public abstract class SqlHelper
    {
        /// <summary>
        /// Shared by every thread in the process; Hashtable.Synchronized serializes each single get
        /// and set, mapping a cache key to a SqlParameter array.
        /// </summary>
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Opens and disposes its own connection per call and returns the affected-row count
        /// reported by SqlCommand.ExecuteNonQuery.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // A SqlParameter can sit in only one SqlParameterCollection at a time, so clearing
                // here lets the caller pass the same parameter objects to another command without
                // an exception.
                cmd.Parameters.Clear();
                return val;
            }
        }
        /// <summary>
        /// The caller owns this connection: PrepareCommand opens it if needed and it stays open
        /// after the call.
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// Runs on the transaction's own connection and enlists the command in it; commit, rollback
        /// and closing stay with the caller.
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// No using block here, because the connection must stay open while the returned reader
        /// streams rows.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(connectionString);

            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection ties the connection to the reader, so the caller must close or
                // dispose the reader to release the connection.
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                // If opening or executing throws, no reader owns the connection yet, so it is
                // closed here before the exception is rethrown.
                conn.Close();
                throw;
            }
        }
        /// <summary>
        /// Buffers the whole first result set in memory; the connection is already open from
        /// PrepareCommand, so Fill leaves it open and the using block closes it.
        /// </summary>
        public static DataTable ExecuteGetTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            cmd.CommandTimeout = 120;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                adpt.Fill(dt);
                cmd.Parameters.Clear();
                return dt;
            }
        }
        /// <summary>
        /// Each result set the command returns becomes its own table in the DataSet, in the order
        /// the server sends them.
        /// </summary>
        public static DataSet ExecuteGetDataSet(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                SqlDataAdapter adpt = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                adpt.Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }
        /// <summary>
        /// Returns the first column of the first row, null when there are no rows, and DBNull.Value
        /// when that cell is SQL NULL.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }
        public static object ExecuteScalar(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        /// Same as the connection-string overload but inside the caller's transaction, so the
        /// connection is neither opened anew nor closed here.
        /// </summary>
        public static DataTable ExecuteGetTable(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandTimeout = 120;
            PrepareCommand(cmd, tran.Connection, tran, cmdType, cmdText, commandParameters);
            SqlDataAdapter adpt = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            adpt.Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }
        public static object ExecuteScalar(SqlConnection connection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Stores the array itself under the key, replacing any earlier entry; callers read it back
        /// only through GetCachedParameters.
        /// </summary>
        public static void CacheParameters(string cacheKey, params SqlParameter[] commandParameters)
        {
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// Returns null for an unknown key; otherwise a new array of clones, so each caller can set
        /// values and attach them to its own command without touching the cached objects or another
        /// caller's copy.
        /// </summary>
        public static SqlParameter[] GetCachedParameters(string cacheKey)
        {
            SqlParameter[] cachedParms = (SqlParameter[])parmCache[cacheKey];

            if (cachedParms == null)
                return null;

            SqlParameter[] clonedParms = new SqlParameter[cachedParms.Length];

            for (int i = 0, j = cachedParms.Length; i < j; i++)
                clonedParms[i] = (SqlParameter)((ICloneable)cachedParms[i]).Clone();

            return clonedParms;
        }

        /// <summary>
        /// Shared setup for every Execute method; it opens the connection when its state is
        /// anything but Open and overwrites any timeout set earlier with 120 seconds.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {

            if (conn.State != ConnectionState.Open) conn.Open();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandTimeout = 120;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            // A null array means no parameters, which happens when a caller passes null explicitly
            // for the params argument.
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }

        #region ORM

        #region 数据转化

        /// <summary>
        /// One element per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static List<T> DataConvert<T>(DataTable tb)
        {
            List<T> lst = new List<T>();
            DataConvert<T>(tb, ref lst);
            return lst;
        }

        /// <summary>
        /// Appends to the list passed in instead of replacing its contents, and returns that same
        /// list.
        /// </summary>
        public static List<T> DataConvert<T>(DataTable tb, ref List<T> lst)
        {
            for (int i = 0; i < tb.Rows.Count; i++)
            {
                lst.Add(DataConvert<T>(tb.Rows[i]));
            }
            return lst;
        }

        /// <summary>
        /// Fills the given object in place: for each public instance property of its runtime type
        /// whose name is a column of the row's table, the cell value is written through reflection;
        /// properties with no matching column keep their value and extra columns are ignored.
        /// </summary>
        public static T DataConvert<T>(System.Data.DataRow row, ref T t)
        {
            PropertyInfo[] properties = t.GetType().GetProperties();
            DataColumnCollection cols = row.Table.Columns;
            foreach (PropertyInfo pr in properties)
            {
                string name = pr.Name;

                if (cols.Contains(name))
                {
                    // SQL NULL arrives as DBNull.Value and is turned into null before being
                    // written to the property.
                    object val = row[name] == DBNull.Value ? null : row[name];
                    if (val == null)
                    {
                        pr.SetValue(t, val, null);
                    }
                    else
                    {
                        var propType = pr.PropertyType;
                        if (propType == typeof(decimal) || propType == typeof(decimal?))
                        {
                            val = Convert.ToDecimal(val);
                        }
                        else if (propType == typeof(long) || propType == typeof(long?))
                        {
                            val = Convert.ToInt64(val);
                        }
                        else if (propType == typeof(double) || propType == typeof(double?))
                        {
                            val = Convert.ToDouble(val);
                        }
                        else if (propType == typeof(int) || propType == typeof(int?))
                        {
                            val = Convert.ToInt32(val);
                        }
                        else if (propType == typeof(short) || propType == typeof(short?))
                        {
                            val = Convert.ToInt16(val);
                        }
                        pr.SetValue(t, val, null);
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Builds T through Assembly.CreateInstance with the type's full name, which calls its
        /// public parameterless constructor, then fills it from the row.
        /// </summary>
        public static T DataConvert<T>(System.Data.DataRow row)
        {
            Type t = typeof(T);
            object o = t.Assembly.CreateInstance(t.FullName);
            T t2 = (T)o;
            DataConvert<T>(row, ref t2);
            return t2;
        }

        #endregion

        #region 获取某些列的数据

        public static DataTable GetDataByColumns(string conn, string[] columns, string tableName, string where, params SqlParameter[] commandParameters)
        {
            if (columns == null || columns.Length == 0)
            {
                throw new Exception("columns不能为空或者元素个数为0");
            }

            // The leading space separates the column list from "select" once they are
            // concatenated.
            string cols = " ";

            foreach (string col in columns)
            {
                // "*" is passed through unbracketed so it keeps its select-all meaning; any other
                // name has "]" doubled so it stays one bracketed identifier.
                if (col == "*")
                {
                    cols += col + ",";
                }
                else
                {
                    cols += "[" + col.Replace("]", "]]") + "],";
                }
            }

            // Drops the trailing comma left by the loop.
            cols = cols.Substring(0, cols.Length - 1);

            // The where text is inserted verbatim after the keyword, so it must be a non-empty
            // condition, with values supplied through commandParameters.
            string strSql = "select" + cols + " from [" + tableName.Replace("]", "]]") + "] where " + where;

            return ExecuteGetTable(conn, CommandType.Text, strSql, commandParameters);
        }

        /// <summary>
        /// Single-column form; it passes no parameters, so the where text cannot refer to @
        /// placeholders.
        /// </summary>
        public static DataTable GetDataByColumns(string conn, string column, string tableName, string where)
        {
            if (string.IsNullOrEmpty(column))
            {
                throw new Exception("column字段不能为空");
            }

            string[] cols = new string[] { column };

            return GetDataByColumns(conn, cols, tableName, where);
        }

        public static T GetDataByColumns<T>(string conn, string column, string tableName, string where)
        {

            if (string.IsNullOrEmpty(column))
            {
                throw new Exception("column字段不能为空");
            }

            string[] cols = new string[] { column };

            return GetDataByColumns<T>(conn, cols, tableName, where);
        }

        /// <summary>
        /// Maps only the first row; with no rows it returns default(T), which is null for reference
        /// types.
        /// </summary>
        public static T GetDataByColumns<T>(string conn, string[] columns, string tableName, string where)
        {
            DataTable dt = GetDataByColumns(conn, columns, tableName, where);

            if (dt.Rows.Count > 0)
            {
                return DataConvert<T>(dt.Rows[0]);
            }
            else
            {
                return default(T);
            }
        }

        public static List<T> GetDataByColumnsLst<T>(string conn, string column, string tableName, string where)
        {
            if (string.IsNullOrEmpty(column))
            {
                throw new Exception("column字段不能为空");
            }

            string[] cols = new string[] { column };

            return GetDataByColumnsLst<T>(conn, cols, tableName, where);
        }

        public static List<T> GetDataByColumnsLst<T>(string conn, string[] columns, string tableName, string where)
        {
            DataTable dt = GetDataByColumns(conn, columns, tableName, where);

            return DataConvert<T>(dt);
        }

        /// <summary>
        /// Runs the given SQL text instead of a generated select and maps its first row, or returns
        /// default(T) when nothing comes back.
        /// </summary>
        public static T GetDataByColumns<T>(string conn, string sql, params SqlParameter[] commandParameters)
        {
            DataTable dt = ExecuteGetTable(conn, CommandType.Text, sql, commandParameters);

            if (dt.Rows.Count > 0)
            {
                return DataConvert<T>(dt.Rows[0]);
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Same as the SQL-text overload but runs inside the caller's transaction.
        /// </summary>
        public static T GetDataByColumns<T>(SqlTransaction tran, string sql, params SqlParameter[] commandParameters)
        {
            DataTable dt = ExecuteGetTable(tran, CommandType.Text, sql, commandParameters);

            if (dt.Rows.Count > 0)
            {
                return DataConvert<T>(dt.Rows[0]);
            }
            else
            {
                return default(T);
            }
        }

        public static List<T> GetDataByColumnsLst<T>(string conn, string sql, params SqlParameter[] commandParameters)
        {

            DataTable dt = ExecuteGetTable(conn, CommandType.Text, sql, commandParameters);

            return DataConvert<T>(dt);
        }
        /// <summary>
        /// Treats the text as a stored procedure name and maps every row of its first result set.
        /// </summary>
        public static List<T> GetDataByColumnsLst2<T>(string conn, string sp, params SqlParameter[] commandParameters)
        {

            DataTable dt = ExecuteGetTable(conn, CommandType.StoredProcedure, sp, commandParameters);

            return DataConvert<T>(dt);
        }

        #endregion

        /// <summary>
        /// Builds a comma-separated select list from the type's public properties: names in
        /// removeIds are skipped, names in modifyp are replaced by the mapped text unbracketed, and
        /// the rest become [Name]; with properties Id, Name, Created, removeIds {"id"} and modifyp
        /// {"Created": "GETDATE() AS Created"} the result is "[Name],GETDATE() AS Created".
        /// </summary>
        public static string PropertiesToString(Type type, List<string> removeIds, Dictionary<string, string> modifyp)
        {
            Dictionary<string, string> _mp = new Dictionary<string, string>();
            if (modifyp != null)
            {
                foreach (string key in modifyp.Keys)
                {
                    // Keys are lowered so lookups ignore case; two keys that differ only in case
                    // make Dictionary.Add throw.
                    _mp.Add(key.ToLower(), modifyp[key]);
                }
            }

            if (removeIds != null)
            {
                for (int i = 0; i < removeIds.Count; i++)
                {
                    // Lowers the entries of the caller's own list in place, so the caller sees the
                    // changed list afterwards.
                    removeIds[i] = removeIds[i].ToLower();
                }
            }

            PropertyInfo[] pifs = type.GetProperties();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (PropertyInfo pif in pifs)
            {
                string name = pif.Name;
                string namel = name.ToLower();

                if (removeIds != null && removeIds.Contains(namel))
                {
                    continue;
                }
                if (_mp.ContainsKey(namel))
                {
                    name = _mp[namel];
                    sb.Append(name + ",");
                }
                else
                {
                    sb.Append("[" + name + "],");
                }
            }
            // With no properties left the builder is empty and an empty string is returned.
            if (sb.Length > 0)
            {
                sb = sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        #region ObjectToSqlParameters

        /// <summary>
        /// Creates one parameter per public property, named "@" plus the property name, skipping
        /// names in removeKey regardless of case; property types matched by none of the branches
        /// below, such as enums or short, produce no parameter.
        /// </summary>
        public static SqlParameter[] ObjectToSqlParameters(object obj, string[] removeKey)
        {
            List<SqlParameter> lstSp = new List<SqlParameter>();
            PropertyInfo[] pros = obj.GetType().GetProperties();

            List<string> _removeKeyLst = new List<string>();
            if (removeKey != null)
            {
                foreach (string str in removeKey)
                {
                    _removeKeyLst.Add(str.ToLower());
                }
            }

            foreach (PropertyInfo pro in pros)
            {
                if (_removeKeyLst.Contains(pro.Name.ToLower()))
                {
                    continue;
                }

                object value = pro.GetValue(obj, null);

                if (pro.PropertyType == typeof(int) || pro.PropertyType == typeof(int?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.Int, value));
                }
                else if (pro.PropertyType == typeof(long) || pro.PropertyType == typeof(long?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.BigInt, value));
                }
                else if (pro.PropertyType == typeof(string))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.NVarChar, value));
                }
                else if (pro.PropertyType == typeof(bool) || pro.PropertyType == typeof(bool?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.Bit, value));
                }
                else if (pro.PropertyType == typeof(byte[]))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.Binary, value));
                }
                else if (pro.PropertyType == typeof(DateTime) || pro.PropertyType == typeof(DateTime?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.DateTime, value));
                }
                else if (pro.PropertyType == typeof(decimal?) || pro.PropertyType == typeof(decimal) || pro.PropertyType == typeof(float) || pro.PropertyType == typeof(float?) || pro.PropertyType == typeof(double) || pro.PropertyType == typeof(double?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.Decimal, value));
                }
                else if (pro.PropertyType == typeof(Guid) || pro.PropertyType == typeof(Guid?))
                {
                    lstSp.Add(CreateSqlParameter(pro.Name, SqlDbType.UniqueIdentifier, value));
                }
            }
            return lstSp.ToArray();
        }

        public static SqlParameter[] ObjectToSqlParameters(object obj)
        {
            return ObjectToSqlParameters(obj, null);
        }

        /// <summary>
        /// Adds the "@" prefix only when it is missing, and replaces null with DBNull.Value because
        /// a parameter whose Value is null does not send SQL NULL.
        /// </summary>
        private static SqlParameter CreateSqlParameter(string name, SqlDbType dbType, object value)
        {
            if (!name.StartsWith("@"))
            {
                name = "@" + name;
            }
            if (value == null)
            {
                value = DBNull.Value;
            }

            SqlParameter sp = new SqlParameter(name, dbType);
            sp.Value = value;
            return sp;
        }

        #endregion

        #endregion

        #region 静态方法

        /// <summary>
        /// Renders a value as T-SQL literal text: null becomes "null", numbers use ToString, bool
        /// becomes 1 or 0, DateTime and Guid are quoted ToString output, and any other type throws.
        /// </summary>
        public static string SpsValue(object obj)
        {
            if (obj == null)
            {
                return "null";
            }
            Type type = obj.GetType();
            if (type == typeof(int) || type == typeof(int?))
            {
                return obj.ToString();
            }
            if (type == typeof(long) || type == typeof(long?))
            {
                return obj.ToString();
            }
            else if (type == typeof(string))
            {
                string escaped = obj.ToString();
                // Quotes are doubled first so the quotes added by the next step are not doubled
                // again; "it's" becomes 'it''s'.
                escaped = escaped.Replace("'", "''");
                // Each CRLF splits the literal into a concatenation, so "a\r\nb" becomes 'a' +
                // CHAR(13) + CHAR(10) + 'b'; a lone "\n" is left inside the literal as it is.
                escaped = escaped.Replace("\r\n", "' + CHAR(13) + CHAR(10) + '");
                return "'" + escaped + "'";
            }
            else if (type == typeof(bool) || type == typeof(bool?))
            {
                if ((bool)obj)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else if (type == typeof(DateTime) || type == typeof(DateTime?))
            {
                return "'" + obj.ToString() + "'";
            }
            else if (type == typeof(decimal?) || type == typeof(decimal) || type == typeof(float) || type == typeof(float?) || type == typeof(double) || type == typeof(double?))
            {
                return obj.ToString();
            }
            else if (type == typeof(Guid) || type == typeof(Guid?))
            {
                return "'" + obj.ToString() + "'";
            }
            else
            {
                throw new Exception("没有处理过" + type.ToString() + "这个类型");
            }
        }
        #endregion
    }
}
