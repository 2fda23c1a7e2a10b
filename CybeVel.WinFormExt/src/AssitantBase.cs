/*
 * Hosts a four-page DevExpress wizard (welcome, step, progress, completion) and runs a derived
 * class's work on a background task. StartProcess makes a fresh cancellation source and a task
 * that calls the overridable DoProcess again and again until cancellation is requested. A
 * confirmed Cancel and a Finish click both go through StopThread, which cancels and then blocks
 * the UI thread until the loop has exited. Only then does each raise its public
 * WizardControlCancelClick or WizardControlFinishClick event. The task and its token source are
 * the state shared between StartProcess and StopThread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Wizard control with welcome, step, progress and completion pages. StartProcess runs
    /// DoProcess over and over on a background task until the cancel or finish button stops it.
    /// </summary>
    public class AssitantBase : DevExpress.XtraEditors.XtraUserControl, IAssitant
    {
        
        public delegate void WizardControlCancelClickEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Backing delegate for WizardControlCancelClick; add and remove only combine into it, so
        /// it stays null until someone subscribes, which is why the raise site checks for null.
        /// </summary>
        private WizardControlCancelClickEventHandler WizardControlCancelClickEvent;
        public event WizardControlCancelClickEventHandler WizardControlCancelClick
        {
            add
            {
                WizardControlCancelClickEvent += value;
            }
            remove
            {
                WizardControlCancelClickEvent -= value;
            }

        }

        public delegate void WizardControlFinishClickEventHandler(object sender, System.EventArgs e);

        private WizardControlFinishClickEventHandler WizardControlFinishClickEvent;
        public event WizardControlFinishClickEventHandler WizardControlFinishClick
        {
            add
            {
                WizardControlFinishClickEvent += value;
            }
            remove
            {
                WizardControlFinishClickEvent -= value;
            }

        }


        internal DevExpress.XtraEditors.ProgressBarControl ProgressBarControl1;
        public DevExpress.XtraWizard.WizardControl WizardControl;
        public DevExpress.XtraWizard.WizardPage Step;
        public DevExpress.XtraWizard.CompletionWizardPage CompletionPage;
        public DevExpress.XtraWizard.WizardPage ProgessPage;
        public DevExpress.XtraWizard.WelcomeWizardPage WelcomePage;

        // Note: The following variables are used for the Async processes
        System.Threading.Tasks.Task task = null;
        CancellationTokenSource taskCancelSource = null;
        // We need to be able to update the UI synchronously
        TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AssitantBase()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// On Yes, cancellation is requested, the UI thread blocks until the running DoProcess
        /// call returns, and WizardControlCancelClick subscribers are told. On No the wizard's
        /// cancel is itself cancelled, so it stays open.
        /// </summary>
        public void WizardControl_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // MessageBox.Show is modal, so the wizard's cancel handling waits here until the user
            // answers.
            if (MessageBox.Show("Do you really want to exit ?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The process is stopped before subscribers run, so a handler that closes the
                // wizard never overlaps a DoProcess call still in flight.
                StopThread();
                if (WizardControlCancelClickEvent != null)
                    WizardControlCancelClickEvent(sender, e);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Stops the process as Cancel does, then forwards the wizard's finish click to
        /// WizardControlFinishClick subscribers with the same sender and CancelEventArgs.
        /// </summary>
        public virtual void WizardControl_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                StopThread();
                if (WizardControlFinishClickEvent != null)
                    WizardControlFinishClickEvent(sender, e);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Empty hook wired to SelectedPageChanged in InitializeComponent; derived wizards override
        /// it to react to page navigation.
        /// </summary>
        public virtual void WizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {

        }

        
        
        #region  BaseProcess 
        /// <summary>
        /// The old task is disposed before a new one is made, and Task.Dispose throws
        /// InvalidOperationException on a task that has not completed, so a previous run must have
        /// ended first.
        /// </summary>
        public void StartProcess()
        {
            if (task != null) task.Dispose();
            if (taskCancelSource != null) taskCancelSource.Dispose();
            taskCancelSource = new CancellationTokenSource();
            // Copied into a local so this run's loop keeps its own token even after a later
            // StartProcess replaces taskCancelSource.
            CancellationToken taskToken = taskCancelSource.Token;

            // The token is only checked between DoProcess calls, and the return value is ignored.
            // An exception ends the loop; StopThread shows it when it waits for the task.
            task = Task.Factory.StartNew(() =>
            {
                while (!taskToken.IsCancellationRequested)
                {
                    // Runs on a thread pool thread, so an override must not touch WinForms
                    // controls directly.
                    DoProcess();
                }
            });
        }

        /// <summary>
        /// Override point for one unit of work; without an override, the loop's first call throws,
        /// which faults the task, and StopThread later shows that exception.
        /// </summary>
        public virtual bool DoProcess()
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Does nothing when no process was started. A process that failed is shown as a message.
        /// </summary>
        void StopThread()
        {
            // Cancel only sets the flag; a DoProcess call already running finishes before the loop
            // sees it.
            if (taskCancelSource != null)
                taskCancelSource.Cancel();
            if (task != null)
            {
                try
                {
                    // Blocks the UI thread until the loop exits, so a DoProcess that synchronously
                    // waits on the UI thread would never return here.
                    task.Wait();
                }
                catch (AggregateException x)
                {
                    // Only the first inner exception is shown, and the caller then carries on, so
                    // subscribers are still raised after a failed run.
                    Forms.MessageWindow.ShowMessage(x.InnerException, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
            }

        }
        #endregion
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssitantBase));
            this.WizardControl = new DevExpress.XtraWizard.WizardControl();
            this.Step = new DevExpress.XtraWizard.WizardPage();
            this.CompletionPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.ProgessPage = new DevExpress.XtraWizard.WizardPage();
            this.ProgressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.WelcomePage = new DevExpress.XtraWizard.WelcomeWizardPage();
            ((System.ComponentModel.ISupportInitialize)(this.WizardControl)).BeginInit();
            this.WizardControl.SuspendLayout();
            this.ProgessPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // WizardControl
            // 
            this.WizardControl.Controls.Add(this.Step);
            this.WizardControl.Controls.Add(this.CompletionPage);
            this.WizardControl.Controls.Add(this.ProgessPage);
            this.WizardControl.Controls.Add(this.WelcomePage);
            this.WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WizardControl.Location = new System.Drawing.Point(0, 0);
            this.WizardControl.LookAndFeel.SkinName = "Blue";
            this.WizardControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.WizardControl.Name = "WizardControl";
            this.WizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomePage,
            this.Step,
            this.ProgessPage,
            this.CompletionPage});
            this.WizardControl.Size = new System.Drawing.Size(719, 618);
            this.WizardControl.Text = "Assitant";
            this.WizardControl.TitleImage = ((System.Drawing.Image)(resources.GetObject("WizardControl.TitleImage")));
            this.WizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.WizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.WizardControl_SelectedPageChanged);
            this.WizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.WizardControl_CancelClick);
            this.WizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.WizardControl_FinishClick);
            // 
            // Step
            // 
            this.Step.DescriptionText = "The list below shows all the sample on witch you can do a retest";
            this.Step.Name = "Step";
            this.Step.Size = new System.Drawing.Size(659, 450);
            this.Step.Text = "Step One";
            // 
            // CompletionPage
            // 
            this.CompletionPage.Name = "CompletionPage";
            this.CompletionPage.Size = new System.Drawing.Size(659, 450);
            this.CompletionPage.Text = "Completing";
            // 
            // ProgessPage
            // 
            this.ProgessPage.Controls.Add(this.ProgressBarControl1);
            this.ProgessPage.DescriptionText = "Please wait while the Templates are bieng generated; You can make modiifcation i" +
    "n the ItmeMaster Screen , under the Specification detail";
            this.ProgessPage.Name = "ProgessPage";
            this.ProgessPage.Size = new System.Drawing.Size(659, 450);
            this.ProgessPage.Text = "Progress";
            // 
            // ProgressBarControl1
            // 
            this.ProgressBarControl1.Location = new System.Drawing.Point(81, 147);
            this.ProgressBarControl1.Name = "ProgressBarControl1";
            this.ProgressBarControl1.Size = new System.Drawing.Size(422, 18);
            this.ProgressBarControl1.TabIndex = 0;
            // 
            // WelcomePage
            // 
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Size = new System.Drawing.Size(659, 450);
            this.WelcomePage.Text = "Welcome";
            // 
            // AssitantBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WizardControl);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "AssitantBase";
            this.Size = new System.Drawing.Size(719, 618);
            ((System.ComponentModel.ISupportInitialize)(this.WizardControl)).EndInit();
            this.WizardControl.ResumeLayout(false);
            this.ProgessPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion


    }
}
