using System;
using System.Drawing;
using System.Windows.Forms;
using CALTENIA.Common;

namespace CALTENIA
{
    public class ReportViewer : Form
    {
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.WebBrowser reportBrowser;

        private System.ComponentModel.IContainer components = null;

        private string reportFile = string.Empty;

        public ReportViewer(string filePath)
        {
            // The path is only stored here; the browser navigates to it in ReportViewer_Load, once
            // InitializeComponent has created the control.
            this.reportFile = filePath;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.reportBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // reportBrowser
            // 
            this.reportBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportBrowser.Location = new System.Drawing.Point(0, 0);
            this.reportBrowser.Name = "reportBrowser";
            this.reportBrowser.ScriptErrorsSuppressed = true;
            this.reportBrowser.Size = new System.Drawing.Size(240, 268);
            // 
            // ReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.reportBrowser);
            this.Menu = this.mainMenu;
            this.Name = "ReportViewer";
            this.Text = "Report Viewer";
            this.Load += new System.EventHandler(this.ReportViewer_Load);
            this.ResumeLayout(false);

        }

        private void ReportViewer_Load(object sender, System.EventArgs e)
        {
            // The wait cursor covers only the assignment of Url; the browser keeps loading the
            // page after this handler returns, so the cursor is reset before the page finishes.
            Cursor.Current = Cursors.WaitCursor;

            this.reportBrowser.Url = new Uri("file://" + this.reportFile);

            Cursor.Current = Cursors.Default;
        }
    }
}
