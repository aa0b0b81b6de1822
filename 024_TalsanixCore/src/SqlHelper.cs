/*
 * Runs SQL text and stored procedures against one static SqlConnection that
 * DBConfig.CreateConnection assigns, returning adapters, data sets, tables, single values, readers
 * or affected-row counts. Most methods build a fresh SqlCommand and hand it to PrepareCommand,
 * which opens the shared connection if it is not open, applies the static CommandTimeout and binds
 * parameters. Convenience overloads funnel into ExecuteDataSet or ExecuteNonQuery, and those two
 * turn three localized network failure messages into one generic "cannot connect" exception.
 * _connection must be set before any call except the ExecuteScalar overload that takes its own
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Talsanix.Core
{
    public static class SqlHelper
    {
        public static SqlConnection _connection;//总连接
        /// <summary>
        /// PrepareCommand copies this into every command it prepares. Left at its default of 0,
        /// SqlCommand waits without a time limit.
        /// </summary>
        public static int CommandTimeout;

        #region SqlDataAdapter
        /// <summary>
        /// The command is not disposed, because the returned adapter uses it later to fill or
        /// update data; its parameters stay attached to it.
        /// </summary>
        public static SqlDataAdapter ExecuteAdapter(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, commandParameters);
                return new SqlDataAdapter(cmd);
            }
            catch
            {
                throw;
            }
        }

        public static SqlDataAdapter ExecuteAdapter(CommandType cmdType, string cmdText)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, null);
                return new SqlDataAdapter(cmd);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ExecuteDataTable

        /// <summary>
        /// Returns only the first table of the result, named "temp"; any further result sets from a
        /// batch are discarded.
        /// </summary>
        public static DataTable ExecuteDataTable(string cmdText)
        {
            return ExecuteDataSet(cmdText).Tables[0];
        }
        public static DataTable ExecuteDataTable(string cmdText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataSet(CommandType.Text, cmdText, "temp", commandParameters).Tables[0];
        }

        #endregion

        #region ExecuteObject

        /// <summary>
        /// Reads the named column of the first row. Any failure is swallowed and gives null,
        /// including no rows, an unknown column or a SQL error. A database NULL comes back as
        /// DBNull.Value, not null.
        /// </summary>
        public static object ExecuteObject(string fieldName, string cmdText)
        {
            object obj = null;
            try
            {
                obj = ExecuteDataSet(cmdText).Tables[0].Rows[0][fieldName];
            }
            catch (Exception e)
            {

            }
            return obj;
        }

        public static object ExecuteObject(string fieldName, string cmdText, params SqlParameter[] commandParameters)
        {
            object obj = null;
            try
            {
                obj = ExecuteDataSet(CommandType.Text, cmdText, "temp", commandParameters).Tables[0].Rows[0][fieldName];
            }
            catch (Exception e)
            {

            }
            return obj;
        }

        #endregion

        #region ExecuteString

        public static string ExecuteString(string fieldName, string cmdText)
        {
            object obj = ExecuteObject(fieldName, cmdText);

            // DBNull.Value.ToString() is an empty string, so both null and a database NULL become
            // "".
            return obj == null ? "" : obj.ToString();
        }

        public static string ExecuteString(string fieldName, string cmdText, params SqlParameter[] commandParameters)
        {
            object obj = ExecuteObject(fieldName, cmdText, commandParameters);

            return obj == null ? "" : obj.ToString();
        }

        #endregion

        #region ExecuteDataSet

        /// <summary>
        /// Maps integer codes onto CommandType by their enum values: 4 is StoredProcedure and 512
        /// is TableDirect. Any other number, such as 1 or 0, falls back to Text.
        /// </summary>
        public static DataSet ExecuteDataSet(int cmdType, string cmdText, string tabName, params SqlParameter[] commandParameters)
        {
            CommandType CmdType = CommandType.Text;
            switch (cmdType)
            {
                case 4:
                    CmdType = CommandType.StoredProcedure;
                    break;
                case 512:
                    CmdType = CommandType.TableDirect;
                    break;
            }
            return ExecuteDataSet(CmdType, cmdText, tabName, commandParameters);
        }
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, string tabName, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, commandParameters);
                SqlDataAdapter ada = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The first filled table is named tabName. When several result sets come back, the
                // following tables get that name with 1, 2 and so on appended, for example
                // "temp1".
                ada.Fill(ds, tabName);
                return ds;
            }
            catch (Exception e)
            {
                // These prefixes match the Chinese-language SqlClient messages for transport
                // errors while receiving results or sending a request, and for network errors
                // while connecting. They match only when the client reports messages in that
                // language; all other errors are rethrown unchanged.
                if (e.Message.StartsWith("在从服务器接收结果时发生传输级错误") ||
                    e.Message.StartsWith("在与 SQL Server 建立连接时出现与网络相关的或特定于实例的错误") ||
                    e.Message.StartsWith("在向服务器发送请求时发生传输级错误"))
                {
                    throw new Exception("无法连接服务器,请检查网络连接.");
                }
                else
                    throw;
            }
            finally
            {
                // Runs on both success and failure. The returned DataSet stays usable because Fill
                // has already loaded the rows into it.
                cmd.Dispose();
            }
        }
        public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, string tabName)
        {
            return ExecuteDataSet(cmdType, cmdText, tabName, (SqlParameter[])null);
        }
        public static DataSet ExecuteDataSet(string cmdText)
        {
            return ExecuteDataSet(CommandType.Text, cmdText, "temp");
        }
        /// <summary>
        /// Builds the stored-procedure command itself instead of going through PrepareCommand, so
        /// the static CommandTimeout is not applied and the connection is not opened first; Fill
        /// opens a closed connection and closes it again. Names and values pair by index up to the
        /// shorter array, so 3 names and 2 values add 2 parameters.
        /// </summary>
        public static DataSet ExecuteDataSet(string procedureName, string tabName, string[] parameterNames, object[] parameterValues)
        {
            try
            {
                SqlCommand cmd = new SqlCommand(procedureName, _connection);
                cmd.CommandType = CommandType.StoredProcedure;
                if (parameterNames != null && parameterValues != null)
                {
                    for (int i = 0; i < parameterNames.Length && i < parameterValues.Length; i++)
                    {
                        cmd.Parameters.AddWithValue(parameterNames[i], parameterValues[i]);
                    }
                }
                SqlDataAdapter ada = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                ada.Fill(ds, tabName);
                return ds;
            }
            catch
            {
                throw;
            }
        }
        #endregion ExecuteDataSet

        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            int val = 0;
            try
            {
                PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, commandParameters);
                val = cmd.ExecuteNonQuery();
                // Clearing detaches the caller's SqlParameter objects. A parameter can belong to
                // only one command's collection, so this lets the same array be passed again.
                cmd.Parameters.Clear();
            }
            catch (Exception e)
            {
                if (e.Message.StartsWith("在从服务器接收结果时发生传输级错误") ||
                    e.Message.StartsWith("在与 SQL Server 建立连接时出现与网络相关的或特定于实例的错误") ||
                    e.Message.StartsWith("在向服务器发送请求时发生传输级错误"))
                {
                    throw new Exception("无法连接服务器,请检查网络连接.");
                }
                else
                    throw;
            }
            finally
            {
                cmd.Dispose();
            }
            // Rows affected as reported by SqlCommand, or -1 when the statement reports no count.
            return val;
        }
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText)
        {
            return ExecuteNonQuery(cmdType, cmdText, (SqlParameter[])null);
        }
        public static int ExecuteNonQuery(string cmdText)
        {
            return ExecuteNonQuery(CommandType.Text, cmdText);
        }

        /// <summary>
        /// The command is not disposed, and the open reader keeps the shared connection busy. The
        /// caller must close the reader before other commands run on that connection, unless
        /// multiple active result sets are enabled.
        /// </summary>
        public static SqlDataReader ExecuteReader(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, commandParameters);
                SqlDataReader rdr = cmd.ExecuteReader();
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the connection passed in instead of the shared one; PrepareCommand still opens it
        /// if needed. Returns the first column of the first row, or null when no rows come back.
        /// Unlike ExecuteDataSet, it does not translate network errors.
        /// </summary>
        public static object ExecuteScalar(SqlConnection Connectionection, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, Connectionection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }
        public static object ExecuteScalar(CommandType cmdType, string cmdText)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, SqlHelper._connection, null, cmdType, cmdText, null);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }
        public static object ExecuteScalar(string cmdText)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, SqlHelper._connection, null, CommandType.Text, cmdText, null);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Every call in this class passes a null trans. Opening here lets calls succeed even after
        /// the shared connection has been closed.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection Connection, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            if (Connection.State != System.Data.ConnectionState.Open)
                Connection.Open();

            cmd.Connection = Connection;
            cmd.CommandTimeout = CommandTimeout;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
