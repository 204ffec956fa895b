/*
 * Builds the SQL for two visit reports and returns each result as a DataTable. The detailed report
 * joins each visit to its prescription, doctor voice and additional information rows; the header
 * report gives the visit columns alone. Both take their filters from a VisitReportData: doctor and
 * facility substrings, an optional date range and, for the header report, an exact visit type.
 * Each filter that is set appends an AND condition, and these follow a WHERE 1=1 only when at
 * least one was added. Results are ordered newest visit first.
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
    public class ReportsDataLogic
    {
        #region  Class Variables
        DBConnection dbCon = new DBConnection();

        #endregion

        #region Public Methods
        public DataTable VisitReport(VisitReportData PVData)
        {
            DataTable dt = null;
            try
            {
                string strQry = string.Empty;
                string strWhr = string.Empty;

                strQry = "SELECT ";
                strQry += "  V.VisitNumber, V.VisitDate, MC.Description AS VisitType, V.ConsultantName, V.FacilityName, ";
                strQry += "  V.VisitDetail, VP.PrescriptionDocument, VP.Note AS PreNote, VD.DoctorVoiceComment, ";
                strQry += "  VD.Note AS DrNote, VA.AdditionalInformationDocument, VA.Note AS AddNote";
                strQry += " FROM";
                // The nested RIGHT OUTER JOINs keep every visit that passed the inner join with
                // MasterCodes, filling the child columns with nulls where no child row exists. A
                // visit with several rows in a child table appears once per combination.
                strQry += " VisitPrescription VP RIGHT OUTER JOIN";
                strQry += "   VisitDoctorVoice VD RIGHT OUTER JOIN";
                strQry += "     VisitAdditionalInfo VA RIGHT OUTER JOIN";
                strQry += "       MasterCodes MC INNER JOIN";
                strQry += "         VisitDetail V ";
                // This inner join drops visits whose VisitType has no code in the VISITTYP group.
                strQry += "       ON V.VisitType = MC.Code And MC.CodeGroup = 'VISITTYP'";
                strQry += "     ON V.VisitNumber = VA.VisitID ";
                strQry += "   ON V.VisitNumber = VD.VisitID ";
                strQry += " ON V.VisitNumber = VP.VisitNumber";
                
                // Trim throws on a null DrName or FacilityName, and the exception surfaces
                // wrapped. The match is on a substring only.
                if (!PVData.DrName.Trim().Equals(String.Empty))
                {
                    strWhr = strWhr + " AND V.ConsultantName like '%" + PVData.DrName.Trim().Replace("'", "''") + "%'";
                }

                if (!PVData.FacilityName.Trim().Equals(String.Empty))
                {
                    // Quotes are doubled, so a facility of "Kids' Clinic" becomes like '%Kids''
                    // Clinic%'. A % or _ in the text still acts as a LIKE wildcard.
                    strWhr = strWhr + " AND V.FacilityName like '%" + PVData.FacilityName.Trim().Replace("'", "''") + "%'";
                }

                // A date is null when its filter is off, and then no condition is added.
                if (PVData.StartDate != null)
                {
                    // The date is inserted in ISO 8601 form ("s"), which reads the same in every
                    // culture.
                    strWhr = strWhr + " AND V.VisitDate >='" + PVData.StartDate.Value.ToString("s") + "'";
                }
                // Both bounds are inclusive and compare full date and time, so an EndDate at
                // midnight admits only visits up to that instant.
                if (PVData.EndDate != null)
                {
                    strWhr = strWhr + " AND V.VisitDate <='" + PVData.EndDate.Value.ToString("s") + "'";
                }

                if (!strWhr.Trim().Equals(String.Empty))
                {
                    // 1=1 gives each added condition, which starts with AND, something to attach
                    // to.
                    strQry = strQry + " Where 1=1 " + strWhr;
                }

                strQry += " Order By V.VisitDate DESC";

                dt = dbCon.ExecuteQueryAndGetDataTable(strQry);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        public DataTable VisitReportHeader(VisitReportData PVData)
        {
            DataTable dt = null;
            try
            {
                string strQry = string.Empty;
                string strWhr = string.Empty;

                strQry = "SELECT ";
                strQry += "  V.VisitNumber, V.VisitDate, MC.Description AS VisitType, V.ConsultantName, V.FacilityName, ";
                strQry += "  V.VisitDetail ";
                strQry += " FROM";
                // No child tables are joined here, so visits are not repeated by prescription or
                // note rows.
                strQry += "       MasterCodes MC INNER JOIN";
                strQry += "         VisitDetail V ";
                strQry += "       ON V.VisitType = MC.Code And MC.CodeGroup = 'VISITTYP'";

                if (!PVData.DrName.Trim().Equals(String.Empty))
                {
                    strWhr = strWhr + " AND V.ConsultantName like '%" + PVData.DrName.Trim().Replace("'", "''") + "%'";
                }

                if (!PVData.FacilityName.Trim().Equals(String.Empty))
                {
                    strWhr = strWhr + " AND V.FacilityName like '%" + PVData.FacilityName.Trim().Replace("'", "''") + "%'";
                }

                // A date left at the default DateTime adds no filter, as a null one does.
                if (PVData.StartDate != null && PVData.StartDate != default(DateTime))
                {
                    strWhr = strWhr + " AND V.VisitDate >='" + PVData.StartDate.Value.ToString("s") + "'";
                }
                if (PVData.EndDate != null && PVData.EndDate != default(DateTime))
                {
                    strWhr = strWhr + " AND V.VisitDate <='" + PVData.EndDate.Value.ToString("s") + "'";
                }

                // The empty check trims VisitType, but the compared value is the untrimmed text
                // with quotes doubled, and the match is exact rather than LIKE. A null VisitType
                // throws.
                if (!PVData.VisitType.Trim().Equals(String.Empty))
                {
                    strWhr = strWhr + " AND V.VisitType ='" + PVData.VisitType.Replace("'", "''") + "'";
                }

                if (!strWhr.Trim().Equals(String.Empty))
                {
                    strQry = strQry + " Where 1=1 " + strWhr;
                }

                strQry += " Order By V.VisitDate DESC";

                dt = dbCon.ExecuteQueryAndGetDataTable(strQry);
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString(), Ex);
            }
            return dt;
        }

        #endregion
    }
}
