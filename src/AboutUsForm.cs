using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    /// <summary>
    /// Shows form about us
    /// </summary>
    class AboutUsForm : Form
    {
        /// <summary>
        /// Holds designer components; Dispose frees it only when it is non-null.
        /// </summary>
        private IContainer components;
        private Button btnOk;
        private Label lblProductName;
        private LinkLabel lnklblPrinovexId;
        private Label lblCopyright;
        private Label lblVersion;

        #region Constructor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AboutUsForm()
        {
            InitializeComponent();
        }
        #endregion Constructor

        /// <summary>
        /// Frees the component container only on an explicit Dispose call (disposing true), not
        /// from the finalizer, then lets the base Form release its window and child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control setup sits between SuspendLayout and ResumeLayout(false) plus PerformLayout, so
        /// layout runs once after every control is added rather than after each property change.
        /// With ControlBox off, the title bar has no close button and OK is the visible way out;
        /// CenterParent places the dialog over its owner when it is shown modally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutUsForm));
            btnOk = new Button();
            lblProductName = new Label();
            lnklblPrinovexId = new LinkLabel();
            lblCopyright = new Label();
            lblVersion = new Label();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.BackColor = Color.White;
            btnOk.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOk.ForeColor = Color.MidnightBlue;
            btnOk.Location = new Point(116, 122);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(81, 26);
            btnOk.TabIndex = 0;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // lblProductName
            // 
            lblProductName.AutoSize = true;
            lblProductName.BackColor = Color.Transparent;
            lblProductName.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblProductName.Location = new Point(43, 22);
            lblProductName.Name = "lblProductName";
            lblProductName.Size = new Size(245, 13);
            lblProductName.TabIndex = 1;
            lblProductName.Text = "PrinoVex Mail Migration 2010 Wizard";
            // 
            // lnklblPrinovexId
            // 
            lnklblPrinovexId.AutoSize = true;
            lnklblPrinovexId.BackColor = Color.Transparent;
            lnklblPrinovexId.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lnklblPrinovexId.Location = new Point(78, 72);
            lnklblPrinovexId.Name = "lnklblPrinovexId";
            lnklblPrinovexId.Size = new Size(164, 13);
            lnklblPrinovexId.TabIndex = 2;
            lnklblPrinovexId.TabStop = true;
            lnklblPrinovexId.Text = "www.prinovexgroup.com";
            lnklblPrinovexId.LinkClicked += new LinkLabelLinkClickedEventHandler(lnklblPrinovexId_LinkClicked);
            // 
            // lblCopyright
            // 
            lblCopyright.AutoSize = true;
            lblCopyright.BackColor = Color.Transparent;
            lblCopyright.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCopyright.Location = new Point(89, 97);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new Size(134, 13);
            lblCopyright.TabIndex = 3;
            lblCopyright.Text = "(C) Copyright 2010 ";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = Color.Transparent;
            lblVersion.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVersion.Location = new Point(103, 47);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(104, 13);
            lblVersion.TabIndex = 4;
            lblVersion.Text = "Version 1.1.0.0";
            // 
            // AboutUsForm
            // 
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            BackgroundImage = QUARENOR.MailMigration.Properties.Resources.back;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(323, 160);
            ControlBox = false;
            Controls.Add(lblVersion);
            Controls.Add(lblCopyright);
            Controls.Add(lnklblPrinovexId);
            Controls.Add(lblProductName);
            Controls.Add(btnOk);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutUsForm";
            Padding = new Padding(10, 9, 10, 9);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About Us";
            ResumeLayout(false);
            PerformLayout();
        }

        #region AboutUsForm Properties
        /// <summary>
        /// Uses the first AssemblyTitleAttribute when its Title is non-empty; otherwise it falls
        /// back to the assembly file's name.
        /// </summary>
        public string AssemblyTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // CodeBase is a URI string, so a code base ending in Tool.exe yields Tool.
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Formats all four version parts, major.minor.build.revision, from the assembly name
        /// rather than from an attribute.
        /// </summary>
        public string AssemblyVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion AboutUsForm Properties

        #region EventHandlers of AboutUsForm [OK Button / LinkLabS]

        /// <summary>
        /// Event handler for OK button.
        /// Close from if user clicks on ok button
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Event handler for Prinovex linklabel.
        /// Open Prinovex page if user clicks on linklabel
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnklblPrinovexId_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the fixed web address to Process.Start; the dialog stays open after the
            // launch.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.prinovexgroup.com")); 
        }
        #endregion EventHandlers of AboutUsForm [OK Button / LinkLabS]
    }
}
