/*
 * Collects optional visit filters and turns the matching visits into an HTML report. Load binds
 * the visit type list and turns on both date bounds. Show Report validates the range, copies only
 * the filled-in filters into a VisitReportData, and asks ReportsDataLogic for the visit header
 * rows. CreateVisitReport then makes three VisitDataLogic calls per visit for linked documents,
 * writes one page beside the executing assembly and opens it in a ReportViewer. Every menu and
 * checkbox handler catches its own exceptions and shows them in a message box, so a failure never
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CALTENIA.DataLogic;
using CALTENIA.Common;
using System.Text;
using System.IO;
using System.Net;
using System.Reflection;

namespace CALTENIA
{
    /// <summary>
    /// Filter form for visit reports; every filter is optional and only filled-in ones reach the
    /// query.
    /// </summary>
    public class VisitReports : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemAction;
        private System.Windows.Forms.MenuItem menuItemShow;
        private System.Windows.Forms.MenuItem menuItemClose;
        private System.Windows.Forms.MenuItem menuItemHome;
        private System.Windows.Forms.Label lblVisitFrom;
        private System.Windows.Forms.Label lblVisitTo;
        private System.Windows.Forms.TextBox txtDrName;
        private System.Windows.Forms.Label lblDoctorName;
        private System.Windows.Forms.TextBox txtClinicName;
        private System.Windows.Forms.Label lblClinicName;
        /// <summary>
        /// Each picker is paired with the checkbox beside it; menuItemShow_Click reads the
        /// checkbox, not the picker's Enabled state, to decide whether that date reaches the query.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.CheckBox chkFromDate;
        private System.Windows.Forms.CheckBox chkToDate;
        private System.Windows.Forms.Label lblVisitType;
        /// <summary>
        /// DropDownList style allows only bound rows to be chosen, so once VisitReports_Load has
        /// bound the table, SelectedItem is a DataRowView of the VISITTYP table.
        /// </summary>
        private System.Windows.Forms.ComboBox cboVisitType;

        /// <summary>
        /// No component is ever added to this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public VisitReports()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both pickers start disabled here and are enabled only through the CheckStateChanged
        /// handlers wired below, so the checkbox state and picker state stay in step.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemAction = new System.Windows.Forms.MenuItem();
            this.menuItemShow = new System.Windows.Forms.MenuItem();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.menuItemHome = new System.Windows.Forms.MenuItem();
            this.lblVisitFrom = new System.Windows.Forms.Label();
            this.lblVisitTo = new System.Windows.Forms.Label();
            this.txtDrName = new System.Windows.Forms.TextBox();
            this.lblDoctorName = new System.Windows.Forms.Label();
            this.txtClinicName = new System.Windows.Forms.TextBox();
            this.lblClinicName = new System.Windows.Forms.Label();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.chkFromDate = new System.Windows.Forms.CheckBox();
            this.chkToDate = new System.Windows.Forms.CheckBox();
            this.lblVisitType = new System.Windows.Forms.Label();
            this.cboVisitType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemAction);
            this.mainMenu.MenuItems.Add(this.menuItemHome);
            // 
            // menuItemAction
            // 
            this.menuItemAction.MenuItems.Add(this.menuItemShow);
            this.menuItemAction.MenuItems.Add(this.menuItemClose);
            this.menuItemAction.Text = "Action";
            // 
            // menuItemShow
            // 
            this.menuItemShow.Text = "Show Report";
            this.menuItemShow.Click += new System.EventHandler(this.menuItemShow_Click);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // menuItemHome
            // 
            this.menuItemHome.Text = "Home";
            this.menuItemHome.Click += new System.EventHandler(this.menuItemHome_Click);
            // 
            // lblVisitFrom
            // 
            this.lblVisitFrom.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitFrom.Location = new System.Drawing.Point(2, 4);
            this.lblVisitFrom.Name = "lblVisitFrom";
            this.lblVisitFrom.Size = new System.Drawing.Size(66, 20);
            this.lblVisitFrom.Text = "Visit From";
            // 
            // lblVisitTo
            // 
            this.lblVisitTo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitTo.Location = new System.Drawing.Point(3, 28);
            this.lblVisitTo.Name = "lblVisitTo";
            this.lblVisitTo.Size = new System.Drawing.Size(66, 20);
            this.lblVisitTo.Text = "Visit To";
            // 
            // txtDrName
            // 
            this.txtDrName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDrName.Location = new System.Drawing.Point(69, 50);
            this.txtDrName.Name = "txtDrName";
            this.txtDrName.Size = new System.Drawing.Size(168, 19);
            this.txtDrName.TabIndex = 6;
            // 
            // lblDoctorName
            // 
            this.lblDoctorName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDoctorName.Location = new System.Drawing.Point(3, 52);
            this.lblDoctorName.Name = "lblDoctorName";
            this.lblDoctorName.Size = new System.Drawing.Size(66, 20);
            this.lblDoctorName.Text = "Dr. Name";
            // 
            // txtClinicName
            // 
            this.txtClinicName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClinicName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtClinicName.Location = new System.Drawing.Point(116, 73);
            this.txtClinicName.Name = "txtClinicName";
            this.txtClinicName.Size = new System.Drawing.Size(121, 19);
            this.txtClinicName.TabIndex = 9;
            // 
            // lblClinicName
            // 
            this.lblClinicName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblClinicName.Location = new System.Drawing.Point(3, 76);
            this.lblClinicName.Name = "lblClinicName";
            this.lblClinicName.Size = new System.Drawing.Size(121, 20);
            this.lblClinicName.Text = "Hospital/Clinic Name";
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpFromDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            this.dtpFromDate.Enabled = false;
            this.dtpFromDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(69, 2);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(168, 20);
            this.dtpFromDate.TabIndex = 14;
            // 
            // dtpToDate
            // 
            this.dtpToDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpToDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            this.dtpToDate.Enabled = false;
            this.dtpToDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(69, 26);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(168, 20);
            this.dtpToDate.TabIndex = 15;
            // 
            // chkFromDate
            // 
            this.chkFromDate.Location = new System.Drawing.Point(49, 0);
            this.chkFromDate.Name = "chkFromDate";
            this.chkFromDate.Size = new System.Drawing.Size(20, 23);
            this.chkFromDate.TabIndex = 16;
            this.chkFromDate.CheckStateChanged += new System.EventHandler(this.chkFromDate_CheckStateChanged);
            // 
            // chkToDate
            // 
            this.chkToDate.Location = new System.Drawing.Point(49, 26);
            this.chkToDate.Name = "chkToDate";
            this.chkToDate.Size = new System.Drawing.Size(20, 20);
            this.chkToDate.TabIndex = 17;
            this.chkToDate.CheckStateChanged += new System.EventHandler(this.chkToDate_CheckStateChanged);
            // 
            // lblVisitType
            // 
            this.lblVisitType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitType.Location = new System.Drawing.Point(3, 98);
            this.lblVisitType.Name = "lblVisitType";
            this.lblVisitType.Size = new System.Drawing.Size(66, 20);
            this.lblVisitType.Text = "Visit Type";
            // 
            // cboVisitType
            // 
            this.cboVisitType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboVisitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cboVisitType.Location = new System.Drawing.Point(69, 96);
            this.cboVisitType.Name = "cboVisitType";
            this.cboVisitType.Size = new System.Drawing.Size(168, 20);
            this.cboVisitType.TabIndex = 20;
            // 
            // VisitReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.cboVisitType);
            this.Controls.Add(this.lblVisitType);
            this.Controls.Add(this.chkToDate);
            this.Controls.Add(this.chkFromDate);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.txtClinicName);
            this.Controls.Add(this.lblClinicName);
            this.Controls.Add(this.txtDrName);
            this.Controls.Add(this.lblDoctorName);
            this.Controls.Add(this.lblVisitTo);
            this.Controls.Add(this.lblVisitFrom);
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "VisitReports";
            this.Text = "Visit Reports";
            this.Load += new System.EventHandler(this.VisitReports_Load);
            this.ResumeLayout(false);

        }

        private void VisitReports_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Created per load and used only to fetch the VISITTYP master table.
                CommonDataLogic dlCommon = new CommonDataLogic();

                // Checking both boxes raises CheckStateChanged, which enables both pickers, so the
                // form opens with a full date range filter on.
                chkFromDate.Checked = true;
                chkToDate.Checked = true;
                // If this returns null, the Columns access below throws; with fewer than two
                // columns Columns[1] throws, and with zero rows setting SelectedIndex to 0 throws.
                // Each case lands in the catch with both date boxes already checked.
                DataTable dtVisitType = dlCommon.GetMasterTable("VISITTYP");
                cboVisitType.DataSource = dtVisitType;
                // Column 0 is the value and column 1 the shown text; menuItemShow_Click reads
                // column 0 straight from the selected row.
                cboVisitType.ValueMember = dtVisitType.Columns[0].ColumnName;
                cboVisitType.DisplayMember = dtVisitType.Columns[1].ColumnName;
                // Starting at index 0 matches the no-filter case in menuItemShow_Click.
                cboVisitType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure here leaves the visit type list unbound; the error is shown and the
                // form stays open.
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuItemHome_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This form is closed before a new CALTENIA form is shown.
                Close();
                // Close runs first, then a fresh main form is built and shown; an exception from
                // either step is shown as a message.
                CALTENIA frmMain = new CALTENIA();
                frmMain.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuItemClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closes only this form; report viewers opened from it were shown without an owner
                // and stay open.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuItemShow_Click(object sender, System.EventArgs e)
        {
            // Any exception from validation, the data layer, VisitNumber parsing or writing the
            // file is caught here, so a failed run shows its message and leaves the form usable.
            try
            {
                if (ValidateForm())
                {
                    // A new VisitReportData on each click means filters from an earlier run never
                    // carry over.
                    VisitReportData visitReportData = new VisitReportData();

                    ReportsDataLogic dlReports = new ReportsDataLogic();
                    // Each filter is set only when given, so unchecked dates and blank or
                    // whitespace-only names leave that field of VisitReportData at its default.
                    if (chkFromDate.Checked)
                        visitReportData.StartDate = dtpFromDate.Value;
                    if (chkToDate.Checked)
                        visitReportData.EndDate = dtpToDate.Value;
                    // For example, a clinic name of "  City Care " is sent as "City Care", while a
                    // name of only spaces sends nothing.
                    if (!txtClinicName.Text.Trim().Equals(string.Empty))
                        visitReportData.FacilityName = txtClinicName.Text.Trim();
                    if (!txtDrName.Text.Trim().Equals(string.Empty))
                        visitReportData.DrName = txtDrName.Text.Trim();
                    // Index 0 means no visit type filter, so the first VISITTYP row stands for all
                    // types; otherwise column 0 of the selected row is sent, the same column bound
                    // as ValueMember.
                    if (!cboVisitType.SelectedIndex.Equals(0))
                        visitReportData.VisitType = ((DataRowView)(cboVisitType.SelectedItem)).Row.ItemArray[0].ToString();

                    // Only the filled-in fields reach VisitReportHeader. CreateVisitReport reads
                    // the returned rows by the column names VisitNumber, VisitDate,
                    // ConsultantName, FacilityName and VisitDetail, so a missing column throws
                    // there.
                    DataTable dtVisits = dlReports.VisitReportHeader(visitReportData);
                    // A null table ends here with no message and no report; an empty table still
                    // writes and opens a page.
                    if (dtVisits != null)
                        CreateVisitReport(dtVisits);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Raised both by user clicks and by the Checked assignments in VisitReports_Load.
        /// </summary>
        private void chkFromDate_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // A disabled picker marks that date bound as left out of the query.
                if (chkFromDate.Checked)
                    dtpFromDate.Enabled = true;
                else
                    dtpFromDate.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Works the same way as chkFromDate_CheckStateChanged, for the end bound.
        /// </summary>
        private void chkToDate_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (chkToDate.Checked)
                    dtpToDate.Enabled = true;
                else
                    dtpToDate.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows a warning and returns false for a reversed range; the caller then builds no
        /// report.
        /// </summary>
        private bool ValidateForm()
        {
            // The range is checked only when both bounds are on; equal dates pass, and a single
            // bound is never compared.
            if (chkFromDate.Checked && chkToDate.Checked)
                if (dtpFromDate.Value > dtpToDate.Value)
                {
                    // Time of day is compared too, because the pickers carry hours and minutes;
                    // from 10-Mar-2020 09:00 AM to 10-Mar-2020 08:00 AM fails, though both are the
                    // same day.
                    MessageBox.Show("Visit from date can't be greater than Visit to date.",
                        Constants.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            return true;
        }

        /// <summary>
        /// Builds one HTML page: per visit a header table, then detail, prescription, dictation and
        /// additional document tables. Each visit costs three more data calls.
        /// </summary>
        private void CreateVisitReport(DataTable dtVisits)
        {
            // The whole page is built in memory before the file is touched, so an exception
            // partway through leaves any earlier VisitReport.html in place.
            StringBuilder sbReport = new StringBuilder();
            // One instance serves the prescription, dictation and additional information calls for
            // every visit.
            VisitDataLogic dlVisit = new VisitDataLogic();

            sbReport.Append("<html>");
            sbReport.Append("<head>");
            sbReport.Append("<title></title>");
            sbReport.Append("</head>");
            sbReport.Append("<body>");
            // With zero rows the page holds only the "No Record(s) found" text.
            if (dtVisits.Rows.Count == 0)
                sbReport.Append("No Record(s) found");
            else
            {
                // Each pass writes an outer div Visit{n} and a nested div VisitDetail{n}, where n
                // is the zero-based row index; the third row, for example, gives Visit2 and
                // VisitDetail2, so the ids stay unique in the page.
                for (int visitCount = 0;
                    visitCount < dtVisits.Rows.Count;
                    visitCount++)
                {
                    // Visit Header Div
                    sbReport.Append("    <div id=\"Visit" + visitCount.ToString() + "\">");
                    // Every table is a fixed 625 pixels wide, which is wider than the 240-pixel
                    // client area set up in ReportViewer, so the page scrolls sideways there.
                    sbReport.Append("        <table border='1px' style=\"font-size: 9pt; color: #000000; " +
                        "background-color: #CDFEE7;");
                    sbReport.Append("            border: 1px solid #006600; font-family: Arial; width: 625px;\">");
                    sbReport.Append("            <tr>");
                    sbReport.Append("                <td style=\"width: 75px;\">");
                    sbReport.Append("                    Visit ID");
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td style=\"width: 220px;\">");
                    sbReport.Append(dtVisits.Rows[visitCount]["VisitNumber"].ToString());
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td style=\"width: 75px;\">");
                    sbReport.Append("                    Date");
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td>");
                    // Text fields are HTML-encoded so that characters such as < or & in dates,
                    // names and details show as text instead of being read as markup.
                    sbReport.Append(WebUtility.HtmlEncode(dtVisits.Rows[visitCount]["VisitDate"].ToString()));
                    sbReport.Append("                </td>");
                    sbReport.Append("            </tr>");
                    sbReport.Append("            <tr>");
                    sbReport.Append("                <td style=\"width: 75px;\">");
                    sbReport.Append("                    Dr. Name");
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td style=\"width: 220px;\">");
                    sbReport.Append(WebUtility.HtmlEncode(dtVisits.Rows[visitCount]["ConsultantName"].ToString()));
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td style=\"width: 75px;\">");
                    sbReport.Append("                    Clinic/Hospital");
                    sbReport.Append("                </td>");
                    sbReport.Append("                <td>");
                    sbReport.Append(WebUtility.HtmlEncode(dtVisits.Rows[visitCount]["FacilityName"].ToString()));
                    sbReport.Append("                </td>");
                    sbReport.Append("            </tr>");
                    sbReport.Append("        </table>");
                    sbReport.Append("        <br />");

                    sbReport.Append("        <div id=\"VisitDetail" + visitCount.ToString() + "\">");
                    sbReport.Append("            <table style=\"font-size: 9pt; color: #000000; background-color: #CAE4FF; " +
                        "border: 1px dotted #006600;");
                    sbReport.Append("                font-family: Arial; width: 625px;\">");
                    sbReport.Append("                <tr>");
                    sbReport.Append("                    <td style=\"width: 145px;\" valign=\"top\">");
                    sbReport.Append("                        Visit Detail:");
                    sbReport.Append("                    </td>");
                    sbReport.Append("                    <td>");
                    // Visit detail sits in a two-column table with the label cell top-aligned, so
                    // long detail text wraps beside its label.
                    sbReport.Append(WebUtility.HtmlEncode(dtVisits.Rows[visitCount]["VisitDetail"].ToString()));
                    sbReport.Append("                    </td>");
                    sbReport.Append("                </tr>");
                    sbReport.Append("            </table>");
                    sbReport.Append("            <br />");

                    // Only VisitNumber is set; it is the key for the three per-visit lookups that
                    // follow.
                    VisitData visitData = new VisitData();
                    // VisitNumber must parse as an int; a non-numeric value throws and ends the
                    // whole report in the catch of menuItemShow_Click.
                    visitData.VisitNumber = int.Parse(dtVisits.Rows[visitCount]["VisitNumber"].ToString());
                    // Rows are read by the PrescriptionDocument and Note columns; an empty table
                    // leaves the prescription cell blank.
                    DataTable dtVisitPrec = dlVisit.GetVisitPrescription(visitData);
                    string prescriptionDoc = string.Empty;
                    // Prescriptions
                    sbReport.Append("            <table style=\"font-size: 9pt; color: #000000; background-color: #CAE4FF; " +
                        "border: 1px dotted #006600;");
                    sbReport.Append("                font-family: Arial; width: 625px;\">");
                    sbReport.Append("                <tr>");
                    sbReport.Append("                    <td style=\"width: 145px;\" valign=\"top\">");
                    sbReport.Append("                        Prescription(s)");
                    sbReport.Append("                    </td>");
                    sbReport.Append("                    <td>");
                    for (int preCount = 0; preCount < dtVisitPrec.Rows.Count; preCount++)
                    {
                        prescriptionDoc = prescriptionDoc + "<a href=\"file://"
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[preCount]["PrescriptionDocument"].ToString().Replace(" ", "%20"))
                            + "\">" + (preCount + 1).ToString() + "."
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[preCount]["PrescriptionDocument"].ToString()) + "</a>"
                            + " (Note:" + WebUtility.HtmlEncode(dtVisitPrec.Rows[preCount]["Note"].ToString()) + ")";
                    }
                    sbReport.Append(prescriptionDoc);
                    sbReport.Append("                    </td>");
                    sbReport.Append("                </tr>");
                    sbReport.Append("            </table>");
                    sbReport.Append("            <br />");

                    // Dr's voice
                    sbReport.Append("            <table style=\"font-size: 9pt; color: #000000; background-color: #CAE4FF; " +
                        "border: 1px dotted #006600;");
                    sbReport.Append("                font-family: Arial; width: 625px;\">");
                    sbReport.Append("                <tr>");
                    sbReport.Append("                    <td style=\"width: 145px;\" valign=\"top\">");
                    // &#39; is the encoded apostrophe, so the cell shows "Dr's".
                    sbReport.Append("                        Dr&#39;s Dictation(s)");
                    sbReport.Append("                    </td>");
                    sbReport.Append("                    <td>");
                    // Get Dr's dictation(s)
                    dtVisitPrec = dlVisit.GetVisitDrVoice(visitData);
                    string drsVoice = string.Empty;
                    for (int drsVoiceCount = 0; drsVoiceCount < dtVisitPrec.Rows.Count; drsVoiceCount++)
                    {
                        // Same link format as prescriptions, built from DoctorVoiceComment paths.
                        drsVoice = drsVoice + "<a href=\"file://"
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[drsVoiceCount]["DoctorVoiceComment"].ToString().Replace(" ", "%20"))
                            + "\">" + (drsVoiceCount + 1).ToString() + "."
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[drsVoiceCount]["DoctorVoiceComment"].ToString()) + "</a>"
                            + " (Note:" + WebUtility.HtmlEncode(dtVisitPrec.Rows[drsVoiceCount]["Note"].ToString()) + ")";
                    }
                    sbReport.Append(drsVoice);

                    sbReport.Append("                    </td>");
                    sbReport.Append("                </tr>");
                    sbReport.Append("            </table>");
                    sbReport.Append("            <br />");

                    // Additional Information(s)
                    sbReport.Append("            <table style=\"font-size: 9pt; color: #000000; background-color: #CAE4FF; " +
                        "border: 1px dotted #006600;");
                    sbReport.Append("                font-family: Arial; width: 625px;\">");
                    sbReport.Append("                <tr>");
                    sbReport.Append("                    <td style=\"width: 145px;\" valign=\"top\">");
                    sbReport.Append("                        Additional Informations(s)");
                    sbReport.Append("                    </td>");
                    sbReport.Append("                    <td>");

                    // Get Additional Information(s)
                    dtVisitPrec = dlVisit.GetVisitAdditionalInfo(visitData);
                    string addInfo = string.Empty;
                    // Additional Informations(s)
                    for (int addInfoCount = 0; addInfoCount < dtVisitPrec.Rows.Count; addInfoCount++)
                    {
                        // Same link format again, built from AdditionalInformationDocument paths.
                        addInfo = addInfo + "<a href=\"file://"
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[addInfoCount]["AdditionalInformationDocument"].ToString().Replace(" ", "%20"))
                            + "\">" + (addInfoCount + 1).ToString() + "."
                            + WebUtility.HtmlEncode(dtVisitPrec.Rows[addInfoCount]["AdditionalInformationDocument"].ToString()) + "</a>"
                            + " (Note:" + WebUtility.HtmlEncode(dtVisitPrec.Rows[addInfoCount]["Note"].ToString()) + ")";
                    }
                    sbReport.Append(addInfo);

                    sbReport.Append("                    </td>");
                    sbReport.Append("                </tr>");
                    sbReport.Append("            </table>");
                    // The first tag closes VisitDetail{n} and the second closes Visit{n}, so the
                    // prescription, dictation and additional tables all sit inside the detail div.
                    sbReport.Append("        </div>");
                    sbReport.Append("    </div>");
                    sbReport.Append("    <br />");
                }
            }
            sbReport.Append("</body>");
            sbReport.Append("</html>");

            // The report always goes to the fixed name VisitReport.html beside the executing
            // assembly, so each run replaces the previous report.
            string reportFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                    + "\\VisitReport.html";
            // If the delete or the write below fails, the exception reaches the catch in
            // menuItemShow_Click and no viewer opens.
            if (File.Exists(reportFile))
                File.Delete(reportFile);

            // The using block flushes and closes the file before the viewer is created, so the
            // browser reads the complete page.
            using (StreamWriter outfile = new StreamWriter(reportFile))
            {
                // The whole page is written in one call from the finished builder.
                outfile.Write(sbReport.ToString());
            }

            // The viewer opens modeless; this form stays open and another report can be shown at
            // once.
            ReportViewer reportViewer = new ReportViewer(reportFile);
            reportViewer.Show();
        }
    }
}
