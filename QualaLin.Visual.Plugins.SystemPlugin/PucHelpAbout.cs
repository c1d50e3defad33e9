/*
 * Shows an About screen that lists application, user, session, memory, thread pool and version
 * values in one list, and every assembly loaded in the current AppDomain in a second list. Both
 * lists are filled by UpdateApplicationInfo, which runs when the plugin raises Loading and again
 * when Refresh is clicked; Refresh forces a full garbage collection first. Footer buttons start
 * external system tools or open the query editor on the host's database session. The company link
 * and its panel start hidden, so the link handler runs only if something later makes them visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// About screen plugin listing application, session, memory, thread pool and loaded assembly
    /// details, with shortcuts to system tools.
    /// </summary>
    public class PucHelpAbout : PluggableUserControlBase
    {
        #region - - - - - - Designer generated code - - - - - -

        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.ColumnHeader ColumnHeader2;
        /// <summary>
        /// Two-column Parameter/Value list with its header row hidden and no sorting, so rows
        /// appear in the order UpdateApplicationInfo adds them.
        /// </summary>
        internal System.Windows.Forms.ListView listInfo;
        private Visual.Controls.QualaLinLabel label3;
        private Visual.Controls.QualaLinLabel label4;
        internal System.Windows.Forms.ColumnHeader columnHeader3;
        internal System.Windows.Forms.ColumnHeader columnHeader4;
        /// <summary>
        /// Three-column list of name, version and location with ascending sorting on the first
        /// column.
        /// </summary>
        internal System.Windows.Forms.ListView listAssemblies;
        private Visual.Controls.QualaLinLabel label5;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
        private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkCompany;
        private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
        private QualaLin.Visual.Controls.QualaLinButton btnRefresh;
        private QualaLin.Visual.Controls.QualaLinButton btnSystemInfo;
        private QualaLin.Visual.Controls.QualaLinButton btnSystemConfiguration;
        private QualaLin.Visual.Controls.QualaLinButton btnRunCommandShell;
        private QualaLin.Visual.Controls.QualaLinButton btnQueryEditor1;
        private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupControl;
        private System.Windows.Forms.Panel panel1;
        private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer1;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the check in Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Managed child components are released only on an explicit Dispose, not when called
            // from a finalizer.
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucHelpAbout));
            this.listInfo = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.label4 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.listAssemblies = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new QualaLin.Visual.Controls.QualaLinLabel();
            this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
            this.linkCompany = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
            this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
            this.btnQueryEditor1 = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnRunCommandShell = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnSystemInfo = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnRefresh = new QualaLin.Visual.Controls.QualaLinButton();
            this.btnSystemConfiguration = new QualaLin.Visual.Controls.QualaLinButton();
            this.qualaLinGroupControl = new QualaLin.Visual.Controls.QualaLinGroupControl();
            this.qualaLinSplitContainer1 = new QualaLin.Visual.Controls.QualaLinSplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
            this.qualaLinFooter.SuspendLayout();
            this.qualaLinGroupControl.SuspendLayout();
            this.qualaLinSplitContainer1.Panel1.SuspendLayout();
            this.qualaLinSplitContainer1.Panel2.SuspendLayout();
            this.qualaLinSplitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listInfo
            // 
            this.listInfo.AccessibleDescription = "";
            this.listInfo.AccessibleName = "";
            this.listInfo.BackColor = System.Drawing.Color.White;
            this.listInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.listInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listInfo.ForeColor = System.Drawing.Color.Black;
            this.listInfo.FullRowSelect = true;
            this.listInfo.GridLines = true;
            this.listInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listInfo.HideSelection = false;
            this.listInfo.Location = new System.Drawing.Point(0, 14);
            this.listInfo.Name = "listInfo";
            this.listInfo.Size = new System.Drawing.Size(739, 129);
            this.listInfo.TabIndex = 43;
            this.listInfo.UseCompatibleStateImageBehavior = false;
            this.listInfo.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Parameter";
            this.ColumnHeader1.Width = 200;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Value";
            this.ColumnHeader2.Width = 279;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.LabelHeight = QualaLin.Visual.Controls.QualaLinLabelHeight.Custom;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(739, 14);
            this.label3.TabIndex = 44;
            this.label3.Text = "Application and System Information";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(739, 20);
            this.label4.TabIndex = 47;
            this.label4.Text = "Application Components";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // listAssemblies
            // 
            this.listAssemblies.AccessibleDescription = "";
            this.listAssemblies.AccessibleName = "";
            this.listAssemblies.BackColor = System.Drawing.Color.White;
            this.listAssemblies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listAssemblies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.listAssemblies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listAssemblies.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listAssemblies.ForeColor = System.Drawing.Color.Black;
            this.listAssemblies.FullRowSelect = true;
            this.listAssemblies.GridLines = true;
            this.listAssemblies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listAssemblies.HideSelection = false;
            this.listAssemblies.Location = new System.Drawing.Point(0, 20);
            this.listAssemblies.Name = "listAssemblies";
            this.listAssemblies.Size = new System.Drawing.Size(739, 270);
            this.listAssemblies.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listAssemblies.TabIndex = 46;
            this.listAssemblies.UseCompatibleStateImageBehavior = false;
            this.listAssemblies.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Assembly Name";
            this.columnHeader3.Width = 267;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Assembly Version";
            this.columnHeader4.Width = 101;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Assembly Location";
            this.columnHeader5.Width = 640;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(457, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 20);
            this.label5.TabIndex = 48;
            this.label5.Text = "Copyright (C) 2003";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Visible = false;
            // 
            // qualaLinHeader
            // 
            this.qualaLinHeader.ComponentHost = this;
            this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
            this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
            this.qualaLinHeader.Name = "qualaLinHeader";
            this.qualaLinHeader.Size = new System.Drawing.Size(751, 42);
            // 
            // linkCompany
            // 
            this.linkCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkCompany.Location = new System.Drawing.Point(559, 11);
            this.linkCompany.Name = "linkCompany";
            this.linkCompany.Size = new System.Drawing.Size(180, 18);
            this.linkCompany.TabIndex = 51;
            this.linkCompany.TabStop = true;
            this.linkCompany.Text = "No Company";
            this.linkCompany.Visible = false;
            this.linkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCompany_LinkClicked);
            // 
            // qualaLinFooter
            // 
            this.qualaLinFooter.ComponentHost = this;
            this.qualaLinFooter.Controls.Add(this.btnQueryEditor1);
            this.qualaLinFooter.Controls.Add(this.btnRunCommandShell);
            this.qualaLinFooter.Controls.Add(this.btnSystemInfo);
            this.qualaLinFooter.Controls.Add(this.btnRefresh);
            this.qualaLinFooter.Controls.Add(this.btnSystemConfiguration);
            this.qualaLinFooter.IsInfoButtonVisible = false;
            this.qualaLinFooter.Location = new System.Drawing.Point(0, 519);
            this.qualaLinFooter.Name = "qualaLinFooter";
            this.qualaLinFooter.Size = new System.Drawing.Size(751, 37);
            this.qualaLinFooter.TabIndex = 53;
            // 
            // btnQueryEditor1
            // 
            this.btnQueryEditor1.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnQueryEditor1.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnQueryEditor1.CustomImage")));
            this.btnQueryEditor1.Location = new System.Drawing.Point(182, 7);
            this.btnQueryEditor1.Name = "btnQueryEditor1";
            this.btnQueryEditor1.Size = new System.Drawing.Size(87, 24);
            this.btnQueryEditor1.TabIndex = 5;
            this.btnQueryEditor1.Text = " Run Query";
            this.btnQueryEditor1.ToolTipText = "";
            this.btnQueryEditor1.Click += new System.EventHandler(this.btnQueryEditor_Click);
            // 
            // btnRunCommandShell
            // 
            this.btnRunCommandShell.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnRunCommandShell.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnRunCommandShell.CustomImage")));
            this.btnRunCommandShell.Location = new System.Drawing.Point(275, 7);
            this.btnRunCommandShell.Name = "btnRunCommandShell";
            this.btnRunCommandShell.Size = new System.Drawing.Size(106, 24);
            this.btnRunCommandShell.TabIndex = 4;
            this.btnRunCommandShell.Text = " Command Shell";
            this.btnRunCommandShell.ToolTipText = "";
            this.btnRunCommandShell.Click += new System.EventHandler(this.btnRunCommandShell_Click);
            // 
            // btnSystemInfo
            // 
            this.btnSystemInfo.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnSystemInfo.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnSystemInfo.CustomImage")));
            this.btnSystemInfo.Location = new System.Drawing.Point(387, 7);
            this.btnSystemInfo.Name = "btnSystemInfo";
            this.btnSystemInfo.Size = new System.Drawing.Size(128, 24);
            this.btnSystemInfo.TabIndex = 3;
            this.btnSystemInfo.Text = " System Information";
            this.btnSystemInfo.ToolTipText = "";
            this.btnSystemInfo.Click += new System.EventHandler(this.btnSystemInfo_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnRefresh.CustomImage")));
            this.btnRefresh.Location = new System.Drawing.Point(663, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(80, 24);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = " Refresh";
            this.btnRefresh.ToolTipText = "";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnSystemConfiguration
            // 
            this.btnSystemConfiguration.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnSystemConfiguration.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnSystemConfiguration.CustomImage")));
            this.btnSystemConfiguration.Location = new System.Drawing.Point(521, 7);
            this.btnSystemConfiguration.Name = "btnSystemConfiguration";
            this.btnSystemConfiguration.Size = new System.Drawing.Size(136, 24);
            this.btnSystemConfiguration.TabIndex = 2;
            this.btnSystemConfiguration.Text = " System Configuration";
            this.btnSystemConfiguration.ToolTipText = "";
            this.btnSystemConfiguration.Click += new System.EventHandler(this.btnSystemConfiguration_Click);
            // 
            // qualaLinGroupControl
            // 
            this.qualaLinGroupControl.CaptionType = QualaLin.Visual.Controls.QualaLinGroupControlCaptionType.Default;
            this.qualaLinGroupControl.Controls.Add(this.qualaLinSplitContainer1);
            this.qualaLinGroupControl.Controls.Add(this.panel1);
            this.qualaLinGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl.DockAndCaptionPadding.Bottom = 6;
            this.qualaLinGroupControl.DockAndCaptionPadding.Left = 6;
            this.qualaLinGroupControl.DockAndCaptionPadding.Right = 6;
            this.qualaLinGroupControl.DockAndCaptionPadding.Top = 6;
            this.qualaLinGroupControl.Location = new System.Drawing.Point(0, 42);
            this.qualaLinGroupControl.Name = "qualaLinGroupControl";
            this.qualaLinGroupControl.Size = new System.Drawing.Size(751, 477);
            this.qualaLinGroupControl.TabIndex = 55;
            // 
            // qualaLinSplitContainer1
            // 
            this.qualaLinSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.qualaLinSplitContainer1.Location = new System.Drawing.Point(6, 6);
            this.qualaLinSplitContainer1.Name = "qualaLinSplitContainer1";
            this.qualaLinSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // qualaLinSplitContainer1.Panel1
            // 
            this.qualaLinSplitContainer1.Panel1.Controls.Add(this.listInfo);
            this.qualaLinSplitContainer1.Panel1.Controls.Add(this.label3);
            // 
            // qualaLinSplitContainer1.Panel2
            // 
            this.qualaLinSplitContainer1.Panel2.Controls.Add(this.listAssemblies);
            this.qualaLinSplitContainer1.Panel2.Controls.Add(this.label4);
            this.qualaLinSplitContainer1.Size = new System.Drawing.Size(739, 436);
            this.qualaLinSplitContainer1.SplitterDistance = 143;
            this.qualaLinSplitContainer1.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.SingleLine;
            this.qualaLinSplitContainer1.SplitterWidth = 3;
            this.qualaLinSplitContainer1.TabIndex = 49;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.linkCompany);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(6, 442);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(739, 29);
            this.panel1.TabIndex = 48;
            this.panel1.Visible = false;
            // 
            // PucHelpAbout
            // 
            this.Controls.Add(this.qualaLinGroupControl);
            this.Controls.Add(this.qualaLinFooter);
            this.Controls.Add(this.qualaLinHeader);
            this.Name = "PucHelpAbout";
            this.Size = new System.Drawing.Size(751, 556);
            this.StartFocusControl = this.listInfo;
            this.Loading += new System.ComponentModel.CancelEventHandler(this.PucHelpAbout_Loading);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
            this.qualaLinFooter.ResumeLayout(false);
            this.qualaLinGroupControl.ResumeLayout(false);
            this.qualaLinSplitContainer1.Panel1.ResumeLayout(false);
            this.qualaLinSplitContainer1.Panel2.ResumeLayout(false);
            this.qualaLinSplitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region - - - - - - Constructors / Destructors - - - - - -

        /// <summary>
        /// Builds the controls and wires every handler, including Loading; both lists stay empty
        /// until Loading fires.
        /// </summary>
        public PucHelpAbout()
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion

        #region - - - - - - Event handlers - - - - - -

        private void btnSystemInfo_Click(object sender, EventArgs e)
        {
            // Each tool starts as a separate process by executable name; the returned Process is
            // discarded and the plugin does not wait for it.
            Process.Start("MSInfo32.exe");
        }

        private void btnSystemConfiguration_Click(object sender, EventArgs e)
        {
            Process.Start("MSConfig.exe");
        }

        private void btnRunCommandShell_Click(object sender, EventArgs e)
        {
            Process.Start("cmd.exe");
        }

        private void btnQueryEditor_Click(object sender, EventArgs e)
        {
            // Opens the query editor on the host's database session with a fixed starting query.
            FrmQueryEditor.View(this, PluginHost.DatabaseSession, "SELECT * FROM Account");
        }

        /// <summary>
        /// Runs each time the plugin loads, so the screen always opens with current values.
        /// </summary>
        private void PucHelpAbout_Loading(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateApplicationInfo();
        }

        /// <summary>
        /// Rebuilds both lists from scratch; safe to call repeatedly on the UI thread.
        /// </summary>
        private void UpdateApplicationInfo()
        {
            // sw and cp receive the available worker and completion port threads, msw and mcp the
            // maximums; all four are shown as separate rows below.
            Int32 sw, cp, msw, mcp;

            // Thread pool figures are read before the system information update so they describe
            // the pool as it was when the screen was requested.
            ThreadPool.GetAvailableThreads(out sw, out cp);
            ThreadPool.GetMaxThreads(out msw, out mcp);

            // Refreshes the cached session and memory values; without it the rows below would show
            // figures from the previous update.
            AppController.SystemInformation.Update();

            // Both lists are cleared before filling because this method also runs on every
            // Refresh; skipping the clear would append duplicate rows.
            this.listInfo.Items.Clear();

            // Items.Add fills the Parameter column and SubItems.Add the Value column of the same
            // row.
            listInfo.Items.Add("Application Id").SubItems.Add(AppController.ActiveApplication.Id);
            listInfo.Items.Add("Application Name").SubItems.Add(AppController.ActiveApplication.Name);
            listInfo.Items.Add("Application Version").SubItems.Add(AppController.ActiveApplication.Version);
            listInfo.Items.Add("User Domain Name").SubItems.Add(AppController.UserDomainName);
            listInfo.Items.Add("User Name").SubItems.Add(AppController.UserName);
            listInfo.Items.Add("Workstation Name").SubItems.Add(AppController.WorkstationName);
            listInfo.Items.Add("Windows Session Name").SubItems.Add(AppController.SystemInformation.SessionName);
            listInfo.Items.Add("Remote Session ?").SubItems.Add((AppController.SystemInformation.IsRemoteSession ? "Yes" : "No"));
            listInfo.Items.Add("Running As Production ?").SubItems.Add((AppController.IsRunningAsProduction ? "Yes" : "No"));
            // The task-manager and scheduler flags are only meaningful when the remote service is
            // registered; otherwise the row shows "N/A" rather than a misleading "No".
            listInfo.Items.Add("System Task Manager ?").SubItems.Add((AppController.Task.RemoteService.IsRegisteredForRemoteAccess ? (AppController.Task.RemoteService.IsSystemTaskManager ? "Yes" : "No") : "N/A"));
            // Same fallback as the row above: "N/A" when the remote service is not registered,
            // otherwise "Yes" or "No" from the scheduler flag.
            listInfo.Items.Add("System Scheduler ?").SubItems.Add((AppController.Task.RemoteService.IsRegisteredForRemoteAccess ? (AppController.Task.RemoteService.IsSystemTaskScheduler ? "Yes" : "No") : "N/A"));
            // The "#,0" format groups thousands and drops decimals, so 12345678 shows as
            // "12,345,678" under a culture that uses a comma separator.
            listInfo.Items.Add("Application Managed Memory").SubItems.Add(AppController.SystemInformation.ApplicationManagedMemory.ToString("#,0"));
            listInfo.Items.Add("Application Physical Memory").SubItems.Add(AppController.SystemInformation.ApplicationPhysicalMemory.ToString("#,0"));
            listInfo.Items.Add("Processor Count").SubItems.Add(AppController.SystemInformation.ProcessorCount.ToString());
            // The number of busy worker threads is maximum minus available; for example, 1023
            // maximum and 1020 available means 3 are in use.
            listInfo.Items.Add("Available Worker Threads").SubItems.Add(sw.ToString());
            listInfo.Items.Add("Maximum Worker Threads").SubItems.Add(msw.ToString());
            listInfo.Items.Add("Available Completion Port Threads").SubItems.Add(cp.ToString());
            listInfo.Items.Add("Maximum Completion Port Threads").SubItems.Add(mcp.ToString());
            listInfo.Items.Add("CLR Verison").SubItems.Add(AppController.SystemInformation.ClrVersion.ToString());
            // VersionString carries the platform name with the version, unlike the CLR row, which
            // shows the version number alone.
            listInfo.Items.Add("OS Verison").SubItems.Add(AppController.SystemInformation.OsVersion.VersionString);

            // Reused for each assembly row so the version and location columns can be appended to
            // the row just created.
            ListViewItem LV;

            // A snapshot taken at this moment: assemblies loaded after it appear only on the next
            // Refresh.
            Assembly[] aAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            this.listAssemblies.Items.Clear();
            foreach (Assembly a in aAssemblies)
            {
                // listAssemblies sorts ascending, so rows appear by assembly name regardless of
                // load order.
                LV = listAssemblies.Items.Add(a.GetName().Name);

                // Second column; the name and version come from separate GetName calls on the same
                // assembly.
                LV.SubItems.Add(a.GetName().Version.ToString());

                // Location throws for dynamic (emitted) assemblies, so one such assembly would
                // otherwise abort the whole list; the fallback row keeps the three-column layout
                // intact.
                try
                {
                    // Third column; for assemblies loaded from bytes this can be an empty string
                    // rather than an exception, which the row shows as a blank location.
                    LV.SubItems.Add(a.Location);
                }
                catch
                {
                    // ManifestModule is checked for null so the fallback text itself cannot throw
                    // inside the catch.
                    LV.SubItems.Add(String.Format("Assembly location is not available. ManifestModule.Name: {0}", (a.ManifestModule == null ? "<null>" : a.ManifestModule.Name)));
                }
            }
        }


        /// <summary>
        /// Runs on the UI thread, so the screen stays unresponsive until both collections and the
        /// pending finalizers have finished.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Collect, wait for finalizers, then collect again: objects whose finalizers ran in
            // the first pass can only be reclaimed by the second, so the memory figures shown
            // afterwards reflect what is really still live.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();

            // Refills both lists after the collections so the memory rows show the values from
            // after the collection.
            UpdateApplicationInfo();
        }

        /// <summary>
        /// Wired in InitializeComponent, but the link and its panel both start with Visible set to
        /// false.
        /// </summary>
        private void linkCompany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The target comes from the "Intranet.Url" application setting, so the link follows
            // configuration rather than a fixed address.
            QualaLin.Visual.Controls.QualaLinWebBrowser.ShowBrowserFixedUrl(this,
               QualaLin.NonVisual.Support.AppController.AppSettings["Intranet.Url"]);
        }
        #endregion



    }
}
