/*
 * Stores and reads one person's record, spread over the PersonalDetail, Addresses and OtherIDs
 * tables, through a single DBConnection instance. UpdateDetail empties all three tables and writes
 * the given PersonalData back, inside a transaction that is begun and ended on that instance. The
 * Get methods read the record back, either as a PersonalData object or as DataTables for addresses
 * and hospital IDs. SQL is built as strings, with text values escaped either by
 * CommonDataLogic.replaceInjectionString or by the local EscapeLiteral. Every method rethrows
 * failures as a new Exception that carries the original as its inner exception.
 */
#region NameSpaces
using System;
using System.Data;
using System.Data.SqlClient;

using CALTENIA.DataAccess;
using CALTENIA.Common;
#endregion

namespace CALTENIA.DataLogic
{
    public class PersonalDetailLogic
    {
        #region Class Variables
        CommonDataLogic commonLogic = new CommonDataLogic();
        
        /// <summary>
        /// UpdateDetail begins, uses and commits or rolls back its transaction on this same
        /// instance, so all of its statements go through it.
        /// </summary>
        DBConnection dbCon = new DBConnection();

        #endregion

        #region  Public Methods
        /// <summary>
        /// Replaces all personal data: every row in the three tables is deleted, then the given
        /// record is inserted, in one transaction.
        /// </summary>
        public void UpdateDetail(PersonalData PID)
        {
            try
            {
                string strQuery = string.Empty;
                int rValue = 0;

                // If a later insert fails, the deletes are rolled back with it.
                dbCon.BeginTransaction();
                //Delete Existing records
                strQuery = "Delete from Addresses";
                // There is no WHERE clause, so every row is deleted whatever its PatientID; only
                // the person being written remains afterward.
                rValue = dbCon.ExecuteNonQuery(strQuery);
                strQuery = "Delete from OtherIDs";
                rValue = dbCon.ExecuteNonQuery(strQuery);
                strQuery = "Delete from PersonalDetail";
                rValue = dbCon.ExecuteNonQuery(strQuery);

               //Inserting new Records
                strQuery = "Insert into PersonalDetail Values(";
                // Values are listed by position with no column list, so they must keep the table's
                // column order: 13 fields from PID, then two timestamps of the current time.
                // EscapeLiteral turns a null into an empty string, while replaceInjectionString
                // throws on null, which sends control to the rollback.
                strQuery = strQuery + "'" + EscapeLiteral(PID.PatientID) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.Name) + "', ";
                // Dates go in as ISO 8601 text ("s"), which reads the same in every culture.
                strQuery = strQuery + "'" + PID.DOB.ToString("s") + "', ";
                strQuery = strQuery + "'" + EscapeLiteral(PID.Gender) + "', ";
                strQuery = strQuery + "'" + EscapeLiteral(PID.MartialStatus) + "', ";
                // Fields passed through replaceInjectionString are stored altered: a semicolon
                // becomes a colon and a double dash a space, so "A;B" is saved as "A:B".
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.SSNumber) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.DrivingLicenseNumber) + "', ";
                strQuery = strQuery + "'" + EscapeLiteral(PID.Nationality) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.AlergicTo) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.BloodGroup) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.MotherName) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.AliasName) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PID.PrimaryLanguage) + "', ";
                strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                strQuery += ")";
                rValue = dbCon.ExecuteNonQuery(strQuery);


                // A null Addresses collection throws and rolls back; an empty one writes no rows.
                // Each address row carries the person's PatientID and has 12 positional values in
                // all.
                foreach (Address Add in PID.Addresses)
                {
                    strQuery = "Insert into Addresses Values(";
                    strQuery = strQuery + "'" + EscapeLiteral(PID.PatientID) + "', ";
                    strQuery = strQuery + "'" + EscapeLiteral(Add.AddressType) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Street1) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Street2) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.City) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.State) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Zip) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Country) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Fax) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Add.Phone) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }

                // Hospital IDs follow the same pattern, with five positional values per row.
                foreach (IDs Id in PID.OtherIDs)
                {
                    strQuery = "Insert into OtherIds Values(";
                    strQuery = strQuery + "'" + EscapeLiteral(PID.PatientID) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Id.Hospital) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(Id.HospitalID) + "',";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }
                // Commit happens only after every insert has run; any exception before this point
                // reaches the rollback below instead.
                dbCon.CommitTransaction();
            }
            catch (Exception Ex)
            {
                // This runs for a failure at any step, including the escaping calls, before the
                // exception is wrapped.
                dbCon.RollbackTransaction();
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
        }

        public PersonalData GetPersonalData()
        {
            // Returns null when PersonalDetail is empty. Otherwise only the first row is mapped,
            // and addresses and other IDs are not loaded into the object.
            PersonalData pDetail = null;
            try
            {
                string strQuery = "Select * From PersonalDetail";
                DataTable dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
                if (dt != null && dt.Rows.Count > 0)
                {
                    pDetail = new PersonalData();
                    pDetail.PatientID = dt.Rows[0]["PatientID"].ToString();
                    pDetail.Name = dt.Rows[0]["Name"].ToString();
                    // DOB is parsed from the column's text form. A null DOB gives an empty string,
                    // which makes DateTime.Parse throw and surfaces as the wrapped exception.
                    pDetail.DOB = DateTime.Parse(dt.Rows[0]["DOB"].ToString());
                    pDetail.Gender = dt.Rows[0]["Gender"].ToString();
                    pDetail.MartialStatus = dt.Rows[0]["MartialStatus"].ToString();
                    pDetail.SSNumber = dt.Rows[0]["SSNumber"].ToString();
                    pDetail.DrivingLicenseNumber = dt.Rows[0]["DrivingLicenseNumber"].ToString();
                    pDetail.Nationality = dt.Rows[0]["Nationality"].ToString();
                    pDetail.AlergicTo = dt.Rows[0]["AlergicTo"].ToString();
                    pDetail.BloodGroup = dt.Rows[0]["BloodGroup"].ToString();
                    pDetail.MotherName = dt.Rows[0]["MotherName"].ToString();
                    pDetail.AliasName = dt.Rows[0]["AliasName"].ToString();
                    pDetail.PrimaryLanguage = dt.Rows[0]["PrimaryLanguage"].ToString();
                }
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return pDetail;
        }

        public DataTable GetPersonOtherIDs()
        {
            DataTable dt = null;
            try
            {
                // Columns are renamed to Name and ID for callers, and every row is returned with
                // no PatientID filter.
                string strQuery = "Select HospitalName as Name, HospitalID As ID  From OtherIds";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        public DataTable GetPersonAddress()
        {
            DataTable dt = null;
            try
            {
                // The inner join keeps only addresses whose AddressType matches a Code in the
                // ADDRTYPE group, and adds that code's Description as the Type column. An address
                // with an unmatched type is left out.
                string strQuery = "SELECT Addresses.PatientID, Addresses.AddressType, MasterCodes.Description AS Type, Addresses.Street1, Addresses.Street2, Addresses.City,";
                strQuery += " Addresses.State, Addresses.Zip, Addresses.Country, Addresses.Fax, Addresses.Phone";
                strQuery += " FROM  Addresses INNER JOIN";
                strQuery += "       MasterCodes ";
                strQuery += " ON Addresses.AddressType = MasterCodes.Code";
                strQuery += " WHERE     (MasterCodes.CodeGroup = 'ADDRTYPE')";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        #endregion

        /// <summary>
        /// Only doubles single quotes, leaving semicolons and dashes as written. It takes any
        /// object and uses Convert.ToString, so null becomes an empty string rather than an error.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
