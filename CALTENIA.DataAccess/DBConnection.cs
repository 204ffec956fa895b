using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace CALTENIA.DataAccess
{
    /// <summary>
    /// DBConnection class to return records
    /// </summary>
    public class DBConnection
    {
                //local properties
        SqlCeConnection conn;                
        SqlCeTransaction trans;
        string connectionString = string.Empty;
        string appPath = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DBConnection()
        {
            //set the path to be the application path
            appPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
        }

        /// <summary>
        /// Connect to SQLSERVERCE
        /// </summary>
        private void Connect()
        {
            //build connection string
            connectionString = "Data Source=" + appPath + "\\CALTENIAData.sdf";
            //check if connection is there
            if (!(conn != null && conn.State != ConnectionState.Broken) || conn.State == ConnectionState.Closed)
            {
                //create a new connection, and open it up
                conn = new SqlCeConnection(connectionString);
                // Reached when conn is null, broken or closed, so a fresh connection replaces the
                // old object; an open connection is reused as is.
                conn.Open();
            }
        }

        /// <summary>
        /// Closes the connection
        /// </summary>
        private void Disconnect()
        {
            //disconnect the database
            if (conn.State == ConnectionState.Open)
            {
                // Only an open connection is closed, so calling this twice does no harm.
                conn.Close();
            }
        }

        /// <summary>
        /// Executes an sql query
        /// </summary>
        /// <param name="sSql">String</param>
        /// <returns>DataTable</returns>
        public DataTable ExecuteQueryAndGetDataTable(string sSql)
        {
            DataTable dt = null;
            DataSet ds = new DataSet();
            try
            {
                //connect to the database
                Connect();
                //setup a data adpater
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sSql, conn))
                {
                    //fill the dataset
                    adapter.Fill(ds);
                }
                //check if data is there
                if (ds.Tables.Count > 0)
                {
                    // Only the first result table is returned; null is returned when the statement
                    // yields no table.
                    dt = ds.Tables[0];
                }
                //disconnect the database
                Disconnect();
            }
            catch (Exception ex)
            {
                // Any failure, including a failed open, surfaces as a generic exception with the
                // message "DBConnection" and the real cause as its inner exception.
                throw new Exception("DBConnection",ex);
            }
            return dt;

        }

        public Int32 ExecuteNonQuery(string sSql)
        {
            Int32 result = -1;
            try
            {
                //connect to the database
                Connect();
                //setup command
                using (SqlCeCommand cmd = new SqlCeCommand(sSql, conn))
                {
                    // Between BeginTransaction and its commit or rollback, the command runs in
                    // that transaction.
                    cmd.Transaction = trans;
                    // The connection is left open here, so the next Connect reuses it.
                    result = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DBConnection", ex);
            }
            return result;
        }

        /// <summary>
        /// Starts a transaction for the ExecuteNonQuery calls that follow. No query may run on this
        /// object before CommitTransaction or RollbackTransaction, since a query closes the connection.
        /// </summary>
        public void BeginTransaction()
        {
            Connect();
            trans = conn.BeginTransaction();
        }

        public void CommitTransaction()
        {
            trans.Commit();
            trans = null;
        }

        /// <summary>
        /// Undoes the statements since BeginTransaction; does nothing when no transaction is open.
        /// </summary>
        public void RollbackTransaction()
        {
            if (trans != null)
            {
                trans.Rollback();
                trans = null;
            }
        }
    }
}
