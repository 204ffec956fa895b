#region NameSpaces
using System;
using System.Collections.Generic;
#endregion

namespace CALTENIA.Common
{
    /// <summary>
    /// One visit with its prescription, doctor's dictation and additional-information rows.
    /// </summary>
    public class VisitData
    {
        public string PatientID;
        public int VisitNumber;
        public DateTime VisitDate;
        public string VisitType;
        public string ConsultantName;
        public string FacilityName;
        public string VisitDetail;
        public List<Prescription> Prescription = new List<Prescription>();
        public List<DoctorVoice> DrVoice = new List<DoctorVoice>();
        public List<AdditionalInfo> AdditionalInfo = new List<AdditionalInfo>();
    }

    public class Prescription
    {
        public string Note;
        public string PrescriptionDocument;
    }

    public class DoctorVoice
    {
        public string Note;
        public string DoctorVoiceComment;
    }

    public class AdditionalInfo
    {
        public string Note;
        public string AdditionalInformationDocument;
    }

    /// <summary>
    /// Visit report filters; the names start empty and a date stays null when its filter is off.
    /// </summary>
    public class VisitReportData
    {
        public string DrName = string.Empty;
        public string FacilityName = string.Empty;
        public string VisitType = string.Empty;
        public DateTime? StartDate;
        public DateTime? EndDate;
    }
}
