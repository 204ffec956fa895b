/*
 * Edits one person's record across four tabs: personal fields, address rows, other-detail fields
 * and hospital/clinic ID rows. On load, the combos are bound to master tables through
 * CommonDataLogic, and SetValue fills the fields and binds the address and ID DataTables to the
 * two grids. Each grid's context menu stores a pending action and row index, then unlocks or fills
 * the entry fields. The tab's OK button validates those fields and applies the action to the
 * in-memory table. The Update menu validates the whole form, copies the fields and every grid row
 * into one PersonalData, and hands it to PersonalDetailLogic.UpdateDetail.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CALTENIA.Common;
using CALTENIA.DataLogic;

namespace CALTENIA
{
	/// <summary>
	/// Form for editing the single personal record, its address rows and its hospital/clinic ID
	/// rows. The two grids hold in-memory DataTables. Only the Update menu item sends changes on
	/// through PersonalDetailLogic.UpdateDetail.
	/// </summary>
	public class PersonalDetail : System.Windows.Forms.Form
	{
		#region Controls
		
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPersonal;
		private System.Windows.Forms.TabPage tabAddress;
		private System.Windows.Forms.Label lblDOB;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblDrivingLicense;
		private System.Windows.Forms.Label lblSSN;
		private System.Windows.Forms.Label lblMartialStatus;
		private System.Windows.Forms.Label lblGender;
		private System.Windows.Forms.TabPage tabOther;
		private System.Windows.Forms.TextBox txtDrivingLicense;
		private System.Windows.Forms.TextBox txtSSN;
		private System.Windows.Forms.ComboBox cboMartialStatus;
		private System.Windows.Forms.ComboBox cboGender;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblNationality;
		private System.Windows.Forms.ComboBox cboNationality;
		private System.Windows.Forms.TextBox txtStreet1;
		private System.Windows.Forms.ComboBox cboAddressType;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblZip;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.Label lblStreet2;
		private System.Windows.Forms.Label lblStreet1;
		private System.Windows.Forms.Label lblAddressType;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.TextBox txtCountry;
		private System.Windows.Forms.TextBox txtZip;
		private System.Windows.Forms.TextBox txtState;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtStreet2;
		private System.Windows.Forms.TextBox txtBloodGroup;
		private System.Windows.Forms.Label lblBloodGroup;
		private System.Windows.Forms.TextBox txtAlergic;
		private System.Windows.Forms.Label lblAlergic;
		private System.Windows.Forms.Label lblPrimaryLanguage;
		private System.Windows.Forms.Label lblAlias;
		private System.Windows.Forms.Label lblMotherName;
		private System.Windows.Forms.TabPage tabOtherIds;
		private System.Windows.Forms.DataGrid dgOtherIDs;
		private System.Windows.Forms.TextBox txtHospitalID;
		private System.Windows.Forms.TextBox txtHospitalName;
		private System.Windows.Forms.Label lblHospitalID;
		private System.Windows.Forms.Label lblHospitalName;
		private System.Windows.Forms.TextBox txtPrimaryLanguage;
		private System.Windows.Forms.TextBox txtAlias;
		private System.Windows.Forms.TextBox txtMothersName;
		private System.Windows.Forms.MenuItem menuItemAction;
		private System.Windows.Forms.MenuItem menuItemUpdate;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.MenuItem menuItemHome;
		private System.Windows.Forms.Button btnOtherIDsOK;
		private System.Windows.Forms.ContextMenu contextMenuAddr;
		private System.Windows.Forms.MenuItem menuItemAddresNew;
		private System.Windows.Forms.MenuItem menuItemAddresEdit;
		private System.Windows.Forms.MenuItem menuItemAddresDelete;
		private System.Windows.Forms.Button btnAddressOK;
		private System.Windows.Forms.ContextMenu contextMenuIDs;
		private System.Windows.Forms.MenuItem menuItemIDsNew;
		private System.Windows.Forms.MenuItem menuItemIDsEdit;
		private System.Windows.Forms.MenuItem menuItemIDsDelete;
		private System.Windows.Forms.TextBox txtPatientID;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.DataGrid dgAddress;
		private System.Windows.Forms.DateTimePicker dtpDOB;

		#endregion
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the pending grid action (Constants.ACTION_NEW, ACTION_EDIT or ACTION_DELETE). It
		/// starts at -1, which matches none of them, and the OK buttons stay disabled until a
		/// context-menu item sets it.
		/// </summary>
		int addressAction = -1;
		/// <summary>
		/// Same role as addressAction, for the Other IDs grid and its OK button.
		/// </summary>
		int otherIDsAction = -1;
		// The rows that Edit or Delete loaded, so OK changes or removes that row and not the current one.
		int addressIndex = -1;
		/// <summary>
		/// Row index that Edit or Delete loaded from the Other IDs grid, used by
		/// btnOtherIDsOK_Click.
		/// </summary>
		int otherIDsIndex = -1;
		
		/// <summary>
		/// Shared by LoadDefaultValue, which binds the combos, and SetValue, which turns stored
		/// codes into the display text the combos are matched by.
		/// </summary>
		CommonDataLogic comDataLogic = new CommonDataLogic();

		#region Constructor & Distructor

		/// <summary>
		/// Only builds the controls. Data is loaded later by the Load handler, so the grids have no
		/// DataSource until PersonalDetail_Load has run.
		/// </summary>
		public PersonalDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the container only on explicit disposal (disposing true). Base disposal then
		/// releases the form and its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates every control, wires the menu, button and context-menu Popup handlers, and lays
		/// out the four tab pages. The order in which New, Edit and Delete are added to each
		/// context menu fixes the item indexes the Popup handlers enable and disable.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemAction = new System.Windows.Forms.MenuItem();
			this.menuItemUpdate = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.menuItemHome = new System.Windows.Forms.MenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPersonal = new System.Windows.Forms.TabPage();
			this.dtpDOB = new System.Windows.Forms.DateTimePicker();
			this.txtPatientID = new System.Windows.Forms.TextBox();
			this.lblID = new System.Windows.Forms.Label();
			this.txtBloodGroup = new System.Windows.Forms.TextBox();
			this.lblBloodGroup = new System.Windows.Forms.Label();
			this.txtAlergic = new System.Windows.Forms.TextBox();
			this.lblAlergic = new System.Windows.Forms.Label();
			this.cboNationality = new System.Windows.Forms.ComboBox();
			this.txtDrivingLicense = new System.Windows.Forms.TextBox();
			this.txtSSN = new System.Windows.Forms.TextBox();
			this.cboMartialStatus = new System.Windows.Forms.ComboBox();
			this.cboGender = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblNationality = new System.Windows.Forms.Label();
			this.lblDrivingLicense = new System.Windows.Forms.Label();
			this.lblSSN = new System.Windows.Forms.Label();
			this.lblMartialStatus = new System.Windows.Forms.Label();
			this.lblGender = new System.Windows.Forms.Label();
			this.lblDOB = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.tabAddress = new System.Windows.Forms.TabPage();
			this.btnAddressOK = new System.Windows.Forms.Button();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.txtCountry = new System.Windows.Forms.TextBox();
			this.txtZip = new System.Windows.Forms.TextBox();
			this.txtState = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtStreet2 = new System.Windows.Forms.TextBox();
			this.txtStreet1 = new System.Windows.Forms.TextBox();
			this.cboAddressType = new System.Windows.Forms.ComboBox();
			this.lblFax = new System.Windows.Forms.Label();
			this.lblPhone = new System.Windows.Forms.Label();
			this.lblZip = new System.Windows.Forms.Label();
			this.lblCountry = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblStreet2 = new System.Windows.Forms.Label();
			this.lblStreet1 = new System.Windows.Forms.Label();
			this.lblAddressType = new System.Windows.Forms.Label();
			this.dgAddress = new System.Windows.Forms.DataGrid();
			this.contextMenuAddr = new System.Windows.Forms.ContextMenu();
			this.menuItemAddresNew = new System.Windows.Forms.MenuItem();
			this.menuItemAddresEdit = new System.Windows.Forms.MenuItem();
			this.menuItemAddresDelete = new System.Windows.Forms.MenuItem();
			this.tabOther = new System.Windows.Forms.TabPage();
			this.txtPrimaryLanguage = new System.Windows.Forms.TextBox();
			this.txtAlias = new System.Windows.Forms.TextBox();
			this.txtMothersName = new System.Windows.Forms.TextBox();
			this.lblPrimaryLanguage = new System.Windows.Forms.Label();
			this.lblAlias = new System.Windows.Forms.Label();
			this.lblMotherName = new System.Windows.Forms.Label();
			this.tabOtherIds = new System.Windows.Forms.TabPage();
			this.btnOtherIDsOK = new System.Windows.Forms.Button();
			this.dgOtherIDs = new System.Windows.Forms.DataGrid();
			this.contextMenuIDs = new System.Windows.Forms.ContextMenu();
			this.menuItemIDsNew = new System.Windows.Forms.MenuItem();
			this.menuItemIDsEdit = new System.Windows.Forms.MenuItem();
			this.menuItemIDsDelete = new System.Windows.Forms.MenuItem();
			this.txtHospitalID = new System.Windows.Forms.TextBox();
			this.txtHospitalName = new System.Windows.Forms.TextBox();
			this.lblHospitalID = new System.Windows.Forms.Label();
			this.lblHospitalName = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tabPersonal.SuspendLayout();
			this.tabAddress.SuspendLayout();
			this.tabOther.SuspendLayout();
			this.tabOtherIds.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemAction);
			this.mainMenu.MenuItems.Add(this.menuItemHome);
			// 
			// menuItemAction
			// 
			this.menuItemAction.MenuItems.Add(this.menuItemUpdate);
			this.menuItemAction.MenuItems.Add(this.menuItemClose);
			this.menuItemAction.Text = "Action";
			// 
			// menuItemUpdate
			// 
			this.menuItemUpdate.Text = "Update";
			this.menuItemUpdate.Click += new System.EventHandler(this.menuItemUpdate_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Text = "Cancel";
			this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// menuItemHome
			// 
			this.menuItemHome.Text = "Home";
			this.menuItemHome.Click += new System.EventHandler(this.menuItemHome_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPersonal);
			this.tabControl.Controls.Add(this.tabAddress);
			this.tabControl.Controls.Add(this.tabOther);
			this.tabControl.Controls.Add(this.tabOtherIds);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(240, 268);
			this.tabControl.TabIndex = 0;
			// 
			// tabPersonal
			// 
			this.tabPersonal.Controls.Add(this.dtpDOB);
			this.tabPersonal.Controls.Add(this.txtPatientID);
			this.tabPersonal.Controls.Add(this.lblID);
			this.tabPersonal.Controls.Add(this.txtBloodGroup);
			this.tabPersonal.Controls.Add(this.lblBloodGroup);
			this.tabPersonal.Controls.Add(this.txtAlergic);
			this.tabPersonal.Controls.Add(this.lblAlergic);
			this.tabPersonal.Controls.Add(this.cboNationality);
			this.tabPersonal.Controls.Add(this.txtDrivingLicense);
			this.tabPersonal.Controls.Add(this.txtSSN);
			this.tabPersonal.Controls.Add(this.cboMartialStatus);
			this.tabPersonal.Controls.Add(this.cboGender);
			this.tabPersonal.Controls.Add(this.txtName);
			this.tabPersonal.Controls.Add(this.lblNationality);
			this.tabPersonal.Controls.Add(this.lblDrivingLicense);
			this.tabPersonal.Controls.Add(this.lblSSN);
			this.tabPersonal.Controls.Add(this.lblMartialStatus);
			this.tabPersonal.Controls.Add(this.lblGender);
			this.tabPersonal.Controls.Add(this.lblDOB);
			this.tabPersonal.Controls.Add(this.lblName);
			this.tabPersonal.Location = new System.Drawing.Point(0, 0);
			this.tabPersonal.Name = "tabPersonal";
			this.tabPersonal.Size = new System.Drawing.Size(240, 245);
			this.tabPersonal.Text = "About Me";
			// 
			// dtpDOB
			// 
			this.dtpDOB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dtpDOB.CustomFormat = "dd-MMM-yyyy";
			this.dtpDOB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dtpDOB.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDOB.Location = new System.Drawing.Point(82, 46);
			this.dtpDOB.Name = "dtpDOB";
			this.dtpDOB.Size = new System.Drawing.Size(151, 20);
			this.dtpDOB.TabIndex = 2;
			// 
			// txtPatientID
			// 
			this.txtPatientID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPatientID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtPatientID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtPatientID.Location = new System.Drawing.Point(82, 2);
			this.txtPatientID.MaxLength = 100;
			this.txtPatientID.Name = "txtPatientID";
			this.txtPatientID.Size = new System.Drawing.Size(151, 19);
			this.txtPatientID.TabIndex = 0;
			// 
			// lblID
			// 
			this.lblID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblID.Location = new System.Drawing.Point(3, 6);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(107, 18);
			this.lblID.Text = "ID";
			// 
			// txtBloodGroup
			// 
			this.txtBloodGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBloodGroup.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtBloodGroup.Location = new System.Drawing.Point(82, 204);
			this.txtBloodGroup.MaxLength = 10;
			this.txtBloodGroup.Name = "txtBloodGroup";
			this.txtBloodGroup.Size = new System.Drawing.Size(151, 19);
			this.txtBloodGroup.TabIndex = 9;
			// 
			// lblBloodGroup
			// 
			this.lblBloodGroup.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblBloodGroup.Location = new System.Drawing.Point(3, 204);
			this.lblBloodGroup.Name = "lblBloodGroup";
			this.lblBloodGroup.Size = new System.Drawing.Size(107, 18);
			this.lblBloodGroup.Text = "Blood Group";
			// 
			// txtAlergic
			// 
			this.txtAlergic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtAlergic.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtAlergic.Location = new System.Drawing.Point(82, 182);
			this.txtAlergic.MaxLength = 250;
			this.txtAlergic.Name = "txtAlergic";
			this.txtAlergic.Size = new System.Drawing.Size(151, 19);
			this.txtAlergic.TabIndex = 8;
			// 
			// lblAlergic
			// 
			this.lblAlergic.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblAlergic.Location = new System.Drawing.Point(3, 182);
			this.lblAlergic.Name = "lblAlergic";
			this.lblAlergic.Size = new System.Drawing.Size(107, 18);
			this.lblAlergic.Text = "Alergic to";
			// 
			// cboNationality
			// 
			this.cboNationality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboNationality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNationality.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboNationality.Location = new System.Drawing.Point(82, 159);
			this.cboNationality.Name = "cboNationality";
			this.cboNationality.Size = new System.Drawing.Size(151, 20);
			this.cboNationality.TabIndex = 7;
			// 
			// txtDrivingLicense
			// 
			this.txtDrivingLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDrivingLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtDrivingLicense.Location = new System.Drawing.Point(109, 137);
			this.txtDrivingLicense.MaxLength = 50;
			this.txtDrivingLicense.Name = "txtDrivingLicense";
			this.txtDrivingLicense.Size = new System.Drawing.Size(124, 19);
			this.txtDrivingLicense.TabIndex = 6;
			// 
			// txtSSN
			// 
			this.txtSSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSSN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtSSN.Location = new System.Drawing.Point(82, 115);
			this.txtSSN.MaxLength = 50;
			this.txtSSN.Name = "txtSSN";
			this.txtSSN.Size = new System.Drawing.Size(151, 19);
			this.txtSSN.TabIndex = 5;
			// 
			// cboMartialStatus
			// 
			this.cboMartialStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboMartialStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMartialStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboMartialStatus.Location = new System.Drawing.Point(82, 92);
			this.cboMartialStatus.Name = "cboMartialStatus";
			this.cboMartialStatus.Size = new System.Drawing.Size(151, 20);
			this.cboMartialStatus.TabIndex = 4;
			// 
			// cboGender
			// 
			this.cboGender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboGender.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.cboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGender.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboGender.Location = new System.Drawing.Point(82, 69);
			this.cboGender.Name = "cboGender";
			this.cboGender.Size = new System.Drawing.Size(151, 20);
			this.cboGender.TabIndex = 3;
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtName.Location = new System.Drawing.Point(82, 24);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(151, 19);
			this.txtName.TabIndex = 1;
			// 
			// lblNationality
			// 
			this.lblNationality.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblNationality.Location = new System.Drawing.Point(3, 160);
			this.lblNationality.Name = "lblNationality";
			this.lblNationality.Size = new System.Drawing.Size(107, 18);
			this.lblNationality.Text = "Nationality";
			// 
			// lblDrivingLicense
			// 
			this.lblDrivingLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblDrivingLicense.Location = new System.Drawing.Point(3, 138);
			this.lblDrivingLicense.Name = "lblDrivingLicense";
			this.lblDrivingLicense.Size = new System.Drawing.Size(107, 18);
			this.lblDrivingLicense.Text = "Driving License No";
			// 
			// lblSSN
			// 
			this.lblSSN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblSSN.Location = new System.Drawing.Point(3, 116);
			this.lblSSN.Name = "lblSSN";
			this.lblSSN.Size = new System.Drawing.Size(107, 18);
			this.lblSSN.Text = "SS Number";
			// 
			// lblMartialStatus
			// 
			this.lblMartialStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblMartialStatus.Location = new System.Drawing.Point(3, 94);
			this.lblMartialStatus.Name = "lblMartialStatus";
			this.lblMartialStatus.Size = new System.Drawing.Size(107, 18);
			this.lblMartialStatus.Text = "Martial Status";
			// 
			// lblGender
			// 
			this.lblGender.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblGender.Location = new System.Drawing.Point(3, 72);
			this.lblGender.Name = "lblGender";
			this.lblGender.Size = new System.Drawing.Size(107, 18);
			this.lblGender.Text = "Gender";
			// 
			// lblDOB
			// 
			this.lblDOB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblDOB.Location = new System.Drawing.Point(3, 50);
			this.lblDOB.Name = "lblDOB";
			this.lblDOB.Size = new System.Drawing.Size(107, 18);
			this.lblDOB.Text = "Date Of Birth";
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblName.Location = new System.Drawing.Point(3, 28);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(107, 18);
			this.lblName.Text = "My Name";
			// 
			// tabAddress
			// 
			this.tabAddress.Controls.Add(this.btnAddressOK);
			this.tabAddress.Controls.Add(this.txtPhone);
			this.tabAddress.Controls.Add(this.txtFax);
			this.tabAddress.Controls.Add(this.txtCountry);
			this.tabAddress.Controls.Add(this.txtZip);
			this.tabAddress.Controls.Add(this.txtState);
			this.tabAddress.Controls.Add(this.txtCity);
			this.tabAddress.Controls.Add(this.txtStreet2);
			this.tabAddress.Controls.Add(this.txtStreet1);
			this.tabAddress.Controls.Add(this.cboAddressType);
			this.tabAddress.Controls.Add(this.lblFax);
			this.tabAddress.Controls.Add(this.lblPhone);
			this.tabAddress.Controls.Add(this.lblZip);
			this.tabAddress.Controls.Add(this.lblCountry);
			this.tabAddress.Controls.Add(this.lblState);
			this.tabAddress.Controls.Add(this.lblCity);
			this.tabAddress.Controls.Add(this.lblStreet2);
			this.tabAddress.Controls.Add(this.lblStreet1);
			this.tabAddress.Controls.Add(this.lblAddressType);
			this.tabAddress.Controls.Add(this.dgAddress);
			this.tabAddress.Location = new System.Drawing.Point(0, 0);
			this.tabAddress.Name = "tabAddress";
			this.tabAddress.Size = new System.Drawing.Size(232, 242);
			this.tabAddress.Text = "Address";
			// 
			// btnAddressOK
			// 
			this.btnAddressOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddressOK.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.btnAddressOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnAddressOK.ForeColor = System.Drawing.Color.Black;
			this.btnAddressOK.Location = new System.Drawing.Point(177, 143);
			this.btnAddressOK.Name = "btnAddressOK";
			this.btnAddressOK.Size = new System.Drawing.Size(52, 20);
			this.btnAddressOK.TabIndex = 19;
			this.btnAddressOK.Text = "OK";
			this.btnAddressOK.Click += new System.EventHandler(this.btnAddressOK_Click);
			// 
			// txtPhone
			// 
			this.txtPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPhone.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtPhone.Location = new System.Drawing.Point(160, 119);
			this.txtPhone.MaxLength = 20;
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(69, 19);
			this.txtPhone.TabIndex = 18;
			// 
			// txtFax
			// 
			this.txtFax.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtFax.Location = new System.Drawing.Point(35, 119);
			this.txtFax.MaxLength = 20;
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(79, 19);
			this.txtFax.TabIndex = 17;
			// 
			// txtCountry
			// 
			this.txtCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCountry.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtCountry.Location = new System.Drawing.Point(160, 97);
			this.txtCountry.MaxLength = 20;
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(69, 19);
			this.txtCountry.TabIndex = 16;
			// 
			// txtZip
			// 
			this.txtZip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtZip.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtZip.Location = new System.Drawing.Point(35, 96);
			this.txtZip.MaxLength = 20;
			this.txtZip.Name = "txtZip";
			this.txtZip.Size = new System.Drawing.Size(79, 19);
			this.txtZip.TabIndex = 15;
			// 
			// txtState
			// 
			this.txtState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtState.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtState.Location = new System.Drawing.Point(160, 74);
			this.txtState.MaxLength = 50;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(69, 19);
			this.txtState.TabIndex = 14;
			// 
			// txtCity
			// 
			this.txtCity.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtCity.Location = new System.Drawing.Point(35, 73);
			this.txtCity.MaxLength = 50;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(79, 19);
			this.txtCity.TabIndex = 13;
			// 
			// txtStreet2
			// 
			this.txtStreet2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtStreet2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtStreet2.Location = new System.Drawing.Point(84, 50);
			this.txtStreet2.MaxLength = 100;
			this.txtStreet2.Name = "txtStreet2";
			this.txtStreet2.Size = new System.Drawing.Size(145, 19);
			this.txtStreet2.TabIndex = 12;
			// 
			// txtStreet1
			// 
			this.txtStreet1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtStreet1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtStreet1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtStreet1.Location = new System.Drawing.Point(84, 27);
			this.txtStreet1.MaxLength = 100;
			this.txtStreet1.Name = "txtStreet1";
			this.txtStreet1.Size = new System.Drawing.Size(145, 19);
			this.txtStreet1.TabIndex = 11;
			// 
			// cboAddressType
			// 
			this.cboAddressType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboAddressType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.cboAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAddressType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.cboAddressType.Location = new System.Drawing.Point(84, 3);
			this.cboAddressType.Name = "cboAddressType";
			this.cboAddressType.Size = new System.Drawing.Size(145, 20);
			this.cboAddressType.TabIndex = 10;
			// 
			// lblFax
			// 
			this.lblFax.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblFax.Location = new System.Drawing.Point(4, 120);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(26, 15);
			this.lblFax.Text = "Fax";
			// 
			// lblPhone
			// 
			this.lblPhone.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblPhone.Location = new System.Drawing.Point(115, 121);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(44, 16);
			this.lblPhone.Text = "Phone";
			// 
			// lblZip
			// 
			this.lblZip.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblZip.Location = new System.Drawing.Point(4, 97);
			this.lblZip.Name = "lblZip";
			this.lblZip.Size = new System.Drawing.Size(26, 14);
			this.lblZip.Text = "Zip";
			// 
			// lblCountry
			// 
			this.lblCountry.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCountry.Location = new System.Drawing.Point(115, 101);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(48, 16);
			this.lblCountry.Text = "Country";
			// 
			// lblState
			// 
			this.lblState.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblState.Location = new System.Drawing.Point(115, 76);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(34, 16);
			this.lblState.Text = "State";
			// 
			// lblCity
			// 
			this.lblCity.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblCity.Location = new System.Drawing.Point(4, 75);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(26, 16);
			this.lblCity.Text = "City";
			// 
			// lblStreet2
			// 
			this.lblStreet2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblStreet2.Location = new System.Drawing.Point(4, 50);
			this.lblStreet2.Name = "lblStreet2";
			this.lblStreet2.Size = new System.Drawing.Size(82, 16);
			this.lblStreet2.Text = "Street 2";
			// 
			// lblStreet1
			// 
			this.lblStreet1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblStreet1.Location = new System.Drawing.Point(3, 28);
			this.lblStreet1.Name = "lblStreet1";
			this.lblStreet1.Size = new System.Drawing.Size(82, 16);
			this.lblStreet1.Text = "Street 1";
			// 
			// lblAddressType
			// 
			this.lblAddressType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblAddressType.Location = new System.Drawing.Point(3, 4);
			this.lblAddressType.Name = "lblAddressType";
			this.lblAddressType.Size = new System.Drawing.Size(82, 16);
			this.lblAddressType.Text = "Address Type";
			// 
			// dgAddress
			// 
			this.dgAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgAddress.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.dgAddress.ContextMenu = this.contextMenuAddr;
			this.dgAddress.Location = new System.Drawing.Point(0, 165);
			this.dgAddress.Name = "dgAddress";
			this.dgAddress.Size = new System.Drawing.Size(232, 78);
			this.dgAddress.TabIndex = 20;
			// 
			// contextMenuAddr
			// 
			this.contextMenuAddr.MenuItems.Add(this.menuItemAddresNew);
			this.contextMenuAddr.MenuItems.Add(this.menuItemAddresEdit);
			this.contextMenuAddr.MenuItems.Add(this.menuItemAddresDelete);
			this.contextMenuAddr.Popup += new System.EventHandler(this.contextMenuAddr_Popup);
			// 
			// menuItemAddresNew
			// 
			this.menuItemAddresNew.Text = "New";
			this.menuItemAddresNew.Click += new System.EventHandler(this.menuItemAddresNew_Click);
			// 
			// menuItemAddresEdit
			// 
			this.menuItemAddresEdit.Text = "Edit";
			this.menuItemAddresEdit.Click += new System.EventHandler(this.menuItemAddresEdit_Click);
			// 
			// menuItemAddresDelete
			// 
			this.menuItemAddresDelete.Text = "Delete";
			this.menuItemAddresDelete.Click += new System.EventHandler(this.menuItemAddresDelete_Click);
			// 
			// tabOther
			// 
			this.tabOther.Controls.Add(this.txtPrimaryLanguage);
			this.tabOther.Controls.Add(this.txtAlias);
			this.tabOther.Controls.Add(this.txtMothersName);
			this.tabOther.Controls.Add(this.lblPrimaryLanguage);
			this.tabOther.Controls.Add(this.lblAlias);
			this.tabOther.Controls.Add(this.lblMotherName);
			this.tabOther.Location = new System.Drawing.Point(0, 0);
			this.tabOther.Name = "tabOther";
			this.tabOther.Size = new System.Drawing.Size(232, 242);
			this.tabOther.Text = "Other Detail";
			// 
			// txtPrimaryLanguage
			// 
			this.txtPrimaryLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtPrimaryLanguage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtPrimaryLanguage.Location = new System.Drawing.Point(102, 51);
			this.txtPrimaryLanguage.MaxLength = 100;
			this.txtPrimaryLanguage.Name = "txtPrimaryLanguage";
			this.txtPrimaryLanguage.Size = new System.Drawing.Size(127, 19);
			this.txtPrimaryLanguage.TabIndex = 23;
			// 
			// txtAlias
			// 
			this.txtAlias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtAlias.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtAlias.Location = new System.Drawing.Point(102, 27);
			this.txtAlias.MaxLength = 100;
			this.txtAlias.Name = "txtAlias";
			this.txtAlias.Size = new System.Drawing.Size(127, 19);
			this.txtAlias.TabIndex = 22;
			// 
			// txtMothersName
			// 
			this.txtMothersName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMothersName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtMothersName.Location = new System.Drawing.Point(102, 4);
			this.txtMothersName.MaxLength = 100;
			this.txtMothersName.Name = "txtMothersName";
			this.txtMothersName.Size = new System.Drawing.Size(127, 19);
			this.txtMothersName.TabIndex = 21;
			// 
			// lblPrimaryLanguage
			// 
			this.lblPrimaryLanguage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblPrimaryLanguage.Location = new System.Drawing.Point(3, 52);
			this.lblPrimaryLanguage.Name = "lblPrimaryLanguage";
			this.lblPrimaryLanguage.Size = new System.Drawing.Size(103, 20);
			this.lblPrimaryLanguage.Text = "Primary Language";
			// 
			// lblAlias
			// 
			this.lblAlias.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblAlias.Location = new System.Drawing.Point(3, 29);
			this.lblAlias.Name = "lblAlias";
			this.lblAlias.Size = new System.Drawing.Size(129, 19);
			this.lblAlias.Text = "My Alias Name";
			// 
			// lblMotherName
			// 
			this.lblMotherName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblMotherName.Location = new System.Drawing.Point(3, 7);
			this.lblMotherName.Name = "lblMotherName";
			this.lblMotherName.Size = new System.Drawing.Size(103, 20);
			this.lblMotherName.Text = "Mother's Maiden";
			// 
			// tabOtherIds
			// 
			this.tabOtherIds.Controls.Add(this.btnOtherIDsOK);
			this.tabOtherIds.Controls.Add(this.dgOtherIDs);
			this.tabOtherIds.Controls.Add(this.txtHospitalID);
			this.tabOtherIds.Controls.Add(this.txtHospitalName);
			this.tabOtherIds.Controls.Add(this.lblHospitalID);
			this.tabOtherIds.Controls.Add(this.lblHospitalName);
			this.tabOtherIds.Location = new System.Drawing.Point(0, 0);
			this.tabOtherIds.Name = "tabOtherIds";
			this.tabOtherIds.Size = new System.Drawing.Size(232, 242);
			this.tabOtherIds.Text = "Other IDs";
			// 
			// btnOtherIDsOK
			// 
			this.btnOtherIDsOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOtherIDsOK.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.btnOtherIDsOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.btnOtherIDsOK.ForeColor = System.Drawing.Color.Black;
			this.btnOtherIDsOK.Location = new System.Drawing.Point(176, 52);
			this.btnOtherIDsOK.Name = "btnOtherIDsOK";
			this.btnOtherIDsOK.Size = new System.Drawing.Size(53, 20);
			this.btnOtherIDsOK.TabIndex = 26;
			this.btnOtherIDsOK.Text = "OK";
			this.btnOtherIDsOK.Click += new System.EventHandler(this.btnOtherIDsOK_Click);
			// 
			// dgOtherIDs
			// 
			this.dgOtherIDs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgOtherIDs.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.dgOtherIDs.ContextMenu = this.contextMenuIDs;
			this.dgOtherIDs.Location = new System.Drawing.Point(1, 78);
			this.dgOtherIDs.Name = "dgOtherIDs";
			this.dgOtherIDs.Size = new System.Drawing.Size(232, 162);
			this.dgOtherIDs.TabIndex = 27;
			// 
			// contextMenuIDs
			// 
			this.contextMenuIDs.MenuItems.Add(this.menuItemIDsNew);
			this.contextMenuIDs.MenuItems.Add(this.menuItemIDsEdit);
			this.contextMenuIDs.MenuItems.Add(this.menuItemIDsDelete);
			this.contextMenuIDs.Popup += new System.EventHandler(this.contextMenuIDs_Popup);
			// 
			// menuItemIDsNew
			// 
			this.menuItemIDsNew.Text = "New";
			this.menuItemIDsNew.Click += new System.EventHandler(this.menuItemIDsNew_Click);
			// 
			// menuItemIDsEdit
			// 
			this.menuItemIDsEdit.Text = "Edit";
			this.menuItemIDsEdit.Click += new System.EventHandler(this.menuItemIDsEdit_Click);
			// 
			// menuItemIDsDelete
			// 
			this.menuItemIDsDelete.Text = "Delete";
			this.menuItemIDsDelete.Click += new System.EventHandler(this.menuItemIDsDelete_Click);
			// 
			// txtHospitalID
			// 
			this.txtHospitalID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtHospitalID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtHospitalID.Location = new System.Drawing.Point(116, 27);
			this.txtHospitalID.MaxLength = 100;
			this.txtHospitalID.Name = "txtHospitalID";
			this.txtHospitalID.Size = new System.Drawing.Size(113, 19);
			this.txtHospitalID.TabIndex = 25;
			// 
			// txtHospitalName
			// 
			this.txtHospitalName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtHospitalName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.txtHospitalName.Location = new System.Drawing.Point(116, 2);
			this.txtHospitalName.MaxLength = 100;
			this.txtHospitalName.Name = "txtHospitalName";
			this.txtHospitalName.Size = new System.Drawing.Size(113, 19);
			this.txtHospitalName.TabIndex = 24;
			// 
			// lblHospitalID
			// 
			this.lblHospitalID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblHospitalID.Location = new System.Drawing.Point(3, 28);
			this.lblHospitalID.Name = "lblHospitalID";
			this.lblHospitalID.Size = new System.Drawing.Size(117, 20);
			this.lblHospitalID.Text = "Hospital/Clinic ID";
			// 
			// lblHospitalName
			// 
			this.lblHospitalName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblHospitalName.Location = new System.Drawing.Point(3, 4);
			this.lblHospitalName.Name = "lblHospitalName";
			this.lblHospitalName.Size = new System.Drawing.Size(117, 20);
			this.lblHospitalName.Text = "Hospital/Clinic Name";
			// 
			// PersonalDetail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl);
			this.Menu = this.mainMenu;
			this.Name = "PersonalDetail";
			this.Text = "Personal Detail";
			this.Load += new System.EventHandler(this.PersonalDetail_Load);
			this.tabControl.ResumeLayout(false);
			this.tabPersonal.ResumeLayout(false);
			this.tabAddress.ResumeLayout(false);
			this.tabOther.ResumeLayout(false);
			this.tabOtherIds.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Events

		/// <summary>
		/// The combos must be bound before SetValue runs, because SetValue picks items by their
		/// description text.
		/// </summary>
		private void PersonalDetail_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If either call throws, the rest of this block is skipped and only the message
				// box below is shown.
				LoadDefaultValue();
				SetValue();
				
				// The entry fields stay locked until New, Edit or Delete is chosen from a grid's
				// context menu.
				EnableAddressTab(false);
				EnableOtherIDsTab(false);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		#endregion

		#region Menu Start
		private void menuItemHome_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This form is closed, and a new main form is created on each Home click.
				this.Close();
				// A new instance of the CALTENIA form is built here each time, not an earlier one.
				CALTENIA frmMain = new CALTENIA();
				frmMain.Show();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Builds a PersonalData from all four tabs and saves it. Nothing is built or saved unless
		/// ValidateForm passes.
		/// </summary>
		private void menuItemUpdate_Click(object sender, System.EventArgs e)
		{
			// A fresh logic object and record are made per click, so no state carries over between
			// save attempts.
			PersonalDetailLogic	logic = new PersonalDetailLogic();
			PersonalData detail = new PersonalData();

			Cursor.Current=Cursors.WaitCursor;

			try
			{	
				// On failure ValidateForm has already shown its own message and focused a control,
				// so the only step left is resetting the cursor.
				if (ValidateForm() == true)				
				{
					// Personal Tab Start here
					detail.PatientID = txtPatientID.Text;
					detail.Name = txtName.Text;
					detail.DOB = dtpDOB.Value;
					// Column 0 of the bound master row is the code. That code is stored, not the
					// text shown in the combo.
					detail.Gender = ((DataRowView)cboGender.SelectedItem).Row.ItemArray[0].ToString();
					detail.MartialStatus = ((DataRowView)cboMartialStatus.SelectedItem).Row.ItemArray[0].ToString();
					detail.SSNumber = txtSSN.Text;
					detail.DrivingLicenseNumber = txtDrivingLicense.Text;
					detail.Nationality = ((DataRowView)cboNationality.SelectedItem).Row.ItemArray[0].ToString();
					detail.AlergicTo = txtAlergic.Text;
					detail.BloodGroup = txtBloodGroup.Text;
					
					// Other Details Tab
					detail.MotherName = txtMothersName.Text;
					detail.AliasName = txtAlias.Text;
					detail.PrimaryLanguage  = txtPrimaryLanguage.Text;
					

					// Address Tab
					DataTable dtAddress = (DataTable)dgAddress.DataSource;
					// Address row layout: 0 patient ID, 1 type code, 2 type description, 3-10 the
					// typed fields. Columns 0 and 2 are not copied, because the description can be
					// looked up from the code.
					for(int i=0; i<dtAddress.Rows.Count; i++)
					{
						// One Address per table row, in table order. An empty DBNull cell becomes
						// an empty string through ToString.
						Address addr = new Address();
						addr.AddressType = dtAddress.Rows[i][1].ToString();
						addr.Street1 = dtAddress.Rows[i][3].ToString();
						addr.Street2 = dtAddress.Rows[i][4].ToString();
						addr.City = dtAddress.Rows[i][5].ToString();
						addr.State = dtAddress.Rows[i][6].ToString();
						addr.Zip = dtAddress.Rows[i][7].ToString();
						addr.Country = dtAddress.Rows[i][8].ToString();
						addr.Fax = dtAddress.Rows[i][9].ToString();
						addr.Phone = dtAddress.Rows[i][10].ToString();
						
						detail.Addresses.Add(addr);
					}

					// Other IDs Tab
					DataTable dtIDs = (DataTable)dgOtherIDs.DataSource;
					// ID row layout: 0 hospital/clinic name, 1 hospital/clinic ID.
					for(int i=0; i<dtIDs.Rows.Count; i++)
					{
						// One IDs entry per row, in table order, read from the same two columns
						// that btnOtherIDsOK_Click writes.
						IDs ids = new IDs();
						ids.Hospital = dtIDs.Rows[i][0].ToString();
						ids.HospitalID = dtIDs.Rows[i][1].ToString();
				
						detail.OtherIDs.Add(ids);
					}

					// UpdateDetail receives the whole record at once, with all address and ID
					// rows. If it throws, the catch shows the message and the form stays open with
					// its edits intact.
					logic.UpdateDetail(detail);

					Cursor.Current=Cursors.Default;
					MessageBox.Show("Details Updated Successfully.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
					// The form closes only after a successful save and the confirmation box.
					this.Close();
				}

				// This also runs when validation fails, so the wait cursor is reset on every path.
				Cursor.Current=Cursors.Default;
			}
			catch(Exception ex)
			{
				// The cursor is reset here too, because an exception skips the reset inside the
				// try block.
				Cursor.Current=Cursors.Default;
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Closes without calling PersonalDetailLogic, so grid and field changes made on this form
		/// are not sent anywhere.
		/// </summary>
		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}
		#endregion

		#region Context Menu

		/// <summary>
		/// Edit and Delete are items 1 and 2 in the order they are added in InitializeComponent.
		/// They are greyed out when the table has no rows, so CurrentRowIndex is not used on an
		/// empty grid.
		/// </summary>
		private void contextMenuAddr_Popup(object sender, System.EventArgs e)
		{
			try
			{
				// The cast relies on SetValue having bound a DataTable. Rows.Count is never
				// negative, so the <= 0 test behaves as == 0.
				DataTable dtAddress = (DataTable)dgAddress.DataSource;
				if(dtAddress.Rows.Count <= 0)
				{
					this.contextMenuAddr.MenuItems[1].Enabled = false;
					this.contextMenuAddr.MenuItems[2].Enabled = false;
				}
				else
				{
					this.contextMenuAddr.MenuItems[1].Enabled = true;
					this.contextMenuAddr.MenuItems[2].Enabled = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void contextMenuIDs_Popup(object sender, System.EventArgs e)
		{
			try
			{
				// Same rule as contextMenuAddr_Popup: Edit (item 1) and Delete (item 2) are off
				// when the ID table has no rows, and on otherwise.
				DataTable dtOtherIDs = (DataTable)dgOtherIDs.DataSource;
				if(dtOtherIDs.Rows.Count <= 0)
				{
					this.contextMenuIDs.MenuItems[1].Enabled = false;
					this.contextMenuIDs.MenuItems[2].Enabled = false;
				}
				else
				{
					this.contextMenuIDs.MenuItems[1].Enabled = true;
					this.contextMenuIDs.MenuItems[2].Enabled = true;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}
		#endregion

		#region Action on Tabs

		/// <summary>
		/// Applies the pending action to the address table. Validation runs first for every action,
		/// including Delete. The values LoadAddressTabValue put on screen must therefore pass it,
		/// or the row is not removed.
		/// </summary>
		private void btnAddressOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dtAddr = (DataTable) dgAddress.DataSource;
				
				// On failure the validator has already shown a message. addressAction and
				// addressIndex stay set, so the user can correct the fields and press OK again.
				if(ValidateAddressTab() == true)
				{
					if(addressAction == Constants.ACTION_NEW) //Insert
					{
						// NewRow only builds a row with the table's schema. The row is not part of
						// the table until Rows.Add below.
						DataRow dr = dtAddr.NewRow();

						// The cells are filled in the same column order that menuItemUpdate_Click
						// reads them back.
						dr[0] = txtPatientID.Text;
						// Column 0 of the selected master row is the code and column 1 its
						// description, so the address row keeps both. The code is what
						// menuItemUpdate_Click saves, and the description is what
						// LoadAddressTabValue uses to reselect the combo.
						dr[1] = ((DataRowView)cboAddressType.SelectedItem).Row.ItemArray[0].ToString();
						dr[2] = ((DataRowView)cboAddressType.SelectedItem).Row.ItemArray[1].ToString();
						dr[3] = txtStreet1.Text;
						dr[4] = txtStreet2.Text;
						dr[5] = txtCity.Text;
						dr[6] = txtState.Text;
						dr[7] = txtZip.Text;
						dr[8] = txtCountry.Text;
						dr[9] = txtFax.Text;
						dr[10] = txtPhone.Text;

						dtAddr.Rows.Add(dr);	
						dgAddress.DataSource = dtAddr;
					}

					// These three ifs are not chained with else, but addressAction holds a single
					// value, so at most one branch runs per click.
					if(addressAction == Constants.ACTION_EDIT) //Update
					{
						// The grid row index that Edit loaded is used straight as a DataTable row index.
						// This relies on the grid showing the rows in table order.
						DataRow dr = dtAddr.Rows[addressIndex];

						dr[0] = txtPatientID.Text;
						dr[1] = ((DataRowView)cboAddressType.SelectedItem).Row.ItemArray[0].ToString();
						dr[2] = ((DataRowView)cboAddressType.SelectedItem).Row.ItemArray[1].ToString();
						dr[3] = txtStreet1.Text;
						dr[4] = txtStreet2.Text;
						dr[5] = txtCity.Text;
						dr[6] = txtState.Text;
						dr[7] = txtZip.Text;
						dr[8] = txtCountry.Text;
						dr[9] = txtFax.Text;
						dr[10] = txtPhone.Text;

						dgAddress.DataSource = dtAddr;
					}
				
					if(addressAction == Constants.ACTION_DELETE) //Delete
					{
						// RemoveAt takes the row out of the collection, so later rows shift down
						// by one. For example, removing index 1 of three rows makes the old row 2
						// the new row 1.
						dtAddr.Rows.RemoveAt(addressIndex);

						dgAddress.DataSource = dtAddr;
					}

					//Clear & Hide Tab
					ClearAddressTab();
					// After any action the fields are cleared and locked again, and OK stays
					// disabled until the next context-menu choice.
					EnableAddressTab(false);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// New clears the fields first, so nothing left from an earlier edit is added again.
		/// </summary>
		private void menuItemAddresNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				addressAction = Constants.ACTION_NEW;

				ClearAddressTab();
				EnableAddressTab(true);
				// The OK caption shows the pending action: Add, Update or Delete.
				btnAddressOK.Text = "Add";
				cboAddressType.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void menuItemAddresEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				addressAction = Constants.ACTION_EDIT;

				// The index is read before the row lookup. If dt.Rows[addressIndex] throws, the
				// catch shows the message, the fields stay locked, and addressAction is already
				// ACTION_EDIT.
				addressIndex = this.dgAddress.CurrentRowIndex;
				DataTable dt = (DataTable) dgAddress.DataSource;
				DataRow dr = dt.Rows[addressIndex];

				LoadAddressTabValue(dr);
				btnAddressOK.Text = "Update";
				EnableAddressTab(true);
				cboAddressType.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Delete shows the chosen row read-only so the user can confirm it. The row is only
		/// removed when OK is pressed.
		/// </summary>
		private void menuItemAddresDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				addressAction = Constants.ACTION_DELETE;

				addressIndex = this.dgAddress.CurrentRowIndex;
				DataTable dt = (DataTable) dgAddress.DataSource;
				DataRow dr = dt.Rows[addressIndex];

				LoadAddressTabValue(dr);

				// EnableAddressTab(false) also disables the OK button. The button is turned back
				// on after it, so Delete stays confirmable while the fields stay locked.
				EnableAddressTab(false);
				// The caption and enabled state are set after EnableAddressTab(false), because
				// that call turns the button off.
				btnAddressOK.Enabled = true;
				btnAddressOK.Text = "Delete";
				btnAddressOK.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption);
			}
		}

		private void btnOtherIDsOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Unlike the address handler, this one validates before reading DataSource. It
				// also reassigns DataSource once, after whichever branch ran.
				if(ValidateOtherIdsTab() == true)
				{
					DataTable dtOtherIDs = (DataTable) dgOtherIDs.DataSource;

					if(otherIDsAction == Constants.ACTION_NEW) //Insert
					{
						DataRow dr = dtOtherIDs.NewRow();

						dr[0] = txtHospitalName.Text;
						dr[1] = txtHospitalID.Text;
				
						// The new row goes at the end, so it takes index Rows.Count - 1. For
						// example, with two existing rows it becomes row 2.
						dtOtherIDs.Rows.Add(dr);	
					}

					if(otherIDsAction == Constants.ACTION_EDIT) //Update
					{
						DataRow dr = dtOtherIDs.Rows[otherIDsIndex];

						dr[0] = txtHospitalName.Text;
						dr[1] = txtHospitalID.Text;
					}
				
					if(otherIDsAction == Constants.ACTION_DELETE) //Delete
					{
						// As with addresses, removing a row shifts every later row index down by
						// one.
						dtOtherIDs.Rows.RemoveAt(otherIDsIndex);
					}
					
					// Runs for all three actions. Only a failed validation skips it.
					dgOtherIDs.DataSource = dtOtherIDs;

					//Clear & Hide Tab
					ClearOtherIDsTab();
					EnableOtherIDsTab(false);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void menuItemIDsNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				otherIDsAction = Constants.ACTION_NEW;

				ClearOtherIDsTab();
				EnableOtherIDsTab(true);
				// Same caption convention as the address tab: Add, Update or Delete.
				btnOtherIDsOK.Text = "Add";
				txtHospitalName.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void menuItemIDsEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				otherIDsAction = Constants.ACTION_EDIT;

				// Stored so that OK edits this row even if the grid's current row changes before
				// OK is pressed.
				otherIDsIndex = this.dgOtherIDs.CurrentRowIndex;
				DataTable dt = (DataTable) dgOtherIDs.DataSource;
				DataRow dr = dt.Rows[otherIDsIndex];

				LoadOtherIDsTabValue(dr);

				btnOtherIDsOK.Text = "Update";
				EnableOtherIDsTab(true);
				txtHospitalName.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}

		private void menuItemIDsDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				otherIDsAction = Constants.ACTION_DELETE;

				otherIDsIndex = this.dgOtherIDs.CurrentRowIndex;
				DataTable dt = (DataTable) dgOtherIDs.DataSource;
				DataRow dr = dt.Rows[otherIDsIndex];

				LoadOtherIDsTabValue(dr);
				// EnableOtherIDsTab(false) turns the OK button off, so it is re-enabled after that
				// call. Swapping these lines would leave Delete impossible to confirm.
				EnableOtherIDsTab(false);
				btnOtherIDsOK.Text = "Delete";
				btnOtherIDsOK.Enabled = true;
				btnOtherIDsOK.Focus();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
			}
		}
		
		#endregion

		#region Functions
		
		/// <summary>
		/// Binds each combo to its master table and selects item 0. The validators treat item 0 as
		/// "nothing chosen", so each master table is expected to begin with a placeholder row.
		/// </summary>
		private void LoadDefaultValue()
		{
			// Each call fetches one master table by its key. The combos display column 1 of these
			// tables, and the code sits in column 0, which menuItemUpdate_Click reads.
			DataTable dtGender = comDataLogic.GetMasterTable("GENDER");
			DataTable dtMStatus = comDataLogic.GetMasterTable("MARTIAL");
			DataTable dtNation = comDataLogic.GetMasterTable("NATION");
			DataTable dtAddrType = comDataLogic.GetMasterTable("ADDRTYPE");
			
			cboGender.DataSource = dtGender;
			cboGender.ValueMember = dtGender.Columns[0].ColumnName;
			cboGender.DisplayMember = dtGender.Columns[1].ColumnName;
			// SelectedIndex 0 needs at least one row. An empty master table makes this assignment
			// throw, and the Load handler's catch reports it.
			cboGender.SelectedIndex = 0;

			cboMartialStatus.DataSource = dtMStatus;
			cboMartialStatus.ValueMember = dtGender.Columns[0].ColumnName;
			cboMartialStatus.DisplayMember = dtMStatus.Columns[1].ColumnName;
			cboMartialStatus.SelectedIndex = 0;

			cboNationality.DataSource = dtNation;
			cboNationality.ValueMember = dtGender.Columns[0].ColumnName;
			cboNationality.DisplayMember = dtNation.Columns[1].ColumnName;
			cboNationality.SelectedIndex = 0;

			cboAddressType.DataSource = dtAddrType;
			cboAddressType.ValueMember = dtGender.Columns[0].ColumnName;
			cboAddressType.DisplayMember = dtAddrType.Columns[1].ColumnName;
			cboAddressType.SelectedIndex = 0;

		}

		/// <summary>
		/// Fills the form from the stored record. The address and ID grids are bound even when no
		/// personal record exists, so later code can always cast their DataSource to a DataTable.
		/// </summary>
		private void SetValue()
		{
			PersonalDetailLogic logic = new PersonalDetailLogic();
			// A null result is treated as "no stored record". The fields then keep the defaults
			// LoadDefaultValue selected.
			PersonalData detail = logic.GetPersonalData();
			
			if(detail != null)
			{
				txtPatientID.Text = detail.PatientID;
				txtName.Text = detail.Name;
				// Formatting as dd-MMM-yyyy and parsing again drops the time of day. Only the date
				// part reaches the picker.
				dtpDOB.Value = DateTime.Parse(detail.DOB.ToString("dd-MMM-yyyy"));
				// Combos are set by their display text, so the stored code is first turned into
				// its description.
				cboGender.Text = comDataLogic.GetDescriptionForCode("GENDER",detail.Gender);
				cboMartialStatus.Text = comDataLogic.GetDescriptionForCode("MARTIAL",detail.MartialStatus);				
				txtSSN.Text = detail.SSNumber;
				txtDrivingLicense.Text = detail.DrivingLicenseNumber;
				cboNationality.Text = comDataLogic.GetDescriptionForCode("NATION",detail.Nationality);				
				txtAlergic.Text = detail.AlergicTo;
				txtBloodGroup.Text = detail.BloodGroup;
				txtMothersName.Text = detail.MotherName;
				
				txtAlias.Text = detail.AliasName;
				txtPrimaryLanguage.Text = detail.PrimaryLanguage;
			}

			// Personal Address display function
			DataTable	dtaddress = logic.GetPersonAddress();
			this.dgAddress.DataSource = dtaddress;
				
			// Other IDs 
			DataTable	dtOtherIDs = logic.GetPersonOtherIDs();
			this.dgOtherIDs.DataSource = dtOtherIDs;
		}

		private bool ValidateForm()
		{
			// Trim makes whitespace-only input count as empty. The checks stop at the first
			// failure, and each focuses the control it rejected.
			if(txtPatientID.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Patient ID.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				txtPatientID.Focus();
				return false;
			}

			if(txtName.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Name.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				txtName.Focus();
				return false;
			}

			// The DOB is compared with the current local date and time, so any DOB after this
			// moment is rejected. For example, tomorrow's date fails.
			if(dtpDOB.Value > DateTime.Now)
			{
				MessageBox.Show("Date of Birth can't be future date.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				dtpDOB.Focus();
				return false;
			}

			// Only Gender must be chosen. Marital status and nationality may stay on item 0 and
			// are saved with that row's code.
			if(cboGender.SelectedIndex.Equals(0))
			{
				MessageBox.Show("Please Choose a Gender from the list.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				cboGender.Focus();
				return false;
			}
			
			// At least one address row is required. Index 1 is the Address tab, opened so the user
			// can add one.
			DataTable dtAddr = (DataTable) dgAddress.DataSource;
			if(dtAddr.Rows.Count == 0)
			{
				MessageBox.Show("Please enter atleast one address.",Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				tabControl.SelectedIndex = 1;
				return false;	
			}

			return true;
		}
		
		// Action on Address Tab
		private void EnableAddressTab(bool value)
		{
			// The grid itself is not disabled, so its context menu still works while the entry
			// fields are locked.
			cboAddressType.Enabled = value;
			txtStreet1.Enabled = value;
			txtStreet2.Enabled = value;
			txtCity.Enabled = value;
			txtState.Enabled = value;
			txtZip.Enabled = value;
			txtCountry.Enabled = value;
			txtFax.Enabled = value;
			txtPhone.Enabled = value;
			btnAddressOK.Enabled = value;
		}

		private void ClearAddressTab()
		{
			// Returns the combo to the placeholder item, which ValidateAddressTab rejects, so a
			// cleared form cannot be added unchanged.
			cboAddressType.SelectedIndex = 0;
			txtStreet1.Text = string.Empty;
			txtStreet2.Text = string.Empty;
			txtCity.Text = string.Empty;
			txtState.Text = string.Empty;
			txtZip.Text = string.Empty;
			txtCountry.Text = string.Empty;
			txtFax.Text = string.Empty;
			txtPhone.Text = string.Empty;
		}

		private void LoadAddressTabValue(DataRow dr)
		{
			// Column 2 holds the type description, which selects the combo item by its text.
			cboAddressType.Text = dr[2].ToString();
			txtStreet1.Text = dr[3].ToString();
			txtStreet2.Text = dr[4].ToString();
			txtCity.Text = dr[5].ToString();
			txtState.Text = dr[6].ToString();
			txtZip.Text = dr[7].ToString();
			txtCountry.Text = dr[8].ToString();
			txtFax.Text = dr[9].ToString();
			txtPhone.Text = dr[10].ToString();
		}

		private bool ValidateAddressTab()
		{
			// Index 0 is the placeholder row, so a real address type must be chosen.
			if(cboAddressType.SelectedIndex.Equals(0))
			{
				MessageBox.Show("Please Choose an valid address Type.",Constants.MessageBoxCaption);
				tabAddress.Show();
				cboAddressType.Focus();
				return false;
			}

			// Only the address type, Street 1 and Zip are required. Street 2, city, state,
			// country, fax and phone may be empty.
			if(txtStreet1.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Street Name.",Constants.MessageBoxCaption);
				txtStreet1.Focus();
				return false;
			}

			if(txtZip.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Zip code.",Constants.MessageBoxCaption);
				txtZip.Focus();
				return false;
			}
			return true;
		}

		// Action on OtherID 
		private void EnableOtherIDsTab(bool value)
		{
			// Only the two entry fields and the OK button are toggled. The ID grid and its context
			// menu stay usable.
			txtHospitalName.Enabled = value;
			txtHospitalID.Enabled = value;
			btnOtherIDsOK.Enabled = value;
		}

		private void ClearOtherIDsTab()
		{
			txtHospitalName.Text = string.Empty;
			txtHospitalID.Text = string.Empty;
		}

		/// <summary>
		/// Reads the same column layout that btnOtherIDsOK_Click writes: 0 name, 1 ID.
		/// </summary>
		private void LoadOtherIDsTabValue(DataRow dr)
		{
			txtHospitalName.Text = dr[0].ToString();
			txtHospitalID.Text = dr[1].ToString();
		}

		private bool ValidateOtherIdsTab()
		{
			// Both the name and the ID are required. Whitespace-only text counts as empty because
			// of Trim.
			if(txtHospitalName.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Hospital/Clinic Name.",Constants.MessageBoxCaption);
				txtHospitalName.Focus();
				return false;
			}

			if(txtHospitalID.Text.Trim().Equals(string.Empty))
			{
				MessageBox.Show("Please Enter Valid Hospital ID.",Constants.MessageBoxCaption);
				txtHospitalID.Focus();
				return false;
			}
			return true;
		}
		
		#endregion
	}
}
