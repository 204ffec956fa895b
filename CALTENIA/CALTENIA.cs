/*
 * Starts a Windows Forms app on a home form whose menu opens a personal-detail form, a visit list
 * and a visit report form, or exits. The visit list binds a grid to the DataTable from
 * VisitDataLogic.VisitList and reloads it whenever the form loads or is activated. Its context
 * menu passes an action code to a new VisitDetail form. For Edit, Delete and View it also passes
 * the selected row's visit id, and for New it passes -1. Most menu handlers show a wait cursor,
 * restore it afterward, and show any exception's message in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CALTENIA.Common;
using CALTENIA.DataLogic;
namespace CALTENIA
{
	static class Program
	{
		[MTAThread]
		static void Main()
		{
			// Run returns, and the application ends, when this instance closes or Application.Exit
			// is called.
			Application.Run(new CALTENIA());
		}
        
	}
    /// <summary>
	/// Summary description for VisitList.
	/// </summary>
	public class VisitList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.MenuItem menuItemHome;
		/// <summary>
		/// Its DataSource is always set to a DataTable by LoadVisitDetail. ShowVisitDetail and the
		/// popup handler cast it back to DataTable.
		/// </summary>
		private System.Windows.Forms.DataGrid dgVisitList;
		private System.Windows.Forms.ContextMenu contextMenuAction;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public VisitList()
		{
			InitializeComponent();
		}

		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItemHome_Click(object sender, System.EventArgs e)
		{
			// Closes this list and opens a new home form each time. The home form passed to
			// Application.Run stays a separate instance.
			this.Close();
			CALTENIA caltenia = new CALTENIA();
			caltenia.Show();
		}

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// New reads no grid row, so it works even when the list is empty.
				ShowVisitDetail(Constants.ACTION_NEW);
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption);
			}
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ShowVisitDetail(Constants.ACTION_EDIT);
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption);
			}		
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ShowVisitDetail(Constants.ACTION_DELETE);
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption);
			}		
		}

		private void menuItemView_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ShowVisitDetail(Constants.ACTION_VIEW);
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption);
			}		
		}

		/// <summary>
		/// Every action but New reads the visit id from column index 1 of the grid's current row,
		/// parsed from its string form. For example, if the current row holds "15" in that column,
		/// VisitDetail is created with (Action, 15). Parse failures and bad row indexes throw to
		/// the calling click handler, which shows the message. The detail form is shown modelessly,
		/// so this returns at once. The list refreshes through the Activated handler when it
		/// regains focus.
		/// </summary>
		private void ShowVisitDetail(int Action)
		{
			int iVisitId=-1;
			if(Action!=Constants.ACTION_NEW)
			{
				DataTable dtMain = (DataTable)dgVisitList.DataSource;
				int iCurrRow = dgVisitList.CurrentRowIndex;
				DataRow drVisit = dtMain.Rows[iCurrRow];
				iVisitId = int.Parse(drVisit[1].ToString());
			}
			VisitDetail oVisitDetail = new VisitDetail(Action, iVisitId);
			oVisitDetail.Show();
		}

		private void VisitList_Load(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			LoadVisitDetail();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Reloads the grid every time the form is activated, so changes made in a VisitDetail
		/// form show up on return.
		/// </summary>
		private void VisitList_GotFocus(object sender, System.EventArgs e)
		{
			LoadVisitDetail();
		}

		/// <summary>
		/// Each call creates a fresh VisitDataLogic and replaces the grid's DataSource with the
		/// newly returned table.
		/// </summary>
		private void LoadVisitDetail()
		{
			VisitDataLogic oVisitDataLogic = new VisitDataLogic();
			DataTable dtMain = oVisitDataLogic.VisitList();
			dgVisitList.DataSource = dtMain;
		}

		/// <summary>
		/// Indexes 1 to 3 are Edit, Delete and View, in the order they are added in
		/// InitializeComponent. New at index 0 is never disabled here. Reordering the context menu
		/// items changes which items this toggles. If DataSource is not yet set, the exception is
		/// shown in a message box.
		/// </summary>
		private void contextMenuAction_Popup(object sender, System.EventArgs e)
		{
			try
			{
				DataTable dtMain = (DataTable)dgVisitList.DataSource;
				if(dtMain.Rows.Count>0)
				{
					contextMenuAction.MenuItems[1].Enabled = true;
					contextMenuAction.MenuItems[2].Enabled = true;
					contextMenuAction.MenuItems[3].Enabled = true;
				}
				else
				{
					contextMenuAction.MenuItems[1].Enabled = false;
					contextMenuAction.MenuItems[2].Enabled = false;
					contextMenuAction.MenuItems[3].Enabled = false;
				}
			}
			catch(Exception oException)
			{
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.menuItemHome = new System.Windows.Forms.MenuItem();
			this.dgVisitList = new System.Windows.Forms.DataGrid();
			this.contextMenuAction = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemClose);
			this.mainMenu.MenuItems.Add(this.menuItemHome);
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
			// dgVisitList
			// 
			this.dgVisitList.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.dgVisitList.ContextMenu = this.contextMenuAction;
			this.dgVisitList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgVisitList.Location = new System.Drawing.Point(0, 0);
			this.dgVisitList.Name = "dgVisitList";
			this.dgVisitList.Size = new System.Drawing.Size(240, 268);
			this.dgVisitList.TabIndex = 0;
			// 
			// contextMenuAction
			// 
			this.contextMenuAction.MenuItems.Add(this.menuItemNew);
			this.contextMenuAction.MenuItems.Add(this.menuItemEdit);
			this.contextMenuAction.MenuItems.Add(this.menuItemDelete);
			this.contextMenuAction.MenuItems.Add(this.menuItemView);
			this.contextMenuAction.Popup += new System.EventHandler(this.contextMenuAction_Popup);
			// 
			// menuItemNew
			// 
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Text = "Edit";
			this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Text = "Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.Text = "View";
			this.menuItemView.Click += new System.EventHandler(this.menuItemView_Click);
			// 
			// VisitList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.dgVisitList);
			this.Menu = this.mainMenu;
			this.Name = "VisitList";
			this.Text = "Visits";
			this.Load += new System.EventHandler(this.VisitList_Load);
			this.Activated += new System.EventHandler(this.VisitList_GotFocus);
			this.ResumeLayout(false);

		}
		#endregion
	}
    /// <summary>
	/// Summary description for CALTENIA.
	/// </summary>
	public class CALTENIA : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemMenu;
		private System.Windows.Forms.MenuItem menuPersonalDetail;
		private System.Windows.Forms.MenuItem menuVisitDetail;
		private System.Windows.Forms.MenuItem menuItemReports;
		private System.Windows.Forms.MenuItem menuVisitHistory;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblRights;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.MenuItem menuItemExit;
		/// <summary>
		/// Docked to fill the form and added to Controls after the labels, which keeps the picture
		/// behind them.
		/// </summary>
		private System.Windows.Forms.PictureBox picMain;

		private System.ComponentModel.Container components = null;

		public CALTENIA()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Each click creates and shows a new, modeless PersonalDetail form. Repeated clicks open
		/// separate windows.
		/// </summary>
		private void menuPersonalDetail_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				PersonalDetail oPersonalDetail = new PersonalDetail();
				oPersonalDetail.Show();
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}		
		}
		/// <summary>
		/// The Visit Detail menu item opens the visit list, not a VisitDetail form. Individual
		/// visits are reached through the list's context menu.
		/// </summary>
		private void menuVisitDetail_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				VisitList oVisitList = new VisitList();
				oVisitList.Show();
				Cursor.Current = Cursors.Default;
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}		
		}
		/// <summary>
		/// Reached through Menu &gt; Reports &gt; History, and opens a new VisitReports form on
		/// each click.
		/// </summary>
		private void menuVisitHistory_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				VisitReports oVisitReports = new VisitReports();
				oVisitReports.Show();
				Cursor.Current = Cursors.Default;
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}		
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Exit closes every open form and ends the message loop started in Main. The
				// cursor reset that follows is just a precaution.
				Application.Exit();
				Cursor.Current = Cursors.Default;
			}
			catch(Exception oException)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(oException.Message, Constants.MessageBoxCaption,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
			}		
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALTENIA));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemMenu = new System.Windows.Forms.MenuItem();
			this.menuPersonalDetail = new System.Windows.Forms.MenuItem();
			this.menuVisitDetail = new System.Windows.Forms.MenuItem();
			this.menuItemReports = new System.Windows.Forms.MenuItem();
			this.menuVisitHistory = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblRights = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.picMain = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuItemMenu);
			this.mainMenu.MenuItems.Add(this.menuItemExit);
			// 
			// menuItemMenu
			// 
			this.menuItemMenu.MenuItems.Add(this.menuPersonalDetail);
			this.menuItemMenu.MenuItems.Add(this.menuVisitDetail);
			this.menuItemMenu.MenuItems.Add(this.menuItemReports);
			this.menuItemMenu.Text = "Menu";
			// 
			// menuPersonalDetail
			// 
			this.menuPersonalDetail.Text = "Personal Detail";
			this.menuPersonalDetail.Click += new System.EventHandler(this.menuPersonalDetail_Click);
			// 
			// menuVisitDetail
			// 
			this.menuVisitDetail.Text = "Visit Detail";
			this.menuVisitDetail.Click += new System.EventHandler(this.menuVisitDetail_Click);
			// 
			// menuItemReports
			// 
			this.menuItemReports.MenuItems.Add(this.menuVisitHistory);
			this.menuItemReports.Text = "Reports";
			// 
			// menuVisitHistory
			// 
			this.menuVisitHistory.Text = "History";
			this.menuVisitHistory.Click += new System.EventHandler(this.menuVisitHistory_Click);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// lblProductName
			// 
			this.lblProductName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblProductName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(128)));
			this.lblProductName.Location = new System.Drawing.Point(0, 2);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(239, 18);
			this.lblProductName.Text = "Pocket Personal Health Record";
			this.lblProductName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblRights
			// 
			this.lblRights.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.lblRights.ForeColor = System.Drawing.Color.Red;
			this.lblRights.Location = new System.Drawing.Point(0, 255);
			this.lblRights.Name = "lblRights";
			this.lblRights.Size = new System.Drawing.Size(240, 13);
			this.lblRights.Text = "Jordan Avery. All Rights Reserved.";
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.lblVersion.ForeColor = System.Drawing.Color.Red;
			this.lblVersion.Location = new System.Drawing.Point(199, 20);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(40, 15);
			this.lblVersion.Text = "Ver 1.0";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// picMain
			// 
			this.picMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picMain.Image = ((System.Drawing.Image)(resources.GetObject("picMain.Image")));
			this.picMain.Location = new System.Drawing.Point(0, 0);
			this.picMain.Name = "picMain";
			this.picMain.Size = new System.Drawing.Size(240, 268);
			this.picMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// CALTENIA
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblRights);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.picMain);
			this.Menu = this.mainMenu;
			this.Name = "CALTENIA";
			this.Text = "CALTENIA";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
