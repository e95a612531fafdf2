/*
 * Wraps access to one local SQLite file whose path and connection string are kept in static
 * fields. Setup runs in order: SetDbPath, then SetConnectionString, then CreateDB, because each
 * step reads the field the step before filled. Most query helpers open a fresh connection from
 * connectionString for each call and close it on return. dbConnection, closeConn and the
 * transaction methods instead share one long-lived connection in m_dbConnection. Failures are
 * logged through LogManager; most helpers then return a neutral value (0, null, false or an empty
 * table), while ExecuteNonQueryBatch rethrows.
 */
using QUANETIX.BT.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// SQLite 数据操作类
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// This is the shared connection set by dbConnection and used by BeginTransaction and
        /// closeConn. It stays null until dbConnection is first called.
        /// </summary>
        static SQLiteConnection m_dbConnection;
        /// <summary>
        /// SetConnectionString builds this value. Every per-call connection reads it, so it must be
        /// set before any query helper runs.
        /// </summary>
        private static string connectionString = string.Empty;
        /// <summary>
        /// Full path of the database file. SetDbPath fills it, and SetConnectionString, CreateDB
        /// and DeleteDBFile read it.
        /// </summary>
        private static string dbPath = string.Empty;
        /// <summary>
        /// SQLite 事务
        /// </summary>
        public static SQLiteTransaction trans = null;

        /// <summary>
        /// 设置连接字符串
        /// </summary>
        public static void SetConnectionString()
        {
            // Copies dbPath as it stands at call time, so a later SetDbPath leaves the connection
            // string unchanged until this is called again. Example: a dbPath of ".../db/app.db"
            // gives "Data Source=.../db/app.db".
            connectionString = "Data Source=" + dbPath;
        }

        /// <summary>
        /// 设置数据库路径
        /// </summary>
        public static void SetDbPath(string dbName, string folderName = "")
        {
            // The file goes into a db folder under the application base directory. For dbName
            // "app.db", dbPath becomes BaseDirectory + "/db/app.db".
            string folder = AppDomain.CurrentDomain.BaseDirectory + "/db/";
            // Creating the folder here lets CreateDB create the file without a missing-directory
            // error.
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            dbPath = folder + dbName;
        }

        /// <summary>
        /// 创建本地DB文件,如果存在则不新建
        /// </summary>
        public static void CreateDB(string dbName = "", string folderName = "")
        {
            // Works on the dbPath set by SetDbPath. An existing file is left untouched, and an
            // error while creating it is only logged, not thrown.
            try
            {
                //指定的数据库
                if (!File.Exists(dbPath))
                    SQLiteConnection.CreateFile(dbPath);
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(ex.Message);
            }
        }

        /// <summary>
        /// 没有账号情况下，退出应用程序时，删除本地DB文
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteDBFile(string path = "")
        {
            // Removes the file at dbPath when it is present; if the file was never created,
            // nothing happens.
            if (File.Exists(dbPath))
                File.Delete(dbPath);
        }

        /// <summary>
        /// 开启事物
        /// </summary>
        public static void BeginTransaction()
        {
            // Needs m_dbConnection to be opened by dbConnection first. The transaction lives only
            // on that shared connection, so statements run through helpers that open their own
            // connection are not part of it.
            trans = m_dbConnection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// 回滚事物
        /// </summary>
        public static void Rollback()
        {
            // Acts on the transaction last stored in trans, so BeginTransaction must have run
            // before this.
            trans.Rollback();
        }

        /// <summary>
        /// 提交
        /// </summary>
        public static void Commit()
        {
            // Completes the transaction started by BeginTransaction; trans still refers to that
            // object afterwards.
            trans.Commit();
        }

        /// <summary>
        /// 返回数据库连接.
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection dbConnection()
        {
            // Each call opens a new connection and replaces the shared field. closeConn and
            // BeginTransaction then act on this newest connection, which is also the object
            // returned to the caller.
            m_dbConnection = new SQLiteConnection(connectionString);
            m_dbConnection.Open();
            return m_dbConnection;
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public static void closeConn()
        {
            try
            {
                // Only Open and Broken connections are closed; any other state is left as it is.
                // If dbConnection was never called, the field is null, and the resulting exception
                // is caught and logged below.
                if (m_dbConnection.State == ConnectionState.Open)
                {
                    m_dbConnection.Close();
                }
                else if (m_dbConnection.State == ConnectionState.Broken)
                {
                    m_dbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error("closeConnErr:" + ex);
            }
        }

        /// <summary>
        /// 执行非查询语句
        /// </summary>
        /// <param name="sql">执行的sql</param>
        /// <param name="parameters">参数数组</param>
        /// <returns>返回受影响行数</returns>
        public static int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            // Stays 0 when the statement fails, so a return of 0 can mean either that no rows
            // changed or that an error was logged.
            int iResult = 0;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandText = sql;
                        // Parameters are optional; with none, the SQL text runs as it is.
                        if (parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }
                        // Returns the number of rows changed by an INSERT, UPDATE or DELETE.
                        iResult = cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // The log entry records the failing SQL text together with the full
                        // exception.
                        LogManager.Instance.Error(sql, ex.ToString());
                    }
                }
            }
            return iResult;
        }

        /// <summary>
        /// 批量执行sql语句
        /// </summary>
        /// <param name="list">key=语句sql，value=语句对应的参数</param>
        public void ExecuteNonQueryBatch(List<KeyValuePair<string, SQLiteParameter[]>> list)
        {
            // One connection and one transaction cover the whole list. Statements run in list
            // order, so a later statement can rely on rows written by an earlier one.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                try
                {
                    // An open failure is logged and handed to the caller.
                    conn.Open();
                }
                catch (Exception ex)
                {
                    LogManager.Instance.Error(ex.Message);
                    throw;
                }


                using (SQLiteTransaction sqlTran = conn.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        try
                        {
                            foreach (KeyValuePair<string, SQLiteParameter[]> item in list)
                            {
                                cmd.CommandText = item.Key;
                                // The same command is reused for each statement, so the parameters
                                // of the one before are dropped first.
                                cmd.Parameters.Clear();
                                // A null parameter array means that statement takes no parameters.
                                if (item.Value != null)
                                {
                                    cmd.Parameters.AddRange(item.Value);
                                }
                                cmd.ExecuteNonQuery();
                            }
                            // Reached only when every statement succeeds; on an error the commit
                            // is skipped, disposing sqlTran undoes the batch and the error reaches
                            // the caller.
                            sqlTran.Commit();
                        }
                        catch (Exception ex)
                        {
                            LogManager.Instance.Error(ex.Message);
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 执行一个查询语句，返回查询结果的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回查询结果的第一行第一列</returns>
        public object ExecuteScalar(string sql, params SQLiteParameter[] parameters)
        {
            // Returns the first column of the first row. ExecuteScalar gives null when the query
            // yields no rows and DBNull.Value when that cell is NULL. This method also returns
            // null after a logged error, so null covers both the no-rows case and a failure.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandText = sql;
                        if (parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }
                        return cmd.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error(ex.Message);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// 执行一个查询语句，返回一个包含查询结果的DataTable
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>返回一个包含查询结果的DataTable</returns>
        public static DataTable ExecuteQuery(string sql, params SQLiteParameter[] parameters)
        {
            // The adapter opens and closes the connection itself during Fill, so no explicit Open
            // is needed.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (parameters.Length > 0)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    try
                    {
                        sda.Fill(dt);
                    }
                    catch (Exception e)
                    {
                        // On failure the error is logged and the table is still returned, either
                        // empty or as far as it was filled, never null.
                        LogManager.Instance.Error(e.Message);
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        /// 执行一个查询语句，返回一个关联的SQLiteDataReader实例
        /// </summary>
        /// <param name="sql">要执行的查询语句</param>
        /// <param name="parameters">执行查询语句所需要的参数，参数必须以它们在SQL语句中的顺序为准</param>
        /// <returns>返回一个关联的SQLiteDataReader实例</returns>
        public SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] parameters)
        {
            // These are not in using blocks because the connection must outlive this method: the
            // returned reader still reads through it.
            SQLiteConnection conn = new SQLiteConnection(connectionString);
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            try
            {
                if (parameters.Length > 0)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                conn.Open();
                // CloseConnection ties the connection to the reader, so the caller must close or
                // dispose the reader to release the connection.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                // On this path the connection and command are disposed, and null is returned.
                LogManager.Instance.Error(ex.Message);
                cmd.Dispose();
                conn.Dispose();
                return null;
            }
        }

        #region 创建表 删除表 增加字段

        /// <summary>
        /// 执行一个查询语句，返回查询结果第一列的值列表
        /// </summary>
        public static List<string> sqlcolumn(string sql)
        {
            // Opens its own connection and reads only column 0 of each row, as text.
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        cmd.CommandText = sql;
                        System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                        SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                        while (sqlite_datareader.Read())
                        {
                            // For a NULL cell, DBNull.ToString yields an empty string, so NULL and
                            // empty text look the same in the list.
                            list.Add(sqlite_datareader[0].ToString());
                        }
                        sqlite_datareader.Close();
                        // A query with no rows gives an empty list, while an error gives null.
                        return list;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error("sqlcolumn(" + sql + ")Err:" + ex);
                        return null;
                    }
                }
            }
        }

        public static bool IsExist(string tableName)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        // The name is passed as a parameter and matched only against sqlite_master
                        // entries of type table, so a view or index with that name does not count.
                        cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master where type='table' and name=@tableName;";
                        cmd.Parameters.AddWithValue("@tableName", tableName);
                        // ToInt comes from QUANETIX.BT.Common and turns the COUNT(*) scalar into
                        // an int for the comparison.
                        return cmd.ExecuteScalar().ToInt() > 0;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error("IsExist(" + tableName + ")Err:" + ex);
                        // Any error reports false, the same answer as for a missing table.
                        return false;
                    }
                }
            }
        }

        public DataTable GetSchema()
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                try
                {
                    conn.Open();
                    // The "TABLES" collection asks the provider for one row per table. Null is
                    // returned if opening or reading fails.
                    return conn.GetSchema("TABLES");
                }
                catch (Exception ex)
                {
                    LogManager.Instance.Error(ex.Message);
                    return null;
                }
            }
        }

        public static bool CreateTable(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        // Runs whatever SQL it is given, not only CREATE TABLE; true only means
                        // the statement ran without error.
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error("ExecuteNonQuery(" + sql + ")Err:" + ex);
                        return false;
                    }
                }
            }
        }

        public static bool DeleteTable(string tablename)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        // IF EXISTS lets the drop of a missing table succeed, so true is returned
                        // either way.
                        cmd.CommandText = "DROP TABLE IF EXISTS " + tablename;
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error("ExecuteNonQuery(DROP TABLE IF EXISTS " + tablename + ")Err:" + ex);
                        return false;
                    }
                }
            }
        }

        public static bool AddColumn(string tablename, string columnname, string ctype)
        {
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    try
                    {
                        conn.Open();
                        // Example: ("Users", "Age", "INTEGER") builds "ALTER TABLE Users ADD
                        // COLUMN Age INTEGER". Adding a column that already exists makes SQLite
                        // raise an error, which ends as false.
                        cmd.CommandText = "ALTER TABLE " + tablename + " ADD COLUMN " + columnname + " " + ctype;
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Instance.Error("ExecuteNonQuery(ALTER TABLE " + tablename + " ADD COLUMN " + columnname + " " + ctype + ")Err:" + ex);
                        return false;
                    }
                }
            }
        }
        #endregion 创建表 删除表 增加字段
    }
}
