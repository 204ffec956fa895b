/*
 * Checks the smaller rules the jobs depend on: code lists and their descriptions, per-key sequence
 * numbers, quote and separator handling in text, each visit report filter on its own, dates under
 * a day-first culture, and how failures reach callers. It also covers the add, edit and delete
 * paths of the grids on the personal and visit forms. Like the job tests, each test starts from
 * emptied record and visit tables while the code lists stay, so the counts and numbers below are
 * exact.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CALTENIA.Common;
using CALTENIA.DataAccess;
using CALTENIA.DataLogic;
using Xunit;

namespace CALTENIA.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests : DatabaseTest
    {
        /// <summary>
        /// A code list starts with a row whose code is a single space, the blank choice for a combo
        /// box, then the codes, here F and M. An unknown code such as X describes as an empty
        /// string rather than null or an error.
        /// </summary>
        [Fact]
        public void CodeLists_StartWithABlankRowAndDescribeCodes()
        {
            CommonDataLogic common = new CommonDataLogic();
            DataTable genders = common.GetMasterTable("GENDER");
            Assert.Equal(new[] { " ", "F", "M" }, genders.Rows.Cast<DataRow>().Select(r => r["Code"]));
            Assert.Equal("Female", common.GetDescriptionForCode("GENDER", "F"));
            Assert.Equal("", common.GetDescriptionForCode("GENDER", "X"));
        }

        /// <summary>
        /// Each key has its own counter starting at 1: TESTKEY goes 1, 2, then 3 after OTHERKEY
        /// took its own 1 in between. The counters live in the Sequence table, which the base
        /// constructor empties, so every run starts again at 1.
        /// </summary>
        [Fact]
        public void KeyNumber_StartsANewSequenceAndContinuesIt()
        {
            CommonDataLogic common = new CommonDataLogic();
            Assert.Equal(1, common.KeyNumber("TESTKEY"));
            Assert.Equal(2, common.KeyNumber("TESTKEY"));
            Assert.Equal(1, common.KeyNumber("OTHERKEY"));
            Assert.Equal(3, common.KeyNumber("TESTKEY"));
        }

        [Fact]
        public void ReplaceInjectionString_DoublesQuotesAndDefusesSeparators()
        {
            // Traced: the quote in O'Brien is doubled, the semicolon becomes a colon, and the --
            // between x and y becomes one space, giving O''Brien: x y.
            Assert.Equal("O''Brien: x y", new CommonDataLogic().replaceInjectionString("O'Brien; x--y"));
        }

        [Fact]
        public void VisitReportHeader_AddsOnlyTheFiltersGiven()
        {
            VisitDataLogic logic = new VisitDataLogic();
            logic.AddVisit(NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10)));
            logic.AddVisit(NewVisit("Dr Shaw", "City Clinic", "E", new DateTime(2026, 3, 5)));
            logic.AddVisit(NewVisit("Dr Grey", "City Clinic", "F", new DateTime(2026, 6, 20)));
            // Collects, in query order, the visit numbers the header query returns for one filter.
            Func<VisitReportData, int[]> found = filter => new ReportsDataLogic().VisitReportHeader(filter)
                .Rows.Cast<DataRow>().Select(r => (int)r["VisitNumber"]).ToArray();

            // With no filter, all three visits come back, newest first.
            Assert.Equal(new[] { 3, 2, 1 }, found(new VisitReportData()));
            // Only 5 March lies between 1 February and 1 April; a start date alone keeps visits 3
            // and 2.
            Assert.Equal(new[] { 2 }, found(new VisitReportData { StartDate = new DateTime(2026, 2, 1), EndDate = new DateTime(2026, 4, 1) }));
            Assert.Equal(new[] { 3, 2 }, found(new VisitReportData { StartDate = new DateTime(2026, 2, 1) }));
            // Doctor and facility names match case-insensitively on part of the text: GREY finds
            // both Grey visits and city finds both City Clinic ones. The type matches its code, E.
            Assert.Equal(new[] { 3, 1 }, found(new VisitReportData { DrName = "GREY" }));
            Assert.Equal(new[] { 3, 2 }, found(new VisitReportData { FacilityName = "city" }));
            Assert.Equal(new[] { 2 }, found(new VisitReportData { VisitType = "E" }));
            // Dates left at default(DateTime) are expected not to filter, even though they are not
            // null.
            Assert.Equal(new[] { 3, 2, 1 }, found(new VisitReportData { StartDate = default(DateTime), EndDate = default(DateTime) }));
        }

        [Fact]
        public void Dates_AreStoredAndFilteredAlikeUnderADayFirstCulture()
        {
            // Under en-GB a date is written day first. 13 and 17 March have days past 12, so they
            // only come back right if every step writes and reads dates in the same order. The
            // stored date must read back exactly, and the 14–18 March range must find the moved
            // visit in both report queries.
            InCulture("en-GB", () =>
            {
                VisitDataLogic logic = new VisitDataLogic();
                VisitData visit = NewVisit("Dr Grey", "General", "R", new DateTime(2026, 3, 13));
                logic.AddVisit(visit);
                Assert.Equal(new DateTime(2026, 3, 13), logic.GetVisitHeader(visit).Rows[0]["VisitDate"]);
                visit.VisitDate = new DateTime(2026, 3, 17);
                logic.UpdateVisitDetail(visit);
                VisitReportData filter = new VisitReportData { StartDate = new DateTime(2026, 3, 14), EndDate = new DateTime(2026, 3, 18) };
                Assert.Equal(1, new ReportsDataLogic().VisitReportHeader(filter).Rows.Count);
                Assert.Equal(1, new ReportsDataLogic().VisitReport(filter).Rows.Count);
            });
        }

        [Fact]
        public void FailuresOutsideTheDatabase_ReachTheCallerWithTheirCause()
        {
            VisitData visit = NewVisit("Dr Grey", "General", "R", new DateTime(2026, 1, 10));
            visit.Prescription.Add(new Prescription { PrescriptionDocument = "/docs/rx.png" });
            // Three failures that are not database errors: a null table name, a prescription with
            // a null Note, and a null doctor filter. Each must reach the caller as a plain
            // Exception that keeps the NullReferenceException as InnerException.
            Action[] calls = {
                () => new CommonDataLogic().GetMasterTable(null),
                () => new VisitDataLogic().AddVisit(visit),
                () => new ReportsDataLogic().VisitReport(new VisitReportData { DrName = null })
            };
            foreach (Action call in calls)
                Assert.IsType<NullReferenceException>(Assert.Throws<Exception>(call).InnerException);
        }

        [Fact]
        public void QuotedName_IsStoredAndFound()
        {
            VisitDataLogic logic = new VisitDataLogic();
            // Both names contain a single quote. The quote must survive saving, and it must still
            // match when used as filter text.
            VisitData visit = NewVisit("Dr O'Brien", "St. Mary's", "R", new DateTime(2026, 1, 10));
            logic.AddVisit(visit);
            Assert.Equal("Dr O'Brien", logic.GetVisitHeader(visit).Rows[0]["ConsultantName"]);
            Assert.Equal(1, new ReportsDataLogic().VisitReportHeader(new VisitReportData { DrName = "O'Brien", FacilityName = "Mary's" }).Rows.Count);
        }

        [Fact]
        public void DatabaseError_ReachesTheCallerAsAnException()
        {
            DBConnection db = new DBConnection();
            // Renaming the table makes the next query fail on the server. The caller gets an
            // Exception whose message carries the server's error text, with PostgreSQL's
            // lower-cased table name, and whose InnerException message is DBConnection.
            db.ExecuteNonQuery("Alter table VisitDetail rename to VisitDetailAway");
            try
            {
                Exception error = Assert.Throws<Exception>(() => new VisitDataLogic().VisitList());
                Assert.Equal("DBConnection", error.InnerException.Message);
                Assert.Contains("\"visitdetail\" does not exist", error.Message);
            }
            finally
            {
                // Restored in finally because every later test shares this database and needs the
                // table.
                db.ExecuteNonQuery("Alter table VisitDetailAway rename to VisitDetail");
            }
        }

        [Fact]
        public void AddressAndIdRows_AreAddedEditedAndDeletedInTheirGrids()
        {
            using (PersonalDetail form = new PersonalDetail())
            {
                form.Show();
                DataTable addresses = (DataTable)Field<DataGrid>(form, "dgAddress").DataSource;
                // New, then OK, adds a row from the entry fields, after which OK is disabled.
                Click(form, "menuItemAddresNew_Click");
                Field<ComboBox>(form, "cboAddressType").SelectedValue = "O";
                Field<TextBox>(form, "txtStreet1").Text = "9 Bay St";
                Field<TextBox>(form, "txtZip").Text = "M5J";
                Click(form, "btnAddressOK_Click");
                // After the patient ID come the type code, its description from the code list, and
                // Street1.
                Assert.Equal(new object[] { "O", "Office", "9 Bay St" }, addresses.Rows[0].ItemArray.Skip(1).Take(3));
                Assert.False(Field<Button>(form, "btnAddressOK").Enabled);

                // Edit loads the current row into the fields, and OK writes the changed city back
                // to that row.
                Click(form, "menuItemAddresEdit_Click");
                Assert.Equal("9 Bay St", Field<TextBox>(form, "txtStreet1").Text);
                Field<TextBox>(form, "txtCity").Text = "Toronto";
                Click(form, "btnAddressOK_Click");
                Assert.Equal(new object[] { "O", "Toronto" }, new[] { addresses.Rows[0]["AddressType"], addresses.Rows[0]["City"] });

                Click(form, "menuItemAddresNew_Click");
                Field<ComboBox>(form, "cboAddressType").SelectedValue = "T";
                Field<TextBox>(form, "txtStreet1").Text = "2 Elm St";
                Field<TextBox>(form, "txtZip").Text = "K1A";
                Click(form, "btnAddressOK_Click");
                // With two rows present, the address tab is made current and row 0 chosen before
                // Delete, as a user would select it.
                Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabAddress");
                DataGrid addressGrid = Field<DataGrid>(form, "dgAddress");
                addressGrid.CurrentRowIndex = 0;
                Click(form, "menuItemAddresDelete_Click");
                // The row that Delete loaded goes, even with another row current by OK.
                addressGrid.CurrentRowIndex = 1;
                Click(form, "btnAddressOK_Click");
                Assert.Equal("2 Elm St", addresses.Rows.Cast<DataRow>().Single()["Street1"]);

                // ID rows hold only the hospital name and ID; New, Edit and Delete each take
                // effect at OK.
                DataTable ids = (DataTable)Field<DataGrid>(form, "dgOtherIDs").DataSource;
                Click(form, "menuItemIDsNew_Click");
                Field<TextBox>(form, "txtHospitalName").Text = "General";
                Field<TextBox>(form, "txtHospitalID").Text = "G-17";
                Click(form, "btnOtherIDsOK_Click");
                Click(form, "menuItemIDsEdit_Click");
                Field<TextBox>(form, "txtHospitalID").Text = "G-18";
                Click(form, "btnOtherIDsOK_Click");
                Assert.Equal(new object[] { "General", "G-18" }, ids.Rows.Cast<DataRow>().Single().ItemArray);
                Click(form, "menuItemIDsDelete_Click");
                Click(form, "btnOtherIDsOK_Click");
                Assert.Equal(0, ids.Rows.Count);
            }
        }

        [Fact]
        public void VisitRows_AreAddedEditedAndDeletedInTheirGrids()
        {
            // -1 is passed as the visit number because a new visit has none yet; the title names
            // the action.
            VisitDetail form = new VisitDetail(Constants.ACTION_NEW, -1);
            form.Show();
            Assert.Equal("Visit Detail - New", form.Text);
            Click(form, "menuItemPresNew_Click");
            Field<TextBox>(form, "txtPrescriptionImage").Text = "/docs/rx.png";
            Field<TextBox>(form, "txtPrescriptionNote").Text = "daily";
            Click(form, "btnPrescriptionOK_Click");
            Click(form, "menuItemDrNew_Click");
            Field<TextBox>(form, "txtDictation").Text = "/docs/voice.wav";
            Field<TextBox>(form, "txtDrVoiceNote").Text = "call back";
            // The dictation tab's OK handler is btnDictationVoice_Click.
            Click(form, "btnDictationVoice_Click");
            Click(form, "menuItemAddInfoNew_Click");
            Field<TextBox>(form, "txtAdditionalImage").Text = "/docs/xray.jpg";
            Field<TextBox>(form, "txtAdditionalImageNote").Text = "x-ray";
            Click(form, "btnAdditionalImageOK_Click");

            // Saving reads each row's note at column 1 and its file at column 2.
            DataTable prescriptions = (DataTable)Field<DataGrid>(form, "dgPrescription").DataSource;
            DataTable dictations = (DataTable)Field<DataGrid>(form, "dgDrVoice").DataSource;
            DataTable documents = (DataTable)Field<DataGrid>(form, "dgAdditionalInfo").DataSource;
            Assert.Equal(new object[] { "daily", "/docs/rx.png" }, prescriptions.Rows[0].ItemArray.Skip(1));
            Assert.Equal(new object[] { "call back", "/docs/voice.wav" }, dictations.Rows[0].ItemArray.Skip(1));
            Assert.Equal(new object[] { "x-ray", "/docs/xray.jpg" }, documents.Rows[0].ItemArray.Skip(1));

            // A second prescription gives two rows, so the row Edit loaded can be told apart from
            // the row that is current at OK.
            Click(form, "menuItemPresNew_Click");
            Field<TextBox>(form, "txtPrescriptionImage").Text = "/docs/rx2.png";
            Field<TextBox>(form, "txtPrescriptionNote").Text = "weekly";
            Click(form, "btnPrescriptionOK_Click");
            Field<TabControl>(form, "tabControl").SelectedTab = Field<TabPage>(form, "tabPrescription");
            DataGrid prescriptionGrid = Field<DataGrid>(form, "dgPrescription");
            prescriptionGrid.CurrentRowIndex = 0;
            Click(form, "menuItemPresEdit_Click");
            // The row that Edit loaded changes, even with another row current by OK.
            prescriptionGrid.CurrentRowIndex = 1;
            Field<TextBox>(form, "txtPrescriptionNote").Text = "twice a day";
            Click(form, "btnPrescriptionOK_Click");
            // Row 0 took the new note and row 1 kept "weekly".
            Assert.Equal(new object[] { "twice a day", "weekly" }, prescriptions.Rows.Cast<DataRow>().Select(r => r[1]));
            // Delete on the dictation grid's one row, then OK, leaves it empty.
            Click(form, "menuItemDrDelete_Click");
            Click(form, "btnDictationVoice_Click");
            Assert.Equal(0, dictations.Rows.Count);
            // Closing the shown form also disposes it; it is not in a using block.
            form.Close();
        }
    }
}
