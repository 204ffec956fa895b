using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using CALTENIA.Common;
using CALTENIA.DataAccess;
using Xunit;

// The tests share one database, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALTENIA.Tests
{
    /// <summary>
    /// Empties the record and visit tables (the code lists stay) before each test, and reaches the
    /// forms' controls and handlers as the designer wired them.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected DatabaseTest()
        {
            DBConnection db = new DBConnection();
            foreach (string table in new[] { "Sequence", "PersonalDetail", "Addresses", "OtherIDs", "VisitDetail",
                "VisitPrescription", "VisitDoctorVoice", "VisitAdditionalInfo" })
                db.ExecuteNonQuery("Delete from " + table);
        }

        protected static VisitData NewVisit(string doctor, string clinic, string type, DateTime date)
        {
            VisitData visit = new VisitData();
            visit.PatientID = "P1";
            visit.VisitDate = date;
            visit.VisitType = type;
            visit.ConsultantName = doctor;
            visit.FacilityName = clinic;
            visit.VisitDetail = "Seen by " + doctor;
            return visit;
        }

        /// <summary>
        /// Adds one prescription, one dictation and one additional document to the visit.
        /// </summary>
        protected static VisitData WithRows(VisitData visit)
        {
            visit.Prescription.Add(new Prescription { Note = "daily", PrescriptionDocument = "/docs/rx 1.png" });
            visit.DrVoice.Add(new DoctorVoice { Note = "call back", DoctorVoiceComment = "/docs/voice.wav" });
            visit.AdditionalInfo.Add(new AdditionalInfo { Note = "x-ray", AdditionalInformationDocument = "/docs/xray.jpg" });
            return visit;
        }

        /// <summary>
        /// Runs body with the named culture as the current one, as on a machine set to it.
        /// </summary>
        protected static void InCulture(string name, Action body)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                body();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        protected static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }
    }
}
