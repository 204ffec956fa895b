/*
 * Drives each user-facing job end to end: saving and reloading a personal record; listing, adding,
 * editing, viewing and deleting visits; and producing the history report. The tests go through the
 * logic classes and the real forms. Every test starts from the tables emptied by the DatabaseTest
 * constructor, so visit numbers begin at 1. Private controls and click handlers are reached by
 * reflection through Field and Click. Forms are shown so their load code runs, and windows opened
 * indirectly are found through Application.OpenForms and closed so they don't linger into later
 * tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CALTENIA.Common;
using CALTENIA.DataLogic;
using Xunit;

namespace CALTENIA.Tests
{
    /// <summary>
    /// One test for each job the program offers, through the forms and logic as the program joins them.
    /// </summary>
    public class JobTests : DatabaseTest
    {
        /// <summary>
        /// Reduces a table that must hold exactly one row to that row's saved values; Single throws
        /// if the query returned none or several, which fails the calling test. For a prescription
        /// row this leaves note then document, e.g. { "daily", "/docs/rx 1.png" }.
        /// </summary>
        static object[] SingleRow(DataTable table)
        {
            // Column 0 is the row's own number; the rest is what was saved.
            return table.Rows.Cast<DataRow>().Single().ItemArray.Skip(1).ToArray();
        }

        /// <summary>
        /// Building the home window runs its designer code, so the title, picture and menu tree are
        /// checked without showing it. The Reports submenu is the third entry under Menu and holds
        /// History.
        /// </summary>
        [Fact]
        public void Start_HomeWindowShowsItsPictureAndMenus()
        {
            using (CALTENIA home = new CALTENIA())
            {
                Assert.Equal("CALTENIA", home.Text);
                Assert.NotNull(Field<PictureBox>(home, "picMain").Image);
                MenuItem menu = home.Menu.MenuItems[0];
                Assert.Equal(new[] { "Menu", "Exit" }, home.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal(new[] { "Personal Detail", "Visit Detail", "Reports" }, menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal("History", menu.MenuItems[2].MenuItems[0].Text);
            }
        }

        [Fact]
        public void PersonalDetail_SavedRecordShowsWhenTheFormOpensAgain()
        {
            // Every single-valued field is filled, so any column that fails to round-trip shows up
            // in the form assertions below.
            PersonalData person = new PersonalData { PatientID = "P1", Name = "Ann Lee", DOB = new DateTime(1980, 5, 17),
                Gender = "F", MartialStatus = "S", SSNumber = "123-45", DrivingLicenseNumber = "D9", Nationality = "CA",
                AlergicTo = "Dust", BloodGroup = "O+", MotherName = "May", AliasName = "Annie", PrimaryLanguage = "English" };
            person.Addresses.Add(new Address { AddressType = "H", Street1 = "1 Main St", Street2 = "", City = "Ottawa",
                State = "ON", Zip = "K1A", Country = "Canada", Fax = "", Phone = "555" });
            person.OtherIDs.Add(new IDs { Hospital = "General", HospitalID = "G-17" });
            PersonalDetailLogic logic = new PersonalDetailLogic();
            // Saved under a day-first culture. A date whose day is above 12, like 17 May, only
            // comes back unchanged if it is written and read in the same order.
            InCulture("en-GB", () =>
            {
                logic.UpdateDetail(person);
                // A second save replaces the first rather than adding to it.
                logic.UpdateDetail(person);
            });
            // A save that fails part way, here on an address without its street, keeps the record saved before.
            person.Addresses.Add(new Address { AddressType = "O" });
            // The third save must fail: the caller sees a plain Exception whose InnerException is
            // the NullReferenceException caused by the missing Street1. The form checks below then
            // expect the twice-saved record with its one address.
            Assert.IsType<NullReferenceException>(Assert.Throws<Exception>(() => logic.UpdateDetail(person)).InnerException);

            // Showing the form runs its load, which fills the controls from the stored record.
            using (PersonalDetail form = new PersonalDetail())
            {
                form.Show();
                Assert.Equal("P1", Field<TextBox>(form, "txtPatientID").Text);
                Assert.Equal("Ann Lee", Field<TextBox>(form, "txtName").Text);
                Assert.Equal(new DateTime(1980, 5, 17), Field<DateTimePicker>(form, "dtpDOB").Value);
                // Combo boxes are compared by SelectedValue, the stored code, not the text shown.
                Assert.Equal("F", Field<ComboBox>(form, "cboGender").SelectedValue);
                Assert.Equal("S", Field<ComboBox>(form, "cboMartialStatus").SelectedValue);
                Assert.Equal("CA", Field<ComboBox>(form, "cboNationality").SelectedValue);
                Assert.Equal("English", Field<TextBox>(form, "txtPrimaryLanguage").Text);
                DataTable addresses = (DataTable)Field<DataGrid>(form, "dgAddress").DataSource;
                // An address row carries the patient ID, then the type code and its description
                // from the code list ("H" and "Home"), then the address fields in Address's order.
                Assert.Equal(new object[] { "P1", "H", "Home", "1 Main St", "", "Ottawa", "ON", "K1A", "Canada", "", "555" },
                    addresses.Rows.Cast<DataRow>().Single().ItemArray);
                DataTable ids = (DataTable)Field<DataGrid>(form, "dgOtherIDs").DataSource;
                Assert.Equal(new object[] { "General", "G-17" }, ids.Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        [Fact]
        public void VisitList_ListsEveryVisitNewestFirstAndReloadsOnReturn()
        {
            VisitDataLogic logic = new VisitDataLogic();
            // Added in date order, so the assertion below expects Dr Shaw's March visit before Dr
            // Grey's January one.
            logic.AddVisit(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10)));
            logic.AddVisit(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5)));
            using (CALTENIA home = new CALTENIA())
            {
                // The menu handler opens VisitList without handing back a reference, so the test
                // finds it among the open forms. Single also fails if a list from another test was
                // left open.
                Click(home, "menuVisitDetail_Click");
                Form list = Application.OpenForms.Cast<Form>().Single(f => f is VisitList);
                DataGrid grid = Field<DataGrid>(list, "dgVisitList");
                DataTable visits = (DataTable)grid.DataSource;
                Assert.Equal(new[] { "Dr Shaw", "Dr Grey" }, visits.Rows.Cast<DataRow>().Select(r => r["ConsultantName"]));
                // The grid shows the type's description, not the stored code E.
                Assert.Equal("Emergency", visits.Rows[0]["VisitType"]);

                // Coming back to the list, as from a Visit Detail window, shows the new visit.
                logic.AddVisit(NewVisit("Dr Wu", "General", "F", new DateTime(2026, 6, 1)));
                // Calls the protected OnActivated directly, as activating the window would. The
                // grid's DataSource is read again because the reload may bind a new table.
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                Assert.Equal("Dr Wu", ((DataTable)grid.DataSource).Rows[0]["ConsultantName"]);
                // Closed so it doesn't remain among the open forms for later tests.
                list.Close();
            }
        }

        [Fact]
        public void NewVisit_IsSavedUnderTheNextNumberWithItsRows()
        {
            VisitDataLogic logic = new VisitDataLogic();
            logic.AddVisit(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10)));
            VisitData visit = WithRows(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5, 14, 30, 0)));
            // AddVisit writes the number it gives back into the visit object, which the lookups
            // below use. With the tables emptied, the second visit gets 2.
            logic.AddVisit(visit);

            Assert.Equal(2, visit.VisitNumber);
            // The header columns after the row number are: visit number, date with its time of day
            // kept (14:30), type code, consultant, facility and detail.
            Assert.Equal(new object[] { 2, new DateTime(2026, 3, 5, 14, 30, 0), "E", "Dr Shaw", "City Clinic", "Seen by Dr Shaw" },
                SingleRow(logic.GetVisitHeader(visit)));
            Assert.Equal(new object[] { "daily", "/docs/rx 1.png" }, SingleRow(logic.GetVisitPrescription(visit)));
            Assert.Equal(new object[] { "call back", "/docs/voice.wav" }, SingleRow(logic.GetVisitDrVoice(visit)));
            Assert.Equal(new object[] { "x-ray", "/docs/xray.jpg" }, SingleRow(logic.GetVisitAdditionalInfo(visit)));
        }

        [Fact]
        public void EditVisit_SavesTheHeaderAndReplacesTheRows()
        {
            VisitDataLogic logic = new VisitDataLogic();
            // Saved with one row of each kind, then changed in memory: new header values, one
            // replaced prescription and no dictations.
            VisitData visit = WithRows(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10)));
            logic.AddVisit(visit);

            visit.ConsultantName = "Dr Shaw";
            visit.VisitType = "F";
            visit.VisitDate = new DateTime(2026, 2, 1, 9, 0, 0);
            visit.Prescription.Clear();
            visit.Prescription.Add(new Prescription { Note = "new", PrescriptionDocument = "/docs/new.png" });
            visit.DrVoice.Clear();
            logic.UpdateVisitDetail(visit);

            DataRow header = logic.GetVisitHeader(visit).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { new DateTime(2026, 2, 1, 9, 0, 0), "F", "Dr Shaw" },
                new[] { header["VisitDate"], header["VisitType"], header["ConsultantName"] });
            Assert.Equal(new object[] { "new", "/docs/new.png" }, SingleRow(logic.GetVisitPrescription(visit)));
            // An empty DrVoice list must leave no stored dictation rows, so rows absent from the
            // visit are removed on update.
            Assert.Equal(0, logic.GetVisitDrVoice(visit).Rows.Count);
        }

        [Fact]
        public void ViewVisit_LoadsTheVisitAndOkClosesWithoutSaving()
        {
            VisitDataLogic logic = new VisitDataLogic();
            VisitData visit = WithRows(NewVisit("Dr Shaw", "City Clinic", "S", new DateTime(2026, 3, 5, 14, 30, 0)));
            logic.AddVisit(visit);

            // Opens the form in view mode for the first visit number; this is the only visit, so
            // its number is 1.
            VisitDetail form = new VisitDetail(Constants.ACTION_VIEW, visit.VisitNumber);
            form.Show();
            Assert.Equal("1", Field<TextBox>(form, "txtVisitNumber").Text);
            Assert.Equal(new DateTime(2026, 3, 5, 14, 30, 0), Field<DateTimePicker>(form, "dtpVisitDate").Value);
            Assert.Equal("S", Field<ComboBox>(form, "cboVisitType").SelectedValue);
            Assert.Equal("Seen by Dr Shaw", Field<TextBox>(form, "txtVisitDetail").Text);
            // In each visit grid, column 1 holds the note and column 2 the file path.
            Assert.Equal("/docs/rx 1.png", ((DataTable)Field<DataGrid>(form, "dgPrescription").DataSource).Rows[0][2]);
            Assert.Equal("/docs/voice.wav", ((DataTable)Field<DataGrid>(form, "dgDrVoice").DataSource).Rows[0][2]);
            Assert.Equal("/docs/xray.jpg", ((DataTable)Field<DataGrid>(form, "dgAdditionalInfo").DataSource).Rows[0][2]);

            // A change is typed in view mode, then OK is pressed. The form must dispose itself,
            // and the stored consultant must stay Dr Shaw.
            Field<TextBox>(form, "txtDrName").Text = "Dr Changed";
            Click(form, "menuItemOK_Click");
            Assert.True(form.IsDisposed);
            Assert.Equal("Dr Shaw", logic.GetVisitHeader(visit).Rows[0]["ConsultantName"]);
        }

        [Fact]
        public void DeleteVisit_RemovesTheVisitAndItsRowsOnly()
        {
            VisitDataLogic logic = new VisitDataLogic();
            VisitData kept = NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10));
            // The kept visit has its own prescription, so the delete can be seen to remove rows of
            // one visit only, not every row of the table.
            kept.Prescription.Add(new Prescription { Note = "", PrescriptionDocument = "/docs/kept.png" });
            logic.AddVisit(kept);
            VisitData visit = WithRows(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5)));
            logic.AddVisit(visit);

            logic.DeleteVisit(visit);

            Assert.Equal(0, logic.GetVisitHeader(visit).Rows.Count);
            Assert.Equal(0, logic.GetVisitPrescription(visit).Rows.Count);
            Assert.Equal(0, logic.GetVisitDrVoice(visit).Rows.Count);
            Assert.Equal(0, logic.GetVisitAdditionalInfo(visit).Rows.Count);
            // VisitList then holds only the kept visit, with its prescription intact.
            Assert.Equal("Dr Grey", logic.VisitList().Rows.Cast<DataRow>().Single()["ConsultantName"]);
            Assert.Equal(1, logic.GetVisitPrescription(kept).Rows.Count);
        }

        [Fact]
        public void HistoryReport_WritesTheDoctorsVisitsWithFileLinksAndOpensTheViewer()
        {
            VisitDataLogic logic = new VisitDataLogic();
            logic.AddVisit(WithRows(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10))));
            logic.AddVisit(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5)));
            // The report is written next to the program's assembly under a fixed name. Deleting it
            // first makes the read below fail unless this run wrote it.
            string reportFile = Path.Combine(Path.GetDirectoryName(typeof(VisitReports).Assembly.Location), "VisitReport.html");
            File.Delete(reportFile);

            using (VisitReports form = new VisitReports())
            {
                form.Show();
                // Both date filters are switched off, and the doctor filter is lowercase partial
                // text that must still match Dr Grey.
                Field<CheckBox>(form, "chkFromDate").Checked = false;
                Field<CheckBox>(form, "chkToDate").Checked = false;
                Field<TextBox>(form, "txtDrName").Text = "grey";
                // Show builds the report file and opens the viewer as a separate window, which
                // stays open after this form is disposed.
                Click(form, "menuItemShow_Click");
            }

            string report = File.ReadAllText(reportFile);
            Assert.Contains("Seen by Dr Grey", report);
            // Each attached file becomes a file: link whose path has its space encoded as %20. The
            // visible text is numbered from 1 within its list and keeps the raw path, followed by
            // the note.
            Assert.Contains("<a href=\"file:///docs/rx%201.png\">1./docs/rx 1.png</a> (Note:daily)", report);
            Assert.Contains("<a href=\"file:///docs/voice.wav\">1./docs/voice.wav</a> (Note:call back)", report);
            Assert.Contains("<a href=\"file:///docs/xray.jpg\">1./docs/xray.jpg</a> (Note:x-ray)", report);
            Assert.DoesNotContain("Dr Shaw", report);
            Form viewer = Application.OpenForms.Cast<Form>().Single(f => f is ReportViewer);
            // The viewer's private path may hold backslashes, so they are turned to slashes before
            // comparing.
            Assert.Equal(reportFile, Field<string>(viewer, "reportFile").Replace('\\', '/'));
            viewer.Close();
        }

        [Fact]
        public void VisitReport_ReturnsARowPerCombinationOfAVisitsRows()
        {
            VisitDataLogic logic = new VisitDataLogic();
            VisitData visit = WithRows(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10)));
            // This visit ends up with two prescriptions, three dictations and one document, so the
            // report pairs them into 2 × 3 × 1 = 6 rows. Dr Shaw's visit has none and still gives
            // one row, making 7.
            visit.Prescription.Add(new Prescription { Note = "b", PrescriptionDocument = "/docs/rx2.png" });
            for (int i = 2; i <= 3; i++)
                visit.DrVoice.Add(new DoctorVoice { Note = "v", DoctorVoiceComment = "/docs/voice" + i + ".wav" });
            logic.AddVisit(visit);
            logic.AddVisit(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5)));
            ReportsDataLogic reports = new ReportsDataLogic();

            DataTable rows = reports.VisitReport(new VisitReportData());
            Assert.Equal(7, rows.Rows.Count);
            // Newest visit first, so row 0 is Dr Shaw's, with DBNull in each file column because
            // there are no rows to join.
            DataRow alone = rows.Rows[0];
            Assert.Equal(new object[] { "Dr Shaw", "Emergency", DBNull.Value, DBNull.Value, DBNull.Value },
                new[] { alone["ConsultantName"], alone["VisitType"], alone["PrescriptionDocument"], alone["DoctorVoiceComment"], alone["AdditionalInformationDocument"] });
            VisitReportData grey = new VisitReportData();
            grey.DrName = "grey";
            DataTable greyRows = reports.VisitReport(grey);
            Assert.Equal(6, greyRows.Rows.Count);
            // Six distinct prescription and dictation pairs show each combination appears exactly
            // once, and the single document repeats on all of them.
            Assert.Equal(6, greyRows.Rows.Cast<DataRow>().Select(r => r["PrescriptionDocument"] + " " + r["DoctorVoiceComment"]).Distinct().Count());
            Assert.All(greyRows.Rows.Cast<DataRow>(), r => Assert.Equal("/docs/xray.jpg", r["AdditionalInformationDocument"]));
        }
    }
}
