/*
 * Edits one visit and its Prescription, Dr. Voice and Additional Info lists on a tabbed form. On
 * load, the visit-type list is bound from a master table. The header fields and the three child
 * DataTables are then fetched through VisitDataLogic, and the tables are bound to grids. Each
 * grid's context menu sets a per-tab action field and, for Edit and Delete, a row index. That
 * tab's OK button then adds, changes or removes a row in the bound DataTable. The Action menu's OK
 * reads every field and grid row into a VisitData and passes it to the add, update or delete call
 * chosen by appAction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using CALTENIA.Common;
using CALTENIA.DataLogic;

namespace CALTENIA
{
	/// <summary>
	/// Form for one visit. appAction chooses between view, new, update and delete. The three child
	/// grids are edited in memory and written only when OK saves the whole visit.
	/// </summary>
	public class VisitDetail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabVisit;
		private System.Windows.Forms.ComboBox cboVisitType;
		private System.Windows.Forms.Label lblVisitType;
		private System.Windows.Forms.Label lblVisitDate;
		private System.Windows.Forms.TextBox txtVisitNumber;
		private System.Windows.Forms.Label lblVisitNumber;
		private System.Windows.Forms.TabPage tabPrescription;
		private System.Windows.Forms.TabPage tabVoice;
		private System.Windows.Forms.Button btnBrowsePrescription;
		private System.Windows.Forms.TextBox txtPrescriptionImage;
		private System.Windows.Forms.Label lblPrescription;
		private System.Windows.Forms.DataGrid dgPrescription;
		private System.Windows.Forms.Button btnBrowseDictation;
		private System.Windows.Forms.TextBox txtDictation;
		private System.Windows.Forms.Label lblDictation;
		private System.Windows.Forms.DataGrid dgDrVoice;
		private System.Windows.Forms.TabPage tabPicture;
		private System.Windows.Forms.DataGrid dgAdditionalInfo;
		private System.Windows.Forms.Button btnAdditionalBrowse;
		private System.Windows.Forms.TextBox txtAdditionalImage;
		private System.Windows.Forms.Label lblAdditionalImage;
		private System.Windows.Forms.MenuItem menuItemAction;
		private System.Windows.Forms.MenuItem menuItemOK;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.TextBox txtVisitDetail;
		private System.Windows.Forms.Label lblVisitDetail;
		private System.Windows.Forms.TextBox txtHospitalName;
		private System.Windows.Forms.Label lblClinicName;
		private System.Windows.Forms.TextBox txtDrName;
		private System.Windows.Forms.Label lblDrName;
		private System.Windows.Forms.TextBox txtPrescriptionNote;
		private System.Windows.Forms.Label lblPrescriptionNote;
		private System.Windows.Forms.TextBox txtDrVoiceNote;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Button btnPrescriptionOK;
		private System.Windows.Forms.Button btnDictationVoice;
		private System.Windows.Forms.Button btnAdditionalImageOK;
		private System.Windows.Forms.TextBox txtAdditionalImageNote;
		private System.Windows.Forms.Label lblAdditionalImageNote;
		private System.Windows.Forms.MenuItem menuItemVisitList;
		private System.Windows.Forms.ContextMenu contextMenuPrescription;
		private System.Windows.Forms.MenuItem menuItemPresNew;
		private System.Windows.Forms.MenuItem menuItemPresEdit;
		private System.Windows.Forms.MenuItem menuItemPresDelete;
		private System.Windows.Forms.ContextMenu contextMenuDrVoice;
		private System.Windows.Forms.MenuItem menuItemDrNew;
		private System.Windows.Forms.MenuItem menuItemDrEdit;
		private System.Windows.Forms.MenuItem menuItemDrDelete;
		private System.Windows.Forms.ContextMenu contextMenuAddInfo;
		private System.Windows.Forms.MenuItem menuItemAddInfoNew;
		private System.Windows.Forms.MenuItem menuItemAddInfoEdit;
		private System.Windows.Forms.MenuItem menuItemAddInfoDelete;
		private System.Windows.Forms.DateTimePicker dtpVisitDate;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stays ACTION_VIEW unless the constructor passes another value; in view mode OK only
		/// closes.
		/// </summary>
		int appAction = Constants.ACTION_VIEW;
		/// <summary>
		/// Visit number given to the constructor. SetValue uses it to fetch an existing visit; for
		/// ACTION_NEW, -1 is sent instead.
		/// </summary>
		int visitID = -1;
		/// <summary>
		/// Per-tab pending actions, one per grid. Each is set by its grid's context menu and read
		/// by that tab's OK button. It keeps its value after OK until the next menu choice.
		/// </summary>
		int prescriptionAction = -1;
		int drVoiceAction = -1;
		int additionalDetailAction = -1;
		// The rows that Edit or Delete loaded, so OK changes or removes that row and not the current one.
		int prescriptionIndex = -1;
		int drVoiceIndex = -1;
		int additionalDetailIndex = -1;

		/// <summary>
		/// Shared by LoadDefaultValues and SetValue for the "VISITTYP" master lookups.
		/// </summary>
		CommonDataLogic commonLogic = new CommonDataLogic();

        /// <summary>
        /// Only stores the action and visit number. Nothing is fetched until the Load event runs
        /// VisitDetail_Load, so both values must be passed here.
        /// </summary>
        public VisitDetail(int action, int visit)
        {
            InitializeComponent();
            appAction = action;
            visitID = visit;
        }

		/// <summary>
		/// Releases the designer container when disposing is true, then lets the base form release
		/// its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
				    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the menus, the four tab pages and their controls, and attaches every handler
		/// below. txtVisitNumber and the three path boxes are created disabled, so only code fills
		/// them: SetValue, the Browse handlers and the Load…TabValue methods.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemAction = new System.Windows.Forms.MenuItem();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.menuItemVisitList = new System.Windows.Forms.MenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabVisit = new System.Windows.Forms.TabPage();
            this.dtpVisitDate = new System.Windows.Forms.DateTimePicker();
            this.txtVisitDetail = new System.Windows.Forms.TextBox();
            this.lblVisitDetail = new System.Windows.Forms.Label();
            this.txtHospitalName = new System.Windows.Forms.TextBox();
            this.lblClinicName = new System.Windows.Forms.Label();
            this.txtDrName = new System.Windows.Forms.TextBox();
            this.lblDrName = new System.Windows.Forms.Label();
            this.cboVisitType = new System.Windows.Forms.ComboBox();
            this.lblVisitType = new System.Windows.Forms.Label();
            this.lblVisitDate = new System.Windows.Forms.Label();
            this.txtVisitNumber = new System.Windows.Forms.TextBox();
            this.lblVisitNumber = new System.Windows.Forms.Label();
            this.tabPrescription = new System.Windows.Forms.TabPage();
            this.btnPrescriptionOK = new System.Windows.Forms.Button();
            this.txtPrescriptionNote = new System.Windows.Forms.TextBox();
            this.lblPrescriptionNote = new System.Windows.Forms.Label();
            this.btnBrowsePrescription = new System.Windows.Forms.Button();
            this.txtPrescriptionImage = new System.Windows.Forms.TextBox();
            this.lblPrescription = new System.Windows.Forms.Label();
            this.dgPrescription = new System.Windows.Forms.DataGrid();
            this.contextMenuPrescription = new System.Windows.Forms.ContextMenu();
            this.menuItemPresNew = new System.Windows.Forms.MenuItem();
            this.menuItemPresEdit = new System.Windows.Forms.MenuItem();
            this.menuItemPresDelete = new System.Windows.Forms.MenuItem();
            this.tabVoice = new System.Windows.Forms.TabPage();
            this.btnDictationVoice = new System.Windows.Forms.Button();
            this.txtDrVoiceNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnBrowseDictation = new System.Windows.Forms.Button();
            this.txtDictation = new System.Windows.Forms.TextBox();
            this.lblDictation = new System.Windows.Forms.Label();
            this.dgDrVoice = new System.Windows.Forms.DataGrid();
            this.contextMenuDrVoice = new System.Windows.Forms.ContextMenu();
            this.menuItemDrNew = new System.Windows.Forms.MenuItem();
            this.menuItemDrEdit = new System.Windows.Forms.MenuItem();
            this.menuItemDrDelete = new System.Windows.Forms.MenuItem();
            this.tabPicture = new System.Windows.Forms.TabPage();
            this.btnAdditionalImageOK = new System.Windows.Forms.Button();
            this.txtAdditionalImageNote = new System.Windows.Forms.TextBox();
            this.lblAdditionalImageNote = new System.Windows.Forms.Label();
            this.dgAdditionalInfo = new System.Windows.Forms.DataGrid();
            this.contextMenuAddInfo = new System.Windows.Forms.ContextMenu();
            this.menuItemAddInfoNew = new System.Windows.Forms.MenuItem();
            this.menuItemAddInfoEdit = new System.Windows.Forms.MenuItem();
            this.menuItemAddInfoDelete = new System.Windows.Forms.MenuItem();
            this.btnAdditionalBrowse = new System.Windows.Forms.Button();
            this.txtAdditionalImage = new System.Windows.Forms.TextBox();
            this.lblAdditionalImage = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabControl.SuspendLayout();
            this.tabVisit.SuspendLayout();
            this.tabPrescription.SuspendLayout();
            this.tabVoice.SuspendLayout();
            this.tabPicture.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemAction);
            this.mainMenu.MenuItems.Add(this.menuItemVisitList);
            // 
            // menuItemAction
            // 
            this.menuItemAction.MenuItems.Add(this.menuItemOK);
            this.menuItemAction.MenuItems.Add(this.menuItemCancel);
            this.menuItemAction.Text = "Action";
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "OK";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // menuItemVisitList
            // 
            this.menuItemVisitList.Text = "Visit List";
            this.menuItemVisitList.Click += new System.EventHandler(this.menuItemVisitList_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabVisit);
            this.tabControl.Controls.Add(this.tabPrescription);
            this.tabControl.Controls.Add(this.tabVoice);
            this.tabControl.Controls.Add(this.tabPicture);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.None;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(240, 268);
            this.tabControl.TabIndex = 0;
            // 
            // tabVisit
            // 
            this.tabVisit.Controls.Add(this.dtpVisitDate);
            this.tabVisit.Controls.Add(this.txtVisitDetail);
            this.tabVisit.Controls.Add(this.lblVisitDetail);
            this.tabVisit.Controls.Add(this.txtHospitalName);
            this.tabVisit.Controls.Add(this.lblClinicName);
            this.tabVisit.Controls.Add(this.txtDrName);
            this.tabVisit.Controls.Add(this.lblDrName);
            this.tabVisit.Controls.Add(this.cboVisitType);
            this.tabVisit.Controls.Add(this.lblVisitType);
            this.tabVisit.Controls.Add(this.lblVisitDate);
            this.tabVisit.Controls.Add(this.txtVisitNumber);
            this.tabVisit.Controls.Add(this.lblVisitNumber);
            this.tabVisit.Location = new System.Drawing.Point(0, 0);
            this.tabVisit.Name = "tabVisit";
            this.tabVisit.Size = new System.Drawing.Size(240, 245);
            this.tabVisit.Text = "Visit Info";
            // 
            // dtpVisitDate
            // 
            this.dtpVisitDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpVisitDate.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            this.dtpVisitDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dtpVisitDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpVisitDate.Location = new System.Drawing.Point(82, 26);
            this.dtpVisitDate.Name = "dtpVisitDate";
            this.dtpVisitDate.Size = new System.Drawing.Size(155, 20);
            this.dtpVisitDate.TabIndex = 1;
            // 
            // txtVisitDetail
            // 
            this.txtVisitDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVisitDetail.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtVisitDetail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtVisitDetail.Location = new System.Drawing.Point(83, 124);
            this.txtVisitDetail.MaxLength = 500;
            this.txtVisitDetail.Multiline = true;
            this.txtVisitDetail.Name = "txtVisitDetail";
            this.txtVisitDetail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtVisitDetail.Size = new System.Drawing.Size(156, 118);
            this.txtVisitDetail.TabIndex = 5;
            // 
            // lblVisitDetail
            // 
            this.lblVisitDetail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitDetail.Location = new System.Drawing.Point(3, 126);
            this.lblVisitDetail.Name = "lblVisitDetail";
            this.lblVisitDetail.Size = new System.Drawing.Size(100, 20);
            this.lblVisitDetail.Text = "Visit Detail";
            // 
            // txtHospitalName
            // 
            this.txtHospitalName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHospitalName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtHospitalName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtHospitalName.Location = new System.Drawing.Point(115, 100);
            this.txtHospitalName.MaxLength = 100;
            this.txtHospitalName.Name = "txtHospitalName";
            this.txtHospitalName.Size = new System.Drawing.Size(123, 19);
            this.txtHospitalName.TabIndex = 4;
            // 
            // lblClinicName
            // 
            this.lblClinicName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblClinicName.Location = new System.Drawing.Point(3, 101);
            this.lblClinicName.Name = "lblClinicName";
            this.lblClinicName.Size = new System.Drawing.Size(117, 20);
            this.lblClinicName.Text = "Hospital/Clinic Name";
            // 
            // txtDrName
            // 
            this.txtDrName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtDrName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDrName.Location = new System.Drawing.Point(82, 76);
            this.txtDrName.MaxLength = 100;
            this.txtDrName.Name = "txtDrName";
            this.txtDrName.Size = new System.Drawing.Size(156, 19);
            this.txtDrName.TabIndex = 3;
            // 
            // lblDrName
            // 
            this.lblDrName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDrName.Location = new System.Drawing.Point(3, 77);
            this.lblDrName.Name = "lblDrName";
            this.lblDrName.Size = new System.Drawing.Size(100, 20);
            this.lblDrName.Text = "Dr. Name";
            // 
            // cboVisitType
            // 
            this.cboVisitType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboVisitType.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.cboVisitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVisitType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cboVisitType.Location = new System.Drawing.Point(82, 51);
            this.cboVisitType.Name = "cboVisitType";
            this.cboVisitType.Size = new System.Drawing.Size(156, 20);
            this.cboVisitType.TabIndex = 2;
            // 
            // lblVisitType
            // 
            this.lblVisitType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitType.Location = new System.Drawing.Point(4, 52);
            this.lblVisitType.Name = "lblVisitType";
            this.lblVisitType.Size = new System.Drawing.Size(100, 20);
            this.lblVisitType.Text = "Visit Type";
            // 
            // lblVisitDate
            // 
            this.lblVisitDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitDate.Location = new System.Drawing.Point(3, 29);
            this.lblVisitDate.Name = "lblVisitDate";
            this.lblVisitDate.Size = new System.Drawing.Size(100, 20);
            this.lblVisitDate.Text = "Visit Date";
            // 
            // txtVisitNumber
            // 
            this.txtVisitNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVisitNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtVisitNumber.Enabled = false;
            this.txtVisitNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtVisitNumber.Location = new System.Drawing.Point(82, 3);
            this.txtVisitNumber.Name = "txtVisitNumber";
            this.txtVisitNumber.Size = new System.Drawing.Size(156, 19);
            this.txtVisitNumber.TabIndex = 0;
            // 
            // lblVisitNumber
            // 
            this.lblVisitNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVisitNumber.Location = new System.Drawing.Point(3, 5);
            this.lblVisitNumber.Name = "lblVisitNumber";
            this.lblVisitNumber.Size = new System.Drawing.Size(100, 20);
            this.lblVisitNumber.Text = "Visit Number";
            // 
            // tabPrescription
            // 
            this.tabPrescription.Controls.Add(this.btnPrescriptionOK);
            this.tabPrescription.Controls.Add(this.txtPrescriptionNote);
            this.tabPrescription.Controls.Add(this.lblPrescriptionNote);
            this.tabPrescription.Controls.Add(this.btnBrowsePrescription);
            this.tabPrescription.Controls.Add(this.txtPrescriptionImage);
            this.tabPrescription.Controls.Add(this.lblPrescription);
            this.tabPrescription.Controls.Add(this.dgPrescription);
            this.tabPrescription.Location = new System.Drawing.Point(0, 0);
            this.tabPrescription.Name = "tabPrescription";
            this.tabPrescription.Size = new System.Drawing.Size(232, 242);
            this.tabPrescription.Text = "Prescription";
            // 
            // btnPrescriptionOK
            // 
            this.btnPrescriptionOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrescriptionOK.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnPrescriptionOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnPrescriptionOK.ForeColor = System.Drawing.Color.Black;
            this.btnPrescriptionOK.Location = new System.Drawing.Point(172, 50);
            this.btnPrescriptionOK.Name = "btnPrescriptionOK";
            this.btnPrescriptionOK.Size = new System.Drawing.Size(57, 20);
            this.btnPrescriptionOK.TabIndex = 9;
            this.btnPrescriptionOK.Text = "OK";
            this.btnPrescriptionOK.Click += new System.EventHandler(this.btnPrescriptionOK_Click);
            // 
            // txtPrescriptionNote
            // 
            this.txtPrescriptionNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrescriptionNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtPrescriptionNote.Location = new System.Drawing.Point(71, 26);
            this.txtPrescriptionNote.Name = "txtPrescriptionNote";
            this.txtPrescriptionNote.Size = new System.Drawing.Size(158, 19);
            this.txtPrescriptionNote.TabIndex = 8;
            // 
            // lblPrescriptionNote
            // 
            this.lblPrescriptionNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPrescriptionNote.Location = new System.Drawing.Point(3, 27);
            this.lblPrescriptionNote.Name = "lblPrescriptionNote";
            this.lblPrescriptionNote.Size = new System.Drawing.Size(70, 20);
            this.lblPrescriptionNote.Text = "Note";
            // 
            // btnBrowsePrescription
            // 
            this.btnBrowsePrescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowsePrescription.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnBrowsePrescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnBrowsePrescription.ForeColor = System.Drawing.Color.Black;
            this.btnBrowsePrescription.Location = new System.Drawing.Point(172, 3);
            this.btnBrowsePrescription.Name = "btnBrowsePrescription";
            this.btnBrowsePrescription.Size = new System.Drawing.Size(57, 20);
            this.btnBrowsePrescription.TabIndex = 7;
            this.btnBrowsePrescription.Text = "Browse";
            this.btnBrowsePrescription.Click += new System.EventHandler(this.btnBrowsePrescription_Click);
            // 
            // txtPrescriptionImage
            // 
            this.txtPrescriptionImage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtPrescriptionImage.Enabled = false;
            this.txtPrescriptionImage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtPrescriptionImage.Location = new System.Drawing.Point(71, 3);
            this.txtPrescriptionImage.Name = "txtPrescriptionImage";
            this.txtPrescriptionImage.Size = new System.Drawing.Size(107, 19);
            this.txtPrescriptionImage.TabIndex = 6;
            // 
            // lblPrescription
            // 
            this.lblPrescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPrescription.Location = new System.Drawing.Point(3, 3);
            this.lblPrescription.Name = "lblPrescription";
            this.lblPrescription.Size = new System.Drawing.Size(70, 20);
            this.lblPrescription.Text = "Prescription";
            // 
            // dgPrescription
            // 
            this.dgPrescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPrescription.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dgPrescription.ContextMenu = this.contextMenuPrescription;
            this.dgPrescription.Location = new System.Drawing.Point(0, 76);
            this.dgPrescription.Name = "dgPrescription";
            this.dgPrescription.Size = new System.Drawing.Size(232, 169);
            this.dgPrescription.TabIndex = 10;
            // 
            // contextMenuPrescription
            // 
            this.contextMenuPrescription.MenuItems.Add(this.menuItemPresNew);
            this.contextMenuPrescription.MenuItems.Add(this.menuItemPresEdit);
            this.contextMenuPrescription.MenuItems.Add(this.menuItemPresDelete);
            this.contextMenuPrescription.Popup += new System.EventHandler(this.contextMenuPrescription_Popup);
            // 
            // menuItemPresNew
            // 
            this.menuItemPresNew.Text = "New";
            this.menuItemPresNew.Click += new System.EventHandler(this.menuItemPresNew_Click);
            // 
            // menuItemPresEdit
            // 
            this.menuItemPresEdit.Text = "Edit";
            this.menuItemPresEdit.Click += new System.EventHandler(this.menuItemPresEdit_Click);
            // 
            // menuItemPresDelete
            // 
            this.menuItemPresDelete.Text = "Delete";
            this.menuItemPresDelete.Click += new System.EventHandler(this.menuItemPresDelete_Click);
            // 
            // tabVoice
            // 
            this.tabVoice.Controls.Add(this.btnDictationVoice);
            this.tabVoice.Controls.Add(this.txtDrVoiceNote);
            this.tabVoice.Controls.Add(this.lblNote);
            this.tabVoice.Controls.Add(this.btnBrowseDictation);
            this.tabVoice.Controls.Add(this.txtDictation);
            this.tabVoice.Controls.Add(this.lblDictation);
            this.tabVoice.Controls.Add(this.dgDrVoice);
            this.tabVoice.Location = new System.Drawing.Point(0, 0);
            this.tabVoice.Name = "tabVoice";
            this.tabVoice.Size = new System.Drawing.Size(232, 242);
            this.tabVoice.Text = "Dr. Voice";
            // 
            // btnDictationVoice
            // 
            this.btnDictationVoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDictationVoice.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnDictationVoice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnDictationVoice.ForeColor = System.Drawing.Color.Black;
            this.btnDictationVoice.Location = new System.Drawing.Point(172, 49);
            this.btnDictationVoice.Name = "btnDictationVoice";
            this.btnDictationVoice.Size = new System.Drawing.Size(57, 20);
            this.btnDictationVoice.TabIndex = 14;
            this.btnDictationVoice.Text = "OK";
            this.btnDictationVoice.Click += new System.EventHandler(this.btnDictationVoice_Click);
            // 
            // txtDrVoiceNote
            // 
            this.txtDrVoiceNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDrVoiceNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDrVoiceNote.Location = new System.Drawing.Point(60, 25);
            this.txtDrVoiceNote.Name = "txtDrVoiceNote";
            this.txtDrVoiceNote.Size = new System.Drawing.Size(169, 19);
            this.txtDrVoiceNote.TabIndex = 13;
            // 
            // lblNote
            // 
            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblNote.Location = new System.Drawing.Point(2, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(70, 18);
            this.lblNote.Text = "Note";
            // 
            // btnBrowseDictation
            // 
            this.btnBrowseDictation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseDictation.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnBrowseDictation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnBrowseDictation.ForeColor = System.Drawing.Color.Black;
            this.btnBrowseDictation.Location = new System.Drawing.Point(172, 2);
            this.btnBrowseDictation.Name = "btnBrowseDictation";
            this.btnBrowseDictation.Size = new System.Drawing.Size(57, 20);
            this.btnBrowseDictation.TabIndex = 12;
            this.btnBrowseDictation.Text = "Browse";
            this.btnBrowseDictation.Click += new System.EventHandler(this.btnBrowseDictation_Click);
            // 
            // txtDictation
            // 
            this.txtDictation.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtDictation.Enabled = false;
            this.txtDictation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtDictation.Location = new System.Drawing.Point(60, 2);
            this.txtDictation.Name = "txtDictation";
            this.txtDictation.Size = new System.Drawing.Size(118, 19);
            this.txtDictation.TabIndex = 11;
            // 
            // lblDictation
            // 
            this.lblDictation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDictation.Location = new System.Drawing.Point(2, 3);
            this.lblDictation.Name = "lblDictation";
            this.lblDictation.Size = new System.Drawing.Size(70, 18);
            this.lblDictation.Text = "Dictation";
            // 
            // dgDrVoice
            // 
            this.dgDrVoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgDrVoice.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dgDrVoice.ContextMenu = this.contextMenuDrVoice;
            this.dgDrVoice.Location = new System.Drawing.Point(0, 75);
            this.dgDrVoice.Name = "dgDrVoice";
            this.dgDrVoice.Size = new System.Drawing.Size(232, 170);
            this.dgDrVoice.TabIndex = 15;
            // 
            // contextMenuDrVoice
            // 
            this.contextMenuDrVoice.MenuItems.Add(this.menuItemDrNew);
            this.contextMenuDrVoice.MenuItems.Add(this.menuItemDrEdit);
            this.contextMenuDrVoice.MenuItems.Add(this.menuItemDrDelete);
            this.contextMenuDrVoice.Popup += new System.EventHandler(this.contextMenuDrVoice_Popup);
            // 
            // menuItemDrNew
            // 
            this.menuItemDrNew.Text = "New";
            this.menuItemDrNew.Click += new System.EventHandler(this.menuItemDrNew_Click);
            // 
            // menuItemDrEdit
            // 
            this.menuItemDrEdit.Text = "Edit";
            this.menuItemDrEdit.Click += new System.EventHandler(this.menuItemDrEdit_Click);
            // 
            // menuItemDrDelete
            // 
            this.menuItemDrDelete.Text = "Delete";
            this.menuItemDrDelete.Click += new System.EventHandler(this.menuItemDrDelete_Click);
            // 
            // tabPicture
            // 
            this.tabPicture.Controls.Add(this.btnAdditionalImageOK);
            this.tabPicture.Controls.Add(this.txtAdditionalImageNote);
            this.tabPicture.Controls.Add(this.lblAdditionalImageNote);
            this.tabPicture.Controls.Add(this.dgAdditionalInfo);
            this.tabPicture.Controls.Add(this.btnAdditionalBrowse);
            this.tabPicture.Controls.Add(this.txtAdditionalImage);
            this.tabPicture.Controls.Add(this.lblAdditionalImage);
            this.tabPicture.Location = new System.Drawing.Point(0, 0);
            this.tabPicture.Name = "tabPicture";
            this.tabPicture.Size = new System.Drawing.Size(232, 242);
            this.tabPicture.Text = "Additional Info";
            // 
            // btnAdditionalImageOK
            // 
            this.btnAdditionalImageOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalImageOK.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnAdditionalImageOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnAdditionalImageOK.ForeColor = System.Drawing.Color.Black;
            this.btnAdditionalImageOK.Location = new System.Drawing.Point(172, 49);
            this.btnAdditionalImageOK.Name = "btnAdditionalImageOK";
            this.btnAdditionalImageOK.Size = new System.Drawing.Size(57, 20);
            this.btnAdditionalImageOK.TabIndex = 19;
            this.btnAdditionalImageOK.Text = "OK";
            this.btnAdditionalImageOK.Click += new System.EventHandler(this.btnAdditionalImageOK_Click);
            // 
            // txtAdditionalImageNote
            // 
            this.txtAdditionalImageNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalImageNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtAdditionalImageNote.Location = new System.Drawing.Point(42, 25);
            this.txtAdditionalImageNote.Name = "txtAdditionalImageNote";
            this.txtAdditionalImageNote.Size = new System.Drawing.Size(187, 19);
            this.txtAdditionalImageNote.TabIndex = 18;
            // 
            // lblAdditionalImageNote
            // 
            this.lblAdditionalImageNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAdditionalImageNote.Location = new System.Drawing.Point(4, 27);
            this.lblAdditionalImageNote.Name = "lblAdditionalImageNote";
            this.lblAdditionalImageNote.Size = new System.Drawing.Size(32, 18);
            this.lblAdditionalImageNote.Text = "Note";
            // 
            // dgAdditionalInfo
            // 
            this.dgAdditionalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAdditionalInfo.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.dgAdditionalInfo.ContextMenu = this.contextMenuAddInfo;
            this.dgAdditionalInfo.Location = new System.Drawing.Point(0, 75);
            this.dgAdditionalInfo.Name = "dgAdditionalInfo";
            this.dgAdditionalInfo.Size = new System.Drawing.Size(232, 170);
            this.dgAdditionalInfo.TabIndex = 20;
            // 
            // contextMenuAddInfo
            // 
            this.contextMenuAddInfo.MenuItems.Add(this.menuItemAddInfoNew);
            this.contextMenuAddInfo.MenuItems.Add(this.menuItemAddInfoEdit);
            this.contextMenuAddInfo.MenuItems.Add(this.menuItemAddInfoDelete);
            this.contextMenuAddInfo.Popup += new System.EventHandler(this.contextMenuAddInfo_Popup);
            // 
            // menuItemAddInfoNew
            // 
            this.menuItemAddInfoNew.Text = "New";
            this.menuItemAddInfoNew.Click += new System.EventHandler(this.menuItemAddInfoNew_Click);
            // 
            // menuItemAddInfoEdit
            // 
            this.menuItemAddInfoEdit.Text = "Edit";
            this.menuItemAddInfoEdit.Click += new System.EventHandler(this.menuItemAddInfoEdit_Click);
            // 
            // menuItemAddInfoDelete
            // 
            this.menuItemAddInfoDelete.Text = "Delete";
            this.menuItemAddInfoDelete.Click += new System.EventHandler(this.menuItemAddInfoDelete_Click);
            // 
            // btnAdditionalBrowse
            // 
            this.btnAdditionalBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalBrowse.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.btnAdditionalBrowse.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.btnAdditionalBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnAdditionalBrowse.Location = new System.Drawing.Point(172, 2);
            this.btnAdditionalBrowse.Name = "btnAdditionalBrowse";
            this.btnAdditionalBrowse.Size = new System.Drawing.Size(57, 20);
            this.btnAdditionalBrowse.TabIndex = 17;
            this.btnAdditionalBrowse.Text = "Browse";
            this.btnAdditionalBrowse.Click += new System.EventHandler(this.btnAdditionalBrowse_Click);
            // 
            // txtAdditionalImage
            // 
            this.txtAdditionalImage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.txtAdditionalImage.Enabled = false;
            this.txtAdditionalImage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtAdditionalImage.Location = new System.Drawing.Point(42, 2);
            this.txtAdditionalImage.Name = "txtAdditionalImage";
            this.txtAdditionalImage.Size = new System.Drawing.Size(136, 19);
            this.txtAdditionalImage.TabIndex = 16;
            // 
            // lblAdditionalImage
            // 
            this.lblAdditionalImage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblAdditionalImage.Location = new System.Drawing.Point(4, 4);
            this.lblAdditionalImage.Name = "lblAdditionalImage";
            this.lblAdditionalImage.Size = new System.Drawing.Size(42, 18);
            this.lblAdditionalImage.Text = "Image";
            // 
            // VisitDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl);
            this.Menu = this.mainMenu;
            this.Name = "VisitDetail";
            this.Text = "Visit Detail";
            this.Load += new System.EventHandler(this.VisitDetail_Load);
            this.tabControl.ResumeLayout(false);
            this.tabVisit.ResumeLayout(false);
            this.tabPrescription.ResumeLayout(false);
            this.tabVoice.ResumeLayout(false);
            this.tabPicture.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Common User Defined Functions
		/// <summary>
		/// Throws if the master table is null or has fewer than two columns. SelectedIndex 0 also
		/// throws on an empty list. VisitDetail_Load catches any of these, and SetValue is then
		/// skipped.
		/// </summary>
		private void LoadDefaultValues()
		{
			DataTable visitType = commonLogic.GetMasterTable("VISITTYP");
			cboVisitType.DataSource = visitType;
			// Column 0 of the master table is the stored code and column 1 the text shown.
			// AddVistDetail reads the code from column 0 of the selected row.
			cboVisitType.ValueMember = visitType.Columns[0].ColumnName;
			cboVisitType.DisplayMember = visitType.Columns[1].ColumnName;
			cboVisitType.SelectedIndex=0;
		}

		/// <summary>
		/// Adds a title suffix from appAction and fetches the header and child tables for one visit
		/// number. It fills the Visit Info fields from header columns 1 to 6 and binds each child
		/// table to its grid. Example: ACTION_EDIT with visitID 12 gives the title "Visit Detail -
		/// Update" and queries with VisitNumber 12. ACTION_VIEW adds no suffix.
		/// </summary>
		private void SetValue()
		{
			VisitDataLogic visitLogic = new VisitDataLogic();
			VisitData visit = new VisitData();
			if(appAction==Constants.ACTION_NEW)
			{
				visit.VisitNumber = -1;
				this.Text = this.Text+" - New";
			}
			else
			{
				visit.VisitNumber = visitID;
			}
			// The three checks are independent, but appAction holds one value, so at most one
			// suffix is added.
			if(appAction==Constants.ACTION_EDIT)
			{
				this.Text = this.Text + " - Update";
			}
			if(appAction==Constants.ACTION_DELETE)
			{
				this.Text = this.Text + " - Delete";
			}

			// For a new visit the number is -1, but the three child tables are still fetched.
			// Every grid handler and save loop casts DataSource to DataTable and calls NewRow or
			// reads columns 1 and 2, so each query must return a table of that shape even when it
			// has no rows.
			DataTable visitData = visitLogic.GetVisitHeader(visit);
			DataTable prescriptionData = visitLogic.GetVisitPrescription(visit);
			DataTable drVoiceData = visitLogic.GetVisitDrVoice(visit);
			DataTable addDetailData = visitLogic.GetVisitAdditionalInfo(visit);

            // With no header row the fields keep their defaults and txtVisitNumber stays empty. A
            // later update or delete then fails in int.Parse, and menuItemOK_Click shows the
            // error.
            if ((visitData != null) && (visitData.Rows.Count > 0))
            {
                // Header column 0 is not shown. Column 1 is what the update and delete paths later
                // parse back as the visit number.
                txtVisitNumber.Text = visitData.Rows[0][1].ToString();
                // DateTime.Parse uses the current culture, so the stored value's string form must
                // be readable in that culture. Otherwise loading stops in VisitDetail_Load's
                // catch.
                dtpVisitDate.Value = DateTime.Parse(visitData.Rows[0][2].ToString());
                // The selection is made by matching the description text, not the code. The saved
                // type is later read back from SelectedItem, so this description must match a
                // DisplayMember entry exactly.
                cboVisitType.Text = commonLogic.GetDescriptionForCode("VISITTYP", visitData.Rows[0][3].ToString());
                txtDrName.Text = visitData.Rows[0][4].ToString();
                txtHospitalName.Text = visitData.Rows[0][5].ToString();
                txtVisitDetail.Text = visitData.Rows[0][6].ToString();
            }
            // The grids bind the returned tables themselves, so the tab OK handlers change these
            // same DataTable objects, and the save methods read them back.
            dgPrescription.DataSource = prescriptionData;
            dgDrVoice.DataSource = drVoiceData;
            dgAdditionalInfo.DataSource = addDetailData;
		}

		/// <summary>
		/// Checks the Visit Info fields in order: type, doctor, hospital, detail. It stops at the
		/// first failure, shows a message and focuses that control. The date is not checked.
		/// </summary>
		private bool ValidateForm()
		{
			int index = cboVisitType.SelectedIndex;
			// Index 0 is refused, so the first row returned for "VISITTYP" can never be saved as a
			// visit type. LoadDefaultValues selects that row, so a new visit must pick another
			// entry before OK succeeds.
			if(index.Equals(0))
			{	
				MessageBox.Show("Please Choose a visit type from the list.",Constants.MessageBoxCaption);
				cboVisitType.Focus();
				return false;
			}
			// Trim only decides emptiness; the untrimmed text is what gets saved.
			if(txtDrName.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Doctor Name.",Constants.MessageBoxCaption);
				txtDrName.Focus();
				return false;
			}
			if(txtHospitalName.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Hospital/Clinic Name.",Constants.MessageBoxCaption);
				txtHospitalName.Focus();
				return false;
			}
			if(txtVisitDetail.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter visit detail.",Constants.MessageBoxCaption);
				txtVisitDetail.Focus();
				return false;
			}
			return true;
		}

		#endregion

		#region Visit User Defined Functions
		/// <summary>
		/// Builds a VisitData from the form and the three grid tables and passes it to AddVisit. No
		/// VisitNumber is assigned here. If ValidateForm fails, nothing is gathered or sent.
		/// </summary>
		private void AddVistDetail()
		{
			VisitData visit = new VisitData();
			VisitDataLogic visitLogic = new VisitDataLogic();
			if(ValidateForm())
			{
				visit.VisitDate = dtpVisitDate.Value;
				visit.VisitType = ((DataRowView)cboVisitType.SelectedItem).Row.ItemArray[0].ToString();
				visit.ConsultantName = txtDrName.Text;
				visit.FacilityName = txtHospitalName.Text;
				visit.VisitDetail = txtVisitDetail.Text;
				// The grid tables are read by position: column 1 is the note and column 2 the file
				// path, and column 0 is never copied. Each child list is rebuilt from the table
				// and sent whole, so an empty table adds no children. The cast throws if
				// DataSource is not a DataTable, and that exception surfaces through
				// menuItemOK_Click.
				DataTable prescription = (DataTable)dgPrescription.DataSource;
				// Example: a prescription table with two rows adds two Prescription entries, in
				// row order.
				for(int count = 0;count<prescription.Rows.Count;count++)
				{
					Prescription visitPrescription = new Prescription();
					visitPrescription.Note = prescription.Rows[count][1].ToString();
					visitPrescription.PrescriptionDocument = prescription.Rows[count][2].ToString();
					visit.Prescription.Add(visitPrescription);
				}

				DataTable drVoice = (DataTable)dgDrVoice.DataSource;
				for(int count = 0;count<drVoice.Rows.Count;count++)
				{
					DoctorVoice voice = new DoctorVoice();
					voice.Note = drVoice.Rows[count][1].ToString();
					voice.DoctorVoiceComment = drVoice.Rows[count][2].ToString();
					visit.DrVoice.Add(voice);
				}

				DataTable additionalInfo = (DataTable)dgAdditionalInfo.DataSource;
				for(int count = 0;count<additionalInfo.Rows.Count;count++)
				{
					AdditionalInfo info = new AdditionalInfo();
					info.Note = additionalInfo.Rows[count][1].ToString();
					info.AdditionalInformationDocument = additionalInfo.Rows[count][2].ToString();
					visit.AdditionalInfo.Add(info);
				}

				visitLogic.AddVisit(visit);
				MessageBox.Show("Visit Details Added Successfully.",Constants.MessageBoxCaption);
				// The form closes only after AddVisit returns. A failed validation leaves it open
				// with the entries intact.
				this.Close();
			}
		}

		/// <summary>
		/// Gathers the same fields and child lists as AddVistDetail, adds the visit number, and
		/// sends it all to UpdateVisitDetail. Validation runs first, so an invalid form shows its
		/// message before int.Parse is reached.
		/// </summary>
		private void UpdateVistDetail()
		{
			VisitData visit = new VisitData();
			VisitDataLogic visitLogic = new VisitDataLogic();
			if(ValidateForm())
			{
				// The number comes from the text box filled by SetValue, not from visitID.
				visit.VisitNumber = int.Parse(txtVisitNumber.Text);
				visit.VisitDate = dtpVisitDate.Value;
				visit.VisitType = ((DataRowView)cboVisitType.SelectedItem).Row.ItemArray[0].ToString();
				visit.ConsultantName = txtDrName.Text;
				visit.FacilityName = txtHospitalName.Text;
				visit.VisitDetail = txtVisitDetail.Text;
				DataTable prescription = (DataTable)dgPrescription.DataSource;
				for(int count = 0;count<prescription.Rows.Count;count++)
				{
					Prescription visitPrescription = new Prescription();
					visitPrescription.Note = prescription.Rows[count][1].ToString();
					visitPrescription.PrescriptionDocument = prescription.Rows[count][2].ToString();
					visit.Prescription.Add(visitPrescription);
				}

				DataTable drVoice = (DataTable)dgDrVoice.DataSource;
				for(int count = 0;count<drVoice.Rows.Count;count++)
				{
					DoctorVoice voice = new DoctorVoice();
					voice.Note = drVoice.Rows[count][1].ToString();
					voice.DoctorVoiceComment = drVoice.Rows[count][2].ToString();
					visit.DrVoice.Add(voice);
				}

				DataTable additionalInfo = (DataTable)dgAdditionalInfo.DataSource;
				for(int count = 0;count<additionalInfo.Rows.Count;count++)
				{
					AdditionalInfo info = new AdditionalInfo();
					info.Note = additionalInfo.Rows[count][1].ToString();
					info.AdditionalInformationDocument = additionalInfo.Rows[count][2].ToString();
					visit.AdditionalInfo.Add(info);
				}
				visitLogic.UpdateVisitDetail(visit);
				MessageBox.Show("Details Updated Successfully.",Constants.MessageBoxCaption);
				this.Close();
			}
		}

		/// <summary>
		/// No ValidateForm here: only the visit number is sent, whatever the other fields hold. The
		/// Yes/No confirmation happens in menuItemOK_Click before this is called.
		/// </summary>
		private void DeleteVisitDetail()
		{
			VisitData visit = new VisitData();
			VisitDataLogic visitLogic = new VisitDataLogic();
			// As in UpdateVistDetail, the number is taken from the text box. An empty box throws
			// here before DeleteVisit is reached.
			visit.VisitNumber = int.Parse(txtVisitNumber.Text);
			visitLogic.DeleteVisit(visit);
			MessageBox.Show("Visit Details Deleted Successfully.",Constants.MessageBoxCaption);
			this.Close();
		}
        #endregion
        #region Prescription User Defined Functions
		/// <summary>
		/// Locks or unlocks the note box, Browse and OK together. The path box stays disabled from
		/// the designer and is filled only by Browse or LoadPrescriptionTabValue.
		/// </summary>
		private void EnablePrescriptionTab(bool value)
		{
			txtPrescriptionNote.Enabled = value;
			btnBrowsePrescription.Enabled = value;
			btnPrescriptionOK.Enabled = value;
		}

		/// <summary>
		/// Empties both entry boxes. prescriptionAction and prescriptionIndex are left unchanged.
		/// </summary>
		private void ClearPrescriptionTab()
		{
			txtPrescriptionImage.Text = string.Empty;
			txtPrescriptionNote.Text = string.Empty;
		}

		/// <summary>
		/// Column 1 goes to the note and column 2 to the path: the same positions the save loops
		/// read.
		/// </summary>
		private void LoadPrescriptionTabValue(DataRow dr)
		{
			txtPrescriptionNote.Text = dr[1].ToString();
			txtPrescriptionImage.Text = dr[2].ToString();
		}

		/// <summary>
		/// Only the path is required; an empty note is accepted and saved as empty text.
		/// </summary>
		private bool ValidatePrescriptionTab()
		{
			if(txtPrescriptionImage.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Select Valid file path.",Constants.MessageBoxCaption);
				txtPrescriptionImage.Focus();
				return false;
			}
			return true;
		}
        #endregion
        #region Dr.voice User Defined Functions
		/// <summary>
		/// Same locking rule as EnablePrescriptionTab, for the Dr. Voice entry controls.
		/// </summary>
		private void EnableDrVoiceTab(bool value)
		{
			txtDrVoiceNote.Enabled = value;
			btnBrowseDictation.Enabled = value;
			btnDictationVoice.Enabled = value;
		}

		/// <summary>
		/// Empties the dictation path and note. drVoiceAction and drVoiceIndex are left unchanged.
		/// </summary>
		private void ClearDrVoiceTab()
		{
			txtDictation.Text = string.Empty;
			txtDrVoiceNote.Text = string.Empty;
		}

		/// <summary>
		/// Column 2 is the dictation path and column 1 the note, matching the positions the save
		/// loops read.
		/// </summary>
		private void LoadDrVoiceTabValue(DataRow dr)
		{
			txtDictation.Text = dr[2].ToString();
			txtDrVoiceNote.Text = dr[1].ToString();
		}

		/// <summary>
		/// Only the dictation path is required; the note may be empty.
		/// </summary>
		private bool ValidateDrVoiceTab()
		{
			if(txtDictation.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Select Valid file path.",Constants.MessageBoxCaption);
				txtDictation.Focus();
				return false;
			}
			return true;
		}
        #endregion
        #region Additional information tag
		/// <summary>
		/// Same locking rule as the other tabs, for the Additional Info entry controls.
		/// </summary>
		private void EnableAdditionalTab(bool value)
		{
			txtAdditionalImageNote.Enabled = value;
			btnAdditionalBrowse.Enabled = value;
			btnAdditionalImageOK.Enabled = value;
		}

		/// <summary>
		/// Empties the image path and note. additionalDetailAction and additionalDetailIndex are
		/// left unchanged.
		/// </summary>
		private void ClearAdditionalTab()
		{
			txtAdditionalImage.Text = string.Empty;
			txtAdditionalImageNote.Text = string.Empty;
		}

		/// <summary>
		/// Column 2 is the document path and column 1 the note, matching the save loops.
		/// </summary>
		private void LoadAdditionalTabValue(DataRow dr)
		{
			txtAdditionalImage.Text = dr[2].ToString();
			txtAdditionalImageNote.Text = dr[1].ToString();
		}

		/// <summary>
		/// Only the image path is required; the note may be empty.
		/// </summary>
		private bool ValidateAdditionalInfoTab()
		{
			if(txtAdditionalImage.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Select Valid file path.",Constants.MessageBoxCaption);
				txtAdditionalImage.Focus();
				return false;
			}
			return true;
		}
		#endregion

		#region Events
		/// <summary>
		/// Any exception is shown as a message and the remaining calls are skipped. The entry
		/// controls then keep their designer state, and a grid may be left without a DataSource.
		/// </summary>
		private void VisitDetail_Load(object sender, System.EventArgs e)
		{
			try
			{
				// LoadDefaultValues must run before SetValue, because SetValue picks the visit
				// type by text and needs the list bound first. The entry controls start disabled
				// until New, Edit or Delete is chosen from a grid's context menu.
				LoadDefaultValues();
				SetValue();
				EnablePrescriptionTab(false);
				EnableDrVoiceTab(false);
				EnableAdditionalTab(false);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Dispatches on appAction. Any exception from the save paths, such as a failed cast or
		/// int.Parse, is caught, and the form stays open with its entries.
		/// </summary>
		private void menuItemOK_Click(object sender, System.EventArgs e)
		{
			try
			{
			Cursor.Current = Cursors.WaitCursor;
			if(appAction==Constants.ACTION_NEW)
			{
				AddVistDetail();
			}
			else if(appAction==Constants.ACTION_EDIT)
			{
				UpdateVistDetail();
			}
			else if(appAction==Constants.ACTION_DELETE)
			{
				DialogResult deleteConfirm = MessageBox.Show("Are your sure, You want to delete this detail?",Constants.MessageBoxCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
				// Only an explicit No cancels. Button2 makes No the default button.
				if(deleteConfirm != DialogResult.No)
				{
					DeleteVisitDetail();
				}
			}
			else
			{
				// Any other action, including the ACTION_VIEW default, closes the form without
				// saving.
				Cursor.Current = Cursors.Default;
				this.Close();
			}
			// The wait cursor is cleared on every path, including after Add, Update or Delete has
			// closed the form.
			Cursor.Current = Cursors.Default;
			}
			catch(Exception ex)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Closes without calling any save method, so grid changes made in this form are not
		/// written.
		/// </summary>
		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption);
			}
		}

		private void menuItemVisitList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Hide keeps the form and its unsaved edits alive; only Close ends it.
				this.Hide();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Runs each time the menu opens, so Edit and Delete follow the current row count. If the
		/// grid was never bound, the cast gives null, Rows throws, and the catch shows the message.
		/// New is never disabled here.
		/// </summary>
		private void contextMenuPrescription_Popup(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dataSource = (DataTable)dgPrescription.DataSource;
				if(dataSource.Rows.Count<=0)
				{
					// MenuItems[1] and [2] are Edit and Delete, by the order they are added in
					// InitializeComponent. With no rows they are disabled, so the Edit and Delete
					// handlers never index an empty table.
					contextMenuPrescription.MenuItems[1].Enabled = false;
					contextMenuPrescription.MenuItems[2].Enabled = false;
				}
				else
				{
					contextMenuPrescription.MenuItems[1].Enabled = true;
					contextMenuPrescription.MenuItems[2].Enabled = true;
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Same rule as the prescription menu: Edit and Delete are enabled only when the Dr. Voice
		/// table has rows.
		/// </summary>
		private void contextMenuDrVoice_Popup(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dataSource = (DataTable)dgDrVoice.DataSource;
				if(dataSource.Rows.Count<=0)
				{
					contextMenuDrVoice.MenuItems[1].Enabled = false;
					contextMenuDrVoice.MenuItems[2].Enabled = false;
				}
				else
				{
					contextMenuDrVoice.MenuItems[1].Enabled = true;
					contextMenuDrVoice.MenuItems[2].Enabled = true;
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Same rule for the Additional Info grid: Edit and Delete need at least one row.
		/// </summary>
		private void contextMenuAddInfo_Popup(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dataSource = (DataTable)dgAdditionalInfo.DataSource;
				if(dataSource.Rows.Count<=0)
				{
					contextMenuAddInfo.MenuItems[1].Enabled = false;
					contextMenuAddInfo.MenuItems[2].Enabled = false;
				}
				else
				{
					contextMenuAddInfo.MenuItems[1].Enabled = true;
					contextMenuAddInfo.MenuItems[2].Enabled = true;
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}
		}

		private void menuItemPresNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This field decides which branch btnPrescriptionOK_Click takes. It stays -1,
				// which matches no branch, until one of these menu items runs.
				prescriptionAction = Constants.ACTION_NEW;
				EnablePrescriptionTab(true);
				// Clearing after enabling leaves New with an empty path, so the tab's OK refuses
				// until Browse fills it.
				ClearPrescriptionTab();
				btnPrescriptionOK.Text = "Add";
				btnBrowsePrescription.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Loads the current row into the entry boxes and unlocks them. Nothing in the table
		/// changes until the tab's OK button is pressed.
		/// </summary>
		private void menuItemPresEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				prescriptionAction = Constants.ACTION_EDIT;
				// OK changes this row, even if another row is current by then.
				prescriptionIndex = dgPrescription.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgPrescription.DataSource;
				DataRow dr = dataSource.Rows[prescriptionIndex];
				LoadPrescriptionTabValue(dr);
				EnablePrescriptionTab(true);
				btnBrowsePrescription.Focus();
				btnPrescriptionOK.Text = "Update";
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Loads the row only to show what will be removed; the row stays in the table until OK.
		/// </summary>
		private void menuItemPresDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				prescriptionAction = Constants.ACTION_DELETE;
				prescriptionIndex = dgPrescription.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgPrescription.DataSource;
				DataRow dr = dataSource.Rows[prescriptionIndex];
				LoadPrescriptionTabValue(dr);
				// Note and Browse stay locked for a delete. Only the OK button is re-enabled, so
				// the loaded row can be confirmed.
				EnablePrescriptionTab(false);
				btnPrescriptionOK.Text = "Delete";
				btnPrescriptionOK.Enabled = true;
				btnPrescriptionOK.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Validation runs for every action, so the path box must hold text even for a delete.
		/// LoadPrescriptionTabValue fills it from column 2 of the chosen row.
		/// </summary>
		private void btnPrescriptionOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(ValidatePrescriptionTab())
				{
					DataTable dataSource = (DataTable)dgPrescription.DataSource;
					if(prescriptionAction==Constants.ACTION_NEW)
					{
						// NewRow takes the table's schema. Only columns 1 and 2 are filled here,
						// and other columns keep their defaults.
						DataRow dr = dataSource.NewRow();
						dr[2] = txtPrescriptionImage.Text;
						dr[1] = txtPrescriptionNote.Text;
						dataSource.Rows.Add(dr);
					}
					if(prescriptionAction==Constants.ACTION_EDIT)
					{
						DataRow dr = dataSource.Rows[prescriptionIndex];
						dr[2] = txtPrescriptionImage.Text;
						dr[1] = txtPrescriptionNote.Text;
					}
					if(prescriptionAction==Constants.ACTION_DELETE)
					{
						// RemoveAt drops the row from the table outright, so the save loops never
						// see it.
						dataSource.Rows.RemoveAt(prescriptionIndex);
					}
					// Afterwards the entry controls are emptied and locked again, so each change
					// needs a fresh New, Edit or Delete from the context menu.
					dgPrescription.DataSource = dataSource;
					ClearPrescriptionTab();
					EnablePrescriptionTab(false);
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message, Constants.MessageBoxCaption);
			}
		}

		private void btnBrowsePrescription_Click(object sender, System.EventArgs e)
		{
			// The same openFileDialog serves all three tabs, so its settings and last file name
			// carry over between them.
			if(openFileDialog.ShowDialog()==DialogResult.OK)
			{
				txtPrescriptionImage.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Mirrors menuItemPresNew for the Dr. Voice tab. It sets drVoiceAction to ACTION_NEW,
		/// unlocks and clears the entry controls, and relabels OK as Add.
		/// </summary>
		private void menuItemDrNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				drVoiceAction = Constants.ACTION_NEW;
				EnableDrVoiceTab(true);
				ClearDrVoiceTab();
				btnDictationVoice.Text = "Add";
				btnBrowseDictation.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Stores the current grid row in drVoiceIndex, so OK updates that row, and loads it into
		/// the entry boxes.
		/// </summary>
		private void menuItemDrEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				drVoiceAction = Constants.ACTION_EDIT;
				drVoiceIndex = dgDrVoice.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgDrVoice.DataSource;
				DataRow dr = dataSource.Rows[drVoiceIndex];
				LoadDrVoiceTabValue(dr);
				EnableDrVoiceTab(true);
				btnDictationVoice.Text = "Update";
				btnBrowseDictation.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Loads the chosen row and leaves only the OK button usable, labelled Delete, as on the
		/// prescription tab.
		/// </summary>
		private void menuItemDrDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				drVoiceAction = Constants.ACTION_DELETE;
				drVoiceIndex = dgDrVoice.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgDrVoice.DataSource;
				DataRow dr = dataSource.Rows[drVoiceIndex];
				LoadDrVoiceTabValue(dr);
				EnableDrVoiceTab(false);
				btnDictationVoice.Text = "Delete";
				btnDictationVoice.Enabled = true;
				btnDictationVoice.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Validation needs a dictation path for every action, including Delete, where
		/// LoadDrVoiceTabValue supplied it. Afterwards the controls are cleared and locked, so the
		/// next change needs a new menu choice.
		/// </summary>
		private void btnDictationVoice_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(ValidateDrVoiceTab())
				{
					DataTable dataSource = (DataTable)dgDrVoice.DataSource;
					if(drVoiceAction==Constants.ACTION_NEW)
					{
						DataRow dr = dataSource.NewRow();
						// These named columns must be the same columns the save loops read at
						// positions 2 and 1. Renaming or reordering the table's columns breaks one
						// side or the other.
						dr["DoctorVoiceComment"] = txtDictation.Text;
						dr["Note"] = txtDrVoiceNote.Text;
						dataSource.Rows.Add(dr);
					}
					if(drVoiceAction==Constants.ACTION_EDIT)
					{
						DataRow dr = dataSource.Rows[drVoiceIndex];
						dr["DoctorVoiceComment"] = txtDictation.Text;
						dr["Note"] = txtDrVoiceNote.Text;
					}
					if(drVoiceAction==Constants.ACTION_DELETE)
					{
						// Example: with drVoiceIndex 0 and two rows, the first row is removed and
						// the former second row becomes row 0.
						dataSource.Rows.RemoveAt(drVoiceIndex);
					}
					dgDrVoice.DataSource = dataSource;
					ClearDrVoiceTab();
					EnableDrVoiceTab(false);
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Fills the dictation path from the shared dialog. If the dialog is cancelled, the
		/// previous path stays.
		/// </summary>
		private void btnBrowseDictation_Click(object sender, System.EventArgs e)
		{
			try
			{	
				if(openFileDialog.ShowDialog()==DialogResult.OK)
				{
					txtDictation.Text = openFileDialog.FileName;
				}
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Mirrors the other New handlers: sets additionalDetailAction, unlocks and clears the
		/// entry controls, and relabels OK as Add.
		/// </summary>
		private void menuItemAddInfoNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				additionalDetailAction = Constants.ACTION_NEW;
				EnableAdditionalTab(true);
				ClearAdditionalTab();
				btnAdditionalImageOK.Text = "Add";
				btnAdditionalBrowse.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Stores the current row in additionalDetailIndex and loads it for editing. OK then writes
		/// back to that row by column name.
		/// </summary>
		private void menuItemAddInfoEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				additionalDetailAction = Constants.ACTION_EDIT;
				additionalDetailIndex = dgAdditionalInfo.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgAdditionalInfo.DataSource;
				DataRow dr = dataSource.Rows[additionalDetailIndex];
				LoadAdditionalTabValue(dr);
				EnableAdditionalTab(true);
				btnAdditionalImageOK.Text = "Update";
				btnAdditionalBrowse.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Loads the row to be removed and leaves only the OK button enabled, labelled Delete.
		/// </summary>
		private void menuItemAddInfoDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				additionalDetailAction = Constants.ACTION_DELETE;
				additionalDetailIndex = dgAdditionalInfo.CurrentRowIndex;
				DataTable dataSource = (DataTable)dgAdditionalInfo.DataSource;
				DataRow dr = dataSource.Rows[additionalDetailIndex];
				LoadAdditionalTabValue(dr);
				EnableAdditionalTab(false);
				btnAdditionalImageOK.Text = "Delete";
				btnAdditionalImageOK.Enabled = true;
				btnAdditionalImageOK.Focus();
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Same flow as the Dr. Voice OK handler. The path must be present for every action, and
		/// the named columns here must be the ones the save loops read at positions 2 and 1.
		/// </summary>
		private void btnAdditionalImageOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(ValidateAdditionalInfoTab())
				{
					DataTable dataSource = (DataTable)dgAdditionalInfo.DataSource;
					if(additionalDetailAction==Constants.ACTION_NEW)
					{
						DataRow dr = dataSource.NewRow();
						dr["AdditionalInformationDocument"] = txtAdditionalImage.Text;
						dr["Note"] = txtAdditionalImageNote.Text;
						dataSource.Rows.Add(dr);
					}
					if(additionalDetailAction==Constants.ACTION_EDIT)
					{
						DataRow dr = dataSource.Rows[additionalDetailIndex];
						dr["AdditionalInformationDocument"] = txtAdditionalImage.Text;
						dr["Note"] = txtAdditionalImageNote.Text;
					}
					if(additionalDetailAction==Constants.ACTION_DELETE)
					{
						// Example: deleting index 2 from three rows leaves the first two, which
						// are all that AddVistDetail or UpdateVistDetail later send.
						dataSource.Rows.RemoveAt(additionalDetailIndex);
					}
					dgAdditionalInfo.DataSource = dataSource;
					ClearAdditionalTab();
					EnableAdditionalTab(false);
				}
			}
			catch(Exception f)
			{
				MessageBox.Show(f.Message, Constants.MessageBoxCaption);
			}
		}

		/// <summary>
		/// Fills the image path from the shared dialog. If the dialog is cancelled, the previous
		/// path is kept.
		/// </summary>
		private void btnAdditionalBrowse_Click(object sender, System.EventArgs e)
		{
			try
			{	
				if(openFileDialog.ShowDialog()==DialogResult.OK)
				{
					txtAdditionalImage.Text= openFileDialog.FileName;
				}
			}
			catch(Exception p)
			{
				MessageBox.Show(p.Message, Constants.MessageBoxCaption);
			}
		}
        #endregion
    }
}
