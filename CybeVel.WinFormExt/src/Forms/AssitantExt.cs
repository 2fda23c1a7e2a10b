/*
 * A DevExpress wizard form whose steps are tab pages, with Back, Next, Finish and Cancel buttons
 * and owner-drawn tab headers in configurable colors. Setting ComponentName looks up ComponentCode
 * in AppManager.DataSubjectAccess, and Load uses that name to build AssistantPages in order: the
 * welcome page, one page per "TabPage" setting in the component's meta properties, then the
 * completion page. In OnSelected mode the tab control shows just the current page, and MoveNext
 * and btback_Click swap pages in from AssistantPages. In any other mode those methods only step
 * SelectedIndex over the pages already in the control. Most handlers are virtual, so derived forms
 * can override them.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SBXSDK_Shared;
using SBXSDK_Shared.Component;
using NLog;


namespace CybeVel.WinFormExt.Forms
{
   public partial class AssitantExt : XtraForm, IMetaComponent
    {
        /// <summary>
        /// Starts as Color.Empty until FillTabColor is set, while fillbrush starts black, so the
        /// getter and the drawn color can differ before the first assignment.
        /// </summary>
        private Color fillTabColor;
        public List<ssp_MetaUserControlSecurity> Tabpages;
        /// <summary>
        /// Starts at 0, which matches no TabVisibilty member, so until it is set navigation takes
        /// the SelectedIndex path.
        /// </summary>
        private TabVisibilty tabVisible;

        private Color textTabColor;
        private SolidBrush fillbrush = new SolidBrush(Color.Black);
        private SolidBrush textBrush = new SolidBrush(Color.White);
        public MetaComponent aMetaComponent = new MetaComponent();

        public bool IsDesignerHosted
        {
            // LicenseManager covers the constructor-time case. Later, DesignMode is only true on a
            // control that has its own designer Site, so the loop walks up the Parent chain to
            // catch a form nested inside a designed host.
            get
            {
                // Determine whether we are on design time
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;
                // Determine whether the control itself is hosted on the designer or some other 
                // class as a subcontrol.
                Control parent = this;
                while (parent != null)
                {
                    if (parent.Site != null && parent.Site.DesignMode) return true;
                    parent = parent.Parent;
                }
                return false;
            }
        }

        private string _ComponentName;

        [Description("Cancel button visible")]
        [Category("Extented")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool CancelVisible
        {
            get
            {
                return btCancel.Visible;
            }
            set
            {
                btCancel.Visible = value;
            }
        }

        [Description("Finish button visible")]
        [Category("Extented")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        public bool FinishVisible
        {
            get
            {
                return btFinish.Visible;
            }
            set
            {
                btFinish.Visible = value;
            }
        }

        [Description("Color displayed in the tab header")]
        [Category("Appearance")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Color), "Black")]
        public Color FillTabColor
        {
            get { return fillTabColor; }
            // A new brush is built on each set and Invalidate repaints, so the next
            // tabassistant_DrawItem call fills headers in the new color.
            set
            {
                fillTabColor = value;
                fillbrush = new SolidBrush(fillTabColor);
                Invalidate();
            }
        }

        [Description("Color text displayed in the tab")]
        [Category("Appearance")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Color), "White")]
        public virtual Color TextTabColor
        {
            get { return textTabColor; }
            // Same pattern as FillTabColor: replaces textBrush, which tabassistant_DrawItem uses
            // for header captions.
            set
            {
                textTabColor = value;
                textBrush = new SolidBrush(textTabColor);
                Invalidate();
            }
        }

        [Description("Color text displayed in the tab")]
        [Category("Appearance")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(TabVisibilty), "Default")]
        public TabVisibilty TabVisible
        {
            set { tabVisible = value; }
            get { return tabVisible; }
        }

      
        

        #region property

        [Description("SQl parameter ")]
        [Category("Extended")]
        [Browsable(true)]
        [NotifyParentProperty(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public SqlParameterCollection sqlparametercollection { set; get; }

        [Description("Tab pages list ")]
        [Category("Extended")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        protected List<TabPage> AssistantPages = new List<TabPage>();


        #endregion

        public string ComponentCode { get; set; }
        public Guid ComponentID { get; set; }
        public Guid ComponentCommandID { get; set; }
        /// <summary>
        /// The first parameterless constructor sets this to the runtime type name, so a derived
        /// form looks up its own row.
        /// </summary>
        public string ComponentName
        {
            get { return _ComponentName; }
            set
            {
                _ComponentName = value;
                try
                {
                    // DataTable.Select filter expression: single quotes are doubled, so a name A'B
                    // becomes ControlName = 'A''B'. A null name becomes an empty string.
                    DataRow[] row = AppManager.DataSubjectAccess.Select(string.Format("ControlName = '" + (_ComponentName ?? string.Empty).Replace("'", "''") + "' "));
                    if (row.Count() >= 1)
                    {
                        // With several matches, only the first row's ControlCD is used.
                        ComponentCode = row[0]["ControlCD"].ToString();
                    }
                    else
                    {
                        ComponentCode = "Not Found";
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is stored as the code, so a failed lookup never throws
                    // out of the setter.
                    ComponentCode = ex.Message;
                }
            }
        }

        MetaComponent IMetaComponent.MetaComponent { get; set; }
       

        /// <summary>
        /// Add appends the page at the end of the tab control, so the order follows the order of
        /// the calls, not AssistantPages.
        /// </summary>
        protected void EnablePage(TabPage page, bool enable)
        {
            if (enable)
            {
                tabAssistant.TabPages.Add(page);
            }
            else
            {
                tabAssistant.TabPages.Remove(page);
            }
        }

        /// <summary>
        /// Fired for each header because InitializeComponent sets DrawMode to OwnerDrawFixed;
        /// without this handler the headers would not get the brush colors.
        /// </summary>
        private void tabassistant_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabPage currentTab = tabAssistant.TabPages[e.Index];
            Rectangle rectangle = tabAssistant.GetTabRect(e.Index);
            var format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The selected header grows by 1 pixel on each side, so a 100x20 rectangle becomes
            // 102x22.
            if (Convert.ToBoolean(e.State & DrawItemState.Selected)) rectangle.Inflate(1, 1);

            if (tabAssistant.Alignment == TabAlignment.Left || tabAssistant.Alignment == TabAlignment.Right)
            {
                float rotateAngle = 90;
                if (tabAssistant.Alignment == TabAlignment.Left) rotateAngle = 270;
                // For side tabs the origin moves to the header's center and rotates, then the
                // rectangle is rebuilt with width and height swapped around that origin. A 100x20
                // header becomes (-10,-50,20,100), so the text runs along the tab.
                var cp = new PointF(rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
                e.Graphics.TranslateTransform(cp.X, cp.Y);
                e.Graphics.RotateTransform(rotateAngle);
                rectangle = new Rectangle(-(rectangle.Height / 2), -(rectangle.Width / 2), rectangle.Height,
                    rectangle.Width);
            }

            e.Graphics.FillRectangle(fillbrush, rectangle);
            e.Graphics.DrawString(currentTab.Text, e.Font, textBrush, rectangle, format);
            // Clears the rotation so the next header starts from an untransformed Graphics.
            e.Graphics.ResetTransform();
        }

        public AssitantExt()
        {
            InitializeComponent();

            ComponentName = GetType().Name;
        }



        /// <summary>
        /// frmcd is not used and ComponentName stays null, so Load adds no pages from settings.
        /// </summary>
        public AssitantExt(string frmcd)
        {
            InitializeComponent();
        }

     

        public virtual void btCancel_Click(object sender, EventArgs e)
        {
        }

        public virtual void btFinish_Click(object sender, EventArgs e)
        {
            Close();
        }

        public virtual void btNext_Click(object sender, EventArgs e)
        {
            MoveNext();
        }

        protected void MoveNext()
        {
            try
            {
                tabAssistant.SuspendLayout();
                // Here the tab control holds a single page. The next entry of AssistantPages is
                // added and the current one removed. With [welcome, A, complete] on welcome: index
                // 0 becomes 1, A is added and welcome removed.
                if (tabVisible == TabVisibilty.OnSelected)
                {
                    int index;

                    // With no selected tab, index 0 makes the first step go to AssistantPages[1].
                    if (tabAssistant.SelectedTab != null)
                        index = AssistantPages.IndexOf(tabAssistant.SelectedTab);
                    else
                        index = 0;

                    if (index < AssistantPages.Count - 1)
                    {
                        index++;

                        tabAssistant.TabPages.Add(AssistantPages[index]);
                        tabAssistant.TabPages.Remove(AssistantPages[index - 1]);

                        btNext.Enabled = true;
                        btback.Enabled = true;
                    }
                    else if (index == AssistantPages.Count - 1)
                    {
                        btNext.Enabled = false;
                        btback.Enabled = true;
                    }
                }
                else
                {
                    // Other modes step through the pages already in the control and stop at the
                    // last one; the buttons' Enabled state is left alone.
                    if (tabAssistant.SelectedIndex < tabAssistant.TabCount - 1)
                        tabAssistant.SelectedIndex = tabAssistant.SelectedIndex + 1;
                }

                tabAssistant.ResumeLayout();
            }
            catch (Exception ex)
            {
                // Any failure during the move ends here, so tabAssistant.ResumeLayout is skipped
                // for that call.
                MessageWindow.ShowMessage(string.Concat("Oups index out of range, ", ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        public virtual void btback_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabVisible == TabVisibilty.OnSelected)
                {
                    int index;

                    // Uses the same single-page layout as MoveNext, but clears the control before
                    // adding the previous page. On A in [welcome, A, complete], index 1 becomes 0
                    // and only welcome remains.
                    index = AssistantPages.IndexOf(tabAssistant.SelectedTab);

                    if (index > 0)
                    {
                        index--;
                        tabAssistant.TabPages.Clear();
                        tabAssistant.TabPages.Add(AssistantPages[index]);

                        btNext.Enabled = true;
                        btback.Enabled = true;
                    }
                    else if (index == 0)
                    {
                        btNext.Enabled = true;
                        btback.Enabled = false;
                    }
                }
                else
                {
                    // Outside OnSelected mode this mirrors MoveNext, stopping at the first page.
                    if (tabAssistant.SelectedIndex > 0)
                        tabAssistant.SelectedIndex = tabAssistant.SelectedIndex - 1;
                }
            }
            catch (Exception)
            {
                MessageWindow.ShowMessage("Oups index out of range", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        public virtual void tpWelcome_Click(object sender, EventArgs e)
        {
        }
        public virtual void tpStep1_Click(object sender, EventArgs e)
        {
        }

        public virtual void tpStep2_Click(object sender, EventArgs e)
        {
        }

        public virtual void tabPage3_Click(object sender, EventArgs e)
        {
        }

        public virtual void tpComplet_Click(object sender, EventArgs e)
        {
        }

  

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
         }


        public virtual void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Load only builds the page list at run time. IsDesignerHosted stops it from calling
        /// AppManager-backed meta lookups inside the designer.
        /// </summary>
        protected virtual void AssitantExt_Load(object sender, EventArgs e)
        {
            if (!IsDesignerHosted)
            {
                try
                {
                    Tabpages = new List<ssp_MetaUserControlSecurity>();
                    // The welcome page comes first and the completion page last, around any pages
                    // added from settings. Each Load inserts them again, so the list holds
                    // duplicates if Load runs twice.
                    AssistantPages.Insert(0, tpWellcome);

                    if (!string.IsNullOrEmpty(ComponentName))
                    {
                        // Loads the component definition by name, then its user props; only
                        // entries whose Property is "TabPage" are used here.
                        aMetaComponent = ActivePOCO.ToObject<MetaComponent>(MetaComponent.GetMetaComponentByName(ComponentName));
                        aMetaComponent.LoadMetaUserComponentProps(ComponentName);
                        List<ssp_MetaUserControlSecurity> tabpg = aMetaComponent.ssp_MetaUserControlSecurityProps.FindAll(x => x.Property == "TabPage");

                        foreach (var a in tabpg)
                        {
                            // Only the first ';'-separated segment is used, as both name and
                            // caption: "Address;x" gives a tab called "Address". A VALUE with no
                            // ';' is used whole.
                            string[] tbtext = a.VALUE.Split(char.Parse(";"));
                            TabPage Newtab = new TabPage
                            {
                                Name = tbtext[0],
                                Location = new Point(4, 24),
                                Padding = new Padding(3),
                                Size = new Size(1235, 434),
                                TabIndex = 4,
                                Text = tbtext[0],
                                UseVisualStyleBackColor = true
                            };
                            // These pages go only into AssistantPages, so they are reached through
                            // MoveNext in OnSelected mode and are not shown in other modes.
                            AssistantPages.Add(Newtab);
                        }

                       
                    }
                    AssistantPages.Add(tpComplete);
                    // In OnSelected mode the tab control holds only the current page.
                    if (tabVisible == TabVisibilty.OnSelected)
                    {
                        tabAssistant.TabPages.Clear();
                        tabAssistant.TabPages.Add(tpWellcome);
                    }

                }
                catch (Exception)
                {
                    // Rethrows with the original stack, so Load failures reach the caller
                    // unchanged.
                    throw;
                }
            }
        }


        protected virtual void AssitantExt_Activated(object sender, EventArgs e)
        {
        }

        protected virtual void tabAssistant_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


        protected virtual void tabAssistant_Selected(object sender, TabControlEventArgs e)
        {

        }

        #region property

        /// <summary>
        /// sender must be a GridExtSP, or the cast throws and the message window reports it. A
        /// blank row is added to its MetaDataTable before DefaultRowGuid is set.
        /// </summary>
        protected virtual void AddParameterRowGridSPExt(object sender, InitNewRowEventArgs e)
        {
            try
            {
                GridExtSP grvspParam = (GridExtSP)sender;
                DataRow dr = grvspParam.MetaDataTable.NewRow();
                grvspParam.MetaDataTable.Rows.Add(dr);

                grvspParam.DefaultRowGuid = true;
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }



        #endregion

        protected virtual void tabAssistant_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        /// <summary>
        /// Focus colors: InitializeComponent sets Appearance.Options.UseBackColor, so BackColor
        /// takes effect. Clearing BackColor2 removes any gradient, giving a solid color.
        /// </summary>
        private void btback_Enter(object sender, EventArgs e)
        {
            btback.Appearance.BackColor2 = Color.Empty;
            btback.Appearance.BackColor = Color.OrangeRed;
        }

        private void btback_Leave(object sender, EventArgs e)
        {
            btback.Appearance.BackColor2 = Color.Empty;
            btback.Appearance.BackColor = Color.LightGray;
        }

        /// <summary>
        /// Yellow marks focus on Next; Leave restores LightGray.
        /// </summary>
        private void btNext_Enter(object sender, EventArgs e)
        {
            btNext.Appearance.BackColor2 = Color.Empty;
            btNext.Appearance.BackColor = Color.Yellow;
        }

        private void btNext_Leave(object sender, EventArgs e)
        {
            btNext.Appearance.BackColor2 = Color.Empty;
            btNext.Appearance.BackColor = Color.LightGray;
        }



        /// <summary>
        /// Only OnSelected changes behavior in this class; Default and Always both use
        /// SelectedIndex navigation.
        /// </summary>
        public enum TabVisibilty
        {
            Default = 1,
            Always = 2,
            OnSelected = 3
        };

        /// <summary>
        /// These controls are created and laid out in InitializeComponent. The protected buttons
        /// can be restyled or hidden by derived forms.
        /// </summary>
        public TabControl tabAssistant;
        public TabPage tpWellcome;
        public TabPage tpComplete;
        public CheckEdit chkNoWellcome;
        public Panel panel1;
        protected SimpleButton btFinish;
        protected SimpleButton btNext;
        protected Button btCancel;
        protected SimpleButton btback;
        public TabPage tpStep1;
        public TabPage tpStep2;
    }
}
