/*
 * Reads and writes patient visits in VisitDetail and their child rows in VisitPrescription,
 * VisitDoctorVoice and VisitAdditionalInfo, building each SQL statement as text. VisitList returns
 * all visits with their type description, and the four Get methods each run one query filtered by
 * PV.VisitNumber. AddVisit, UpdateVisitDetail and DeleteVisit run several statements between
 * BeginTransaction and CommitTransaction on dbCon, rolling back and rethrowing on failure. New
 * visit and child row numbers come from CommonDataLogic.KeyNumber, one call per row. Free text
 * passes through replaceInjectionString, while codes and documents pass through EscapeLiteral, so
 * only free text has ';' and '--' altered.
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
    /// <summary>
    /// Reads and writes visits and their prescription, voice and additional-info rows.
    /// </summary>
    public class VisitDataLogic
    {
        #region  Class Variables
        /// <summary>
        /// Every method of an instance runs its statements through this one object, and the write
        /// methods begin, commit and roll back their transaction on it.
        /// </summary>
        DBConnection dbCon = new DBConnection();
        /// <summary>
        /// CommonDataLogic creates its own DBConnection, so KeyNumber reads and updates the
        /// Sequence table through that object rather than through dbCon.
        /// </summary>
        CommonDataLogic commonLogic = new CommonDataLogic();
        #endregion

        #region Public Methods

        /// <summary>
        /// Visits with an unknown visit type code are left out by the inner join.
        /// </summary>
        public DataTable VisitList()
        {
            DataTable dt = null;
            try
            {
                // The WHERE on CodeGroup keeps only VISITTYP codes, so a code value that also
                // exists in another group does not add a second row for the visit; rows come
                // newest first.
                string strQuery = "SELECT VisitDetail.PatientID, VisitDetail.VisitNumber, VisitDetail.VisitDate, MasterCodes.Description As VisitType, VisitDetail.ConsultantName, VisitDetail.FacilityName";
                strQuery += " FROM VisitDetail INNER JOIN";
                strQuery += "      MasterCodes ON VisitDetail.VisitType = MasterCodes.Code";
                strQuery += " WHERE (MasterCodes.CodeGroup = 'VISITTYP')";
                strQuery += " ORDER BY VisitDetail.VisitDate DESC";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                // The new exception's message is the full text of the caught exception's
                // InnerException when there is one, otherwise of the caught exception itself,
                // which is kept as InnerException; each public method in this class rethrows this
                // way.
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        /// <summary>
        /// Returns the raw VisitType code, unlike VisitList, which returns its description.
        /// </summary>
        public DataTable GetVisitHeader(VisitData PV)
        {
            DataTable dt = null;
            try
            {
                string strQuery = "SELECT PatientID, VisitNumber, VisitDate, VisitType, ConsultantName, FacilityName, VisitDetail";
                // Only PV.VisitNumber is read from PV, so a caller needs to set nothing else on it
                // before calling this or the other Get methods.
                strQuery = strQuery + " FROM VisitDetail Where VisitNumber ='" + PV.VisitNumber + "'";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        public DataTable GetVisitPrescription(VisitData PV)
        {
            DataTable dt = null;
            try
            {
                string strQuery = "SELECT DocumentID, Note, PrescriptionDocument";
                // The Note column holds the text as altered by replaceInjectionString when written
                // here, while the document column keeps ';' and '--' as given.
                strQuery = strQuery + " FROM VisitPrescription Where VisitNumber ='" + PV.VisitNumber + "'";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        /// <summary>
        /// The voice and additional-info tables key the visit by VisitID, while prescriptions use
        /// VisitNumber.
        /// </summary>
        public DataTable GetVisitDrVoice(VisitData PV)
        {
            DataTable dt = null;
            try
            {
                string strQuery = "SELECT VoiceID, Note, DoctorVoiceComment";
                // VisitID holds the same visit number that AddVisit and UpdateVisitDetail write as
                // the first value of each voice row.
                strQuery = strQuery + " FROM VisitDoctorVoice Where VisitID ='" + PV.VisitNumber + "'";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        public DataTable GetVisitAdditionalInfo(VisitData PV)
        {
            DataTable dt = null;
            try
            {
                string strQuery = "SELECT AdditionalInfoID, Note, AdditionalInformationDocument";
                strQuery = strQuery + " FROM VisitAdditionalInfo Where VisitID ='" + PV.VisitNumber + "'";
                dt = dbCon.ExecuteQueryAndGetDataTable(strQuery);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        /// <summary>
        /// Assigns a new visit number to PV before inserting, so the caller sees it after the call.
        /// </summary>
        public void AddVisit(VisitData PV)
        {
            string strQuery = string.Empty;
            int rValue = -1;
            try
            {
                // The header and its rows are saved in one transaction, so a failure saves none.
                dbCon.BeginTransaction();
                //Insert In VisitDetail
                PV.VisitNumber = commonLogic.KeyNumber("VISIT");
                // PV.VisitNumber has just been replaced by the next VISIT number, e.g. LastNumber
                // 41 in Sequence gives visit 42, and that value goes into the header and every
                // child row below.
                strQuery = "Insert into VisitDetail Values(";
                strQuery = strQuery + "'" + EscapeLiteral(PV.PatientID) + "', ";
                // The insert lists values without column names, so their order must match
                // VisitDetail's columns: patient, number, date, type, consultant, facility,
                // detail, then two timestamps.
                strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                // The date goes in as ISO 8601 text ("s"), which reads the same in every culture.
                strQuery = strQuery + "'" + PV.VisitDate.ToString("s") + "', ";
                strQuery = strQuery + "'" + EscapeLiteral(PV.VisitType) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PV.ConsultantName) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PV.FacilityName) + "', ";
                strQuery = strQuery + "'" + commonLogic.replaceInjectionString(PV.VisitDetail) + "',";
                strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                strQuery += ")";
                // The header is inserted before any child row, so the children are written after
                // their visit number exists in VisitDetail.
                rValue = dbCon.ExecuteNonQuery(strQuery);

                //Insert In Visit Prescription
                foreach (Prescription p in PV.Prescription)
                {
                    strQuery = "Insert into VisitPrescription Values(";
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    // Each child row draws its own number, so two prescriptions with VISITPRES at
                    // 10 get 11 and 12.
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITPRES") + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(p.Note) + "', ";
                    // Document values go through EscapeLiteral, so their text keeps ';' and '--'
                    // unchanged.
                    strQuery = strQuery + "'" + EscapeLiteral(p.PrescriptionDocument) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }

                //Insert In VisitDrVoice
                foreach (DoctorVoice d in PV.DrVoice)
                {
                    strQuery = "Insert into VisitDoctorVoice Values(";
                    // This first value is stored in the VisitID column that GetVisitDrVoice,
                    // UpdateVisitDetail and DeleteVisit filter on.
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITDRVOICE") + "', ";
                    // The voice table takes the document before the note, the prescription table
                    // the note before the document; the order follows each table's columns.
                    strQuery = strQuery + "'" + EscapeLiteral(d.DoctorVoiceComment) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(d.Note) + "', ";
                    // DateTime.Now is read twice per row, and with the seconds-precision "s" text
                    // the two values differ by one second if the clock passes a second boundary
                    // between the calls.
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }

                //Insert In VisitAdditionalInfo
                foreach (AdditionalInfo ai in PV.AdditionalInfo)
                {
                    strQuery = "Insert into VisitAdditionalInfo Values(";
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITADDITION") + "', ";
                    strQuery = strQuery + "'" + EscapeLiteral(ai.AdditionalInformationDocument) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(ai.Note) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }
                // Empty child lists skip their loops, so a visit with no children still commits
                // with only its header.
                dbCon.CommitTransaction();
            }
            catch (Exception Ex)
            {
                // PV.VisitNumber keeps the number assigned above even when the insert is rolled
                // back, so the caller's object then holds a number with no stored visit.
                dbCon.RollbackTransaction();
                // A null child list makes its foreach throw, and that ends up here like any
                // database error.
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
        }

        /// <summary>
        /// Overwrites the visit header and replaces all child rows with those in PV, in one
        /// transaction, so a failure leaves the visit as it was.
        /// </summary>
        public void UpdateVisitDetail(VisitData PV)
        {
            string strQuery = string.Empty;
            int rValue = -1;
            try
            {
                dbCon.BeginTransaction();
                //Update VisitDetail
                strQuery = "Update VisitDetail Set ";
                // PatientID and the creation timestamp are not in the SET list, so they keep their
                // stored values; only UpdatedOn gets the current time.
                strQuery = strQuery + "VisitDate = '" + PV.VisitDate.ToString("s") + "', ";
                strQuery = strQuery + "VisitType = '" + EscapeLiteral(PV.VisitType) + "', ";
                strQuery = strQuery + "ConsultantName = '" + commonLogic.replaceInjectionString(PV.ConsultantName) + "', ";
                strQuery = strQuery + "FacilityName = '" + commonLogic.replaceInjectionString(PV.FacilityName) + "', ";
                strQuery = strQuery + "VisitDetail = '" + commonLogic.replaceInjectionString(PV.VisitDetail) + "', ";
                strQuery = strQuery + "UpdatedOn= '" + DateTime.Now.ToString("s") + "' ";
                // A visit number with no header row updates nothing, yet the child deletes and
                // inserts below still run for that number.
                strQuery = strQuery + "Where VisitNumber = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);

                //Update Prescription
                strQuery = "Delete from VisitPrescription ";
                strQuery = strQuery + "Where VisitNumber = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);
                foreach (Prescription p in PV.Prescription)
                {
                    strQuery = "Insert into VisitPrescription Values(";
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    // Because children are deleted and reinserted, they never keep their old IDs:
                    // a prescription that was 11 comes back with the next VISITPRES number, e.g.
                    // 13.
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITPRES") + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(p.Note) + "', ";
                    strQuery = strQuery + "'" + EscapeLiteral(p.PrescriptionDocument) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }

                //Update DrVoice
                strQuery = "Delete from VisitDoctorVoice ";
                // Voice and additional-info rows are matched on VisitID, prescriptions on
                // VisitNumber; both columns hold the same visit number.
                strQuery = strQuery + "Where VisitID = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);
                foreach (DoctorVoice d in PV.DrVoice)
                {
                    strQuery = "Insert into VisitDoctorVoice Values(";
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITDRVOICE") + "', ";
                    strQuery = strQuery + "'" + EscapeLiteral(d.DoctorVoiceComment) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(d.Note) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }

                //Update AdditionalInfo
                strQuery = "Delete from VisitAdditionalInfo  ";
                strQuery = strQuery + "Where VisitID = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);
                foreach (AdditionalInfo ai in PV.AdditionalInfo)
                {
                    strQuery = "Insert into VisitAdditionalInfo Values(";
                    strQuery = strQuery + "'" + PV.VisitNumber + "', ";
                    strQuery = strQuery + "'" + commonLogic.KeyNumber("VISITADDITION") + "', ";
                    strQuery = strQuery + "'" + EscapeLiteral(ai.AdditionalInformationDocument) + "', ";
                    strQuery = strQuery + "'" + commonLogic.replaceInjectionString(ai.Note) + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "', ";
                    strQuery = strQuery + "'" + DateTime.Now.ToString("s") + "'";
                    strQuery += ")";
                    rValue = dbCon.ExecuteNonQuery(strQuery);
                }
                // The header update and all three replaced child sets are committed together here.
                dbCon.CommitTransaction();
            }
            catch (Exception Ex)
            {
                dbCon.RollbackTransaction();
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
        }

        /// <summary>
        /// Removes the visit header first and then its children, in one transaction, so a failure
        /// part way removes nothing.
        /// </summary>
        public void DeleteVisit(VisitData PV)
        {
            string strQuery = string.Empty;
            int rValue = -1;

            try
            {
                dbCon.BeginTransaction();
                //Delete From VisitDetail
                strQuery = "Delete from VisitDetail ";
                // A visit number with no rows makes each delete affect zero rows without error,
                // and the transaction still commits.
                strQuery = strQuery + "Where VisitNumber = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);

                //Delete VisitPrescription
                strQuery = "Delete from VisitPrescription ";
                strQuery = strQuery + "Where VisitNumber = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);

                //Delete VisitDoctorVoice
                strQuery = "Delete from VisitDoctorVoice ";
                strQuery = strQuery + "Where VisitID = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);

                //Delete VisitAdditionalInfo
                strQuery = "Delete from VisitAdditionalInfo  ";
                strQuery = strQuery + "Where VisitID = '" + PV.VisitNumber.ToString() + "' ";
                rValue = dbCon.ExecuteNonQuery(strQuery);
                dbCon.CommitTransaction();
            }
            catch (Exception Ex)
            {
                dbCon.RollbackTransaction();
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
        }
        #endregion

        /// <summary>
        /// Used for patient ID, visit type and documents; Convert.ToString turns null into an empty
        /// string and any other object into its text, then single quotes are doubled, e.g. O'Brien
        /// becomes O''Brien.
        /// </summary>
        private static string EscapeLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
