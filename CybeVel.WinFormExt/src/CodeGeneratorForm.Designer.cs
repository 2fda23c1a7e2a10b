namespace CybeVel.WinFormExt
{
	partial class CodeGeneratorForm
	{
		private System.ComponentModel.Container components = null;

		internal DevExpress.XtraTab.XtraTabControl TabCtrl;
		internal DevExpress.XtraTab.XtraTabPage xTabTables;
		internal DevExpress.XtraTab.XtraTabPage xTabTemplate;
		internal DevExpress.XtraEditors.SimpleButton btnCreate;
		internal DevExpress.XtraEditors.SimpleButton btnNext;
		internal DevExpress.XtraEditors.SimpleButton btnPrev;
		internal System.Windows.Forms.TreeView TreeViewTable;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.GroupBox grpObject;
		internal System.Windows.Forms.GroupBox grpPL;
		internal System.Windows.Forms.CheckBox chkObj;
		internal System.Windows.Forms.CheckBox chkPL;
		internal System.Windows.Forms.TextBox txtOuputPathObject;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.TextBox txtTemplatePathObj;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TextBox txtOuputPathPL;
		internal System.Windows.Forms.TextBox txtTemplatePathPL;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.FolderBrowserDialog FolderBrowserPL;
		internal System.Windows.Forms.FolderBrowserDialog FolderBrowserObject;
		internal System.Windows.Forms.GroupBox grpGeneral;
		internal System.Windows.Forms.TextBox txtNamespace;
		internal System.Windows.Forms.Label Label5;
		internal DevExpress.XtraEditors.SimpleButton btnObjectDialog;
		internal DevExpress.XtraEditors.SimpleButton btnPLDialog;
		internal System.Windows.Forms.FolderBrowserDialog FolderBrowserXML;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeGeneratorForm));
			this.TabCtrl = new DevExpress.XtraTab.XtraTabControl();
			this.xTabTables = new DevExpress.XtraTab.XtraTabPage();
			this.TreeViewTable = new System.Windows.Forms.TreeView();
			this.xTabTemplate = new DevExpress.XtraTab.XtraTabPage();
			this.grpGeneral = new System.Windows.Forms.GroupBox();
			this.txtNamespace = new System.Windows.Forms.TextBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.grpObject = new System.Windows.Forms.GroupBox();
			this.btnObjectDialog = new DevExpress.XtraEditors.SimpleButton();
			this.txtOuputPathObject = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.txtTemplatePathObj = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.chkObj = new System.Windows.Forms.CheckBox();
			this.grpPL = new System.Windows.Forms.GroupBox();
			this.btnPLDialog = new DevExpress.XtraEditors.SimpleButton();
			this.txtOuputPathPL = new System.Windows.Forms.TextBox();
			this.txtTemplatePathPL = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.chkPL = new System.Windows.Forms.CheckBox();
			this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrev = new DevExpress.XtraEditors.SimpleButton();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.FolderBrowserPL = new System.Windows.Forms.FolderBrowserDialog();
			this.FolderBrowserObject = new System.Windows.Forms.FolderBrowserDialog();
			this.FolderBrowserXML = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).BeginInit();
			this.TabCtrl.SuspendLayout();
			this.xTabTables.SuspendLayout();
			this.xTabTemplate.SuspendLayout();
			this.grpGeneral.SuspendLayout();
			this.grpObject.SuspendLayout();
			this.grpPL.SuspendLayout();
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabCtrl
			// 
			this.TabCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.TabCtrl.Location = new System.Drawing.Point(0, 0);
			this.TabCtrl.LookAndFeel.SkinName = "Blue";
			this.TabCtrl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.TabCtrl.Name = "TabCtrl";
			this.TabCtrl.SelectedTabPage = this.xTabTables;
			this.TabCtrl.Size = new System.Drawing.Size(862, 610);
			this.TabCtrl.TabIndex = 0;
			this.TabCtrl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xTabTables,
			this.xTabTemplate});
			// 
			// xTabTables
			// 
			this.xTabTables.Controls.Add(this.TreeViewTable);
			this.xTabTables.Name = "xTabTables";
			this.xTabTables.Size = new System.Drawing.Size(860, 589);
			this.xTabTables.Text = "Tables";
			// 
			// TreeViewTable
			// 
			this.TreeViewTable.CheckBoxes = true;
			this.TreeViewTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeViewTable.LabelEdit = true;
			this.TreeViewTable.Location = new System.Drawing.Point(0, 0);
			this.TreeViewTable.Name = "TreeViewTable";
			this.TreeViewTable.Size = new System.Drawing.Size(860, 589);
			this.TreeViewTable.TabIndex = 0;
			this.TreeViewTable.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewTable_AfterCheck);
			// 
			// xTabTemplate
			// 
			this.xTabTemplate.Controls.Add(this.grpGeneral);
			this.xTabTemplate.Controls.Add(this.grpObject);
			this.xTabTemplate.Controls.Add(this.grpPL);
			this.xTabTemplate.Name = "xTabTemplate";
			this.xTabTemplate.PageEnabled = false;
			this.xTabTemplate.Size = new System.Drawing.Size(860, 589);
			this.xTabTemplate.Text = "Settings";
			// 
			// grpGeneral
			// 
			this.grpGeneral.Controls.Add(this.txtNamespace);
			this.grpGeneral.Controls.Add(this.Label5);
			this.grpGeneral.Location = new System.Drawing.Point(11, 23);
			this.grpGeneral.Name = "grpGeneral";
			this.grpGeneral.Size = new System.Drawing.Size(837, 73);
			this.grpGeneral.TabIndex = 10;
			this.grpGeneral.TabStop = false;
			this.grpGeneral.Text = "General Configuration";
			// 
			// txtNamespace
			// 
			this.txtNamespace.Location = new System.Drawing.Point(108, 26);
			this.txtNamespace.Name = "txtNamespace";
			this.txtNamespace.Size = new System.Drawing.Size(578, 21);
			this.txtNamespace.TabIndex = 10;
			this.txtNamespace.Text = "PL";
			// 
			// Label5
			// 
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(7, 29);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(69, 13);
			this.Label5.TabIndex = 9;
			this.Label5.Text = "Namespace :";
			// 
			// grpObject
			// 
			this.grpObject.Controls.Add(this.btnObjectDialog);
			this.grpObject.Controls.Add(this.txtOuputPathObject);
			this.grpObject.Controls.Add(this.Label4);
			this.grpObject.Controls.Add(this.txtTemplatePathObj);
			this.grpObject.Controls.Add(this.Label1);
			this.grpObject.Controls.Add(this.chkObj);
			this.grpObject.Location = new System.Drawing.Point(11, 245);
			this.grpObject.Name = "grpObject";
			this.grpObject.Size = new System.Drawing.Size(837, 138);
			this.grpObject.TabIndex = 1;
			this.grpObject.TabStop = false;
			this.grpObject.Text = "Object Class";
			// 
			// btnObjectDialog
			// 
			this.btnObjectDialog.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnObjectDialog.Appearance.Options.UseFont = true;
			this.btnObjectDialog.Location = new System.Drawing.Point(655, 81);
			this.btnObjectDialog.LookAndFeel.SkinName = "Blue";
			this.btnObjectDialog.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnObjectDialog.Name = "btnObjectDialog";
			this.btnObjectDialog.Size = new System.Drawing.Size(31, 21);
			this.btnObjectDialog.TabIndex = 11;
			this.btnObjectDialog.Text = "...";
			this.btnObjectDialog.Click += new System.EventHandler(this.btnObjectDialog_Click);
			// 
			// txtOuputPathObject
			// 
			this.txtOuputPathObject.Location = new System.Drawing.Point(86, 81);
			this.txtOuputPathObject.Name = "txtOuputPathObject";
			this.txtOuputPathObject.Size = new System.Drawing.Size(563, 21);
			this.txtOuputPathObject.TabIndex = 6;
			// 
			// Label4
			// 
			this.Label4.AutoSize = true;
			this.Label4.Location = new System.Drawing.Point(7, 84);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(73, 13);
			this.Label4.TabIndex = 5;
			this.Label4.Text = "Output path :";
			// 
			// txtTemplatePathObj
			// 
			this.txtTemplatePathObj.Location = new System.Drawing.Point(86, 54);
			this.txtTemplatePathObj.Name = "txtTemplatePathObj";
			this.txtTemplatePathObj.ReadOnly = true;
			this.txtTemplatePathObj.Size = new System.Drawing.Size(600, 21);
			this.txtTemplatePathObj.TabIndex = 3;
			this.txtTemplatePathObj.Text = "D:\\VB\\VELDEBEX\\VS2010\\DotNet3\\CybeVel\\CybeVel.CommonExt\\CodeGen\\TemplatePOCO.xslt";
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(7, 57);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(58, 13);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Template :";
			// 
			// chkObj
			// 
			this.chkObj.AutoSize = true;
			this.chkObj.Checked = true;
			this.chkObj.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkObj.Location = new System.Drawing.Point(6, 20);
			this.chkObj.Name = "chkObj";
			this.chkObj.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.chkObj.Size = new System.Drawing.Size(71, 27);
			this.chkObj.TabIndex = 1;
			this.chkObj.Text = "Generate";
			this.chkObj.UseVisualStyleBackColor = true;
			// 
			// grpPL
			// 
			this.grpPL.Controls.Add(this.btnPLDialog);
			this.grpPL.Controls.Add(this.txtOuputPathPL);
			this.grpPL.Controls.Add(this.txtTemplatePathPL);
			this.grpPL.Controls.Add(this.Label3);
			this.grpPL.Controls.Add(this.Label2);
			this.grpPL.Controls.Add(this.chkPL);
			this.grpPL.Location = new System.Drawing.Point(11, 101);
			this.grpPL.Name = "grpPL";
			this.grpPL.Size = new System.Drawing.Size(837, 138);
			this.grpPL.TabIndex = 0;
			this.grpPL.TabStop = false;
			this.grpPL.Text = "Process Layer Class";
			// 
			// btnPLDialog
			// 
			this.btnPLDialog.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.btnPLDialog.Appearance.Options.UseFont = true;
			this.btnPLDialog.Location = new System.Drawing.Point(655, 85);
			this.btnPLDialog.LookAndFeel.SkinName = "Blue";
			this.btnPLDialog.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnPLDialog.Name = "btnPLDialog";
			this.btnPLDialog.Size = new System.Drawing.Size(31, 21);
			this.btnPLDialog.TabIndex = 10;
			this.btnPLDialog.Text = "...";
			this.btnPLDialog.Click += new System.EventHandler(this.btnPLDialog_Click);
			// 
			// txtOuputPathPL
			// 
			this.txtOuputPathPL.Location = new System.Drawing.Point(86, 85);
			this.txtOuputPathPL.Name = "txtOuputPathPL";
			this.txtOuputPathPL.Size = new System.Drawing.Size(563, 21);
			this.txtOuputPathPL.TabIndex = 8;
			// 
			// txtTemplatePathPL
			// 
			this.txtTemplatePathPL.Location = new System.Drawing.Point(86, 58);
			this.txtTemplatePathPL.Name = "txtTemplatePathPL";
			this.txtTemplatePathPL.ReadOnly = true;
			this.txtTemplatePathPL.Size = new System.Drawing.Size(600, 21);
			this.txtTemplatePathPL.TabIndex = 7;
			this.txtTemplatePathPL.Text = "D:\\VB\\VELDEBEX\\VS2010\\DotNet3\\CybeVel\\CybeVel.CommonExt\\CodeGen\\TemplatePL.xslt";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.Location = new System.Drawing.Point(7, 88);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(73, 13);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Output path :";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(7, 61);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(58, 13);
			this.Label2.TabIndex = 3;
			this.Label2.Text = "Template :";
			// 
			// chkPL
			// 
			this.chkPL.AutoSize = true;
			this.chkPL.Checked = true;
			this.chkPL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPL.Location = new System.Drawing.Point(10, 20);
			this.chkPL.Name = "chkPL";
			this.chkPL.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.chkPL.Size = new System.Drawing.Size(71, 27);
			this.chkPL.TabIndex = 0;
			this.chkPL.Text = "Generate";
			this.chkPL.UseVisualStyleBackColor = true;
			// 
			// btnCreate
			// 
			this.btnCreate.Enabled = false;
			this.btnCreate.Location = new System.Drawing.Point(785, 4);
			this.btnCreate.LookAndFeel.SkinName = "Blue";
			this.btnCreate.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 23);
			this.btnCreate.TabIndex = 1;
			this.btnCreate.Text = "Create";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(704, 4);
			this.btnNext.LookAndFeel.SkinName = "Blue";
			this.btnNext.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.Enabled = false;
			this.btnPrev.Location = new System.Drawing.Point(623, 4);
			this.btnPrev.LookAndFeel.SkinName = "Blue";
			this.btnPrev.LookAndFeel.UseDefaultLookAndFeel = false;
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(75, 23);
			this.btnPrev.TabIndex = 3;
			this.btnPrev.Text = "Previous";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.btnCreate);
			this.Panel1.Controls.Add(this.btnNext);
			this.Panel1.Controls.Add(this.btnPrev);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Panel1.Location = new System.Drawing.Point(0, 610);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(862, 68);
			this.Panel1.TabIndex = 4;
			// 
			// CodeGeneratorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(862, 678);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.TabCtrl);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("CodeGeneratorForm.IconOptions.Icon")));
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.Name = "CodeGeneratorForm";
			this.Text = "SystemBox Code Generator";
			((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).EndInit();
			this.TabCtrl.ResumeLayout(false);
			this.xTabTables.ResumeLayout(false);
			this.xTabTemplate.ResumeLayout(false);
			this.grpGeneral.ResumeLayout(false);
			this.grpGeneral.PerformLayout();
			this.grpObject.ResumeLayout(false);
			this.grpObject.PerformLayout();
			this.grpPL.ResumeLayout(false);
			this.grpPL.PerformLayout();
			this.Panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
