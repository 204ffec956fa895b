/*
 * Reads code lists and descriptions from MasterCodes and hands out next numbers from a per-table
 * counter in Sequence. Each statement is built as a string, its text values first pass through
 * replaceInjectionString, and it runs on the class's one DBConnection. Any failure, including a
 * null argument reaching Trim, is rethrown as a new Exception that carries the original as its
 * inner exception.
 */
#region Namespaces
using System;
using System.Data;
using System.Data.SqlClient;

using CALTENIA.DataAccess;
using CALTENIA.Common;
#endregion

namespace CALTENIA.DataLogic
{
    public class CommonDataLogic
    {
        #region Class Valriables
        DBConnection dbCon = new DBConnection();
        #endregion

        #region Public Mthods
        public DataTable GetMasterTable(string CodeGroup)
        {
            DataTable dt = null;
            try
            {
                string strQuery = "Select Code, Description From MasterCodes Where CodeGroup='" + replaceInjectionString(CodeGroup.Trim()) + "'";
                // UNION adds a row with a single space as both Code and Description, which gives
                // the list a blank entry. It also drops duplicate rows, and the whole result is
                // sorted by Description.
                strQuery += "Union Select ' ' as Code, ' ' As Description Order By Description";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        public string GetDescriptionForCode(string CodeGroup, string Code)
        {
            string value = string.Empty;
            try
            {
                string strQuery = "Select Description From MasterCodes Where CodeGroup='" + replaceInjectionString(CodeGroup.Trim()) + "' And Code ='" + replaceInjectionString(Code.Trim()) + "'";
                DataTable dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first match is read; with no match, the empty string set above is
                    // returned.
                    value = dt.Rows[0][0].ToString();
                }
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return value;
        }

        public int KeyNumber(string tableName)
        {
            int keyNumber = 1;
            try
            {
                string strQuery = "Select LastNumber From Sequence Where TableName='" + replaceInjectionString(tableName.Trim()) + "'";
                DataTable dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
                int updateValue;
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The read and the update are two separate statements: a stored LastNumber
                        // of 41 gives 42, which is saved back and returned.
                        keyNumber = int.Parse(dt.Rows[0][0].ToString()) + 1;
                        strQuery = "Update Sequence Set LastNumber = " + keyNumber + " Where TableName='" + replaceInjectionString(tableName.Trim()) + "'";
                        updateValue = dbCon.ExecuteNonQuery(strQuery);
                    }
                    else
                    {
                        // With no counter row, one is inserted starting at 1, and the method
                        // returns whatever ExecuteNonQuery reports. If the query gives back a null
                        // table, nothing is written and 1 is returned.
                        strQuery = "Insert into Sequence Values(1,'" + replaceInjectionString(tableName) + "')";
                        keyNumber = dbCon.ExecuteNonQuery(strQuery);
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return keyNumber;
        }

        public string replaceInjectionString(string value)
        {
            string returnValue = value;
            // Text is changed, not only escaped: quotes are doubled, semicolons become colons and
            // double dashes become spaces, so "a;b--c" comes back as "a:b c". A null value throws
            // here.
            returnValue = returnValue.Replace("'", "''");
            returnValue = returnValue.Replace(";", ":");
            returnValue = returnValue.Replace("--", " ");
            return returnValue;
        }
        #endregion
    }
}
