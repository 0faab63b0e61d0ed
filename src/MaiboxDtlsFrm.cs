/*
 * A fixed-size dialog asks for three values of a mailbox store: Home MTA path, Home MDB path and
 * home server name. It hands them back through public fields. Only an OK click with all three
 * boxes filled copies the texts, clears m_bCancelForm and closes the form. An empty box shows a
 * warning and keeps the dialog open. Cancel or the window's close button leaves the flag true.
 * Layout, tooltips and the two click handlers are wired in InitializeComponent, which the
 * constructor runs.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using System.DirectoryServices;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   MaiboxDtlsFrm
    /// 
    /// Description	:   This form shows the selected mailbox server path details.        
    ///                
    ///
    public class MaiboxDtlsFrm : System.Windows.Forms.Form
    {
        #region User defined variables
        /// <summary>
        /// Null until a valid OK click, which sets all three fields together.
        /// </summary>
        public string m_strHomeMTAPath;
        public string m_strHomeMDBPath;
        public string m_strMSExchHomeServerName;
        /// <summary>
        /// True until a valid OK, so also after Cancel or the window's close button; the caller
        /// checks it to decide whether to use the three path fields.
        /// </summary>
        public bool m_bCancelForm = true;
        #endregion

        #region Contructor
        /// <summary>
        /// Creates the controls and hooks btnOk_Click and btnCancel_Click to their buttons.
        /// </summary>
        public MaiboxDtlsFrm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Private Classes
        #endregion

        #region Event Hanlders
        /// !
        /// Function    :    btnOk_Click
        /// 
        /// Description :    This method is invoked when mouse clicked on "Ok" button
        ///                    
        /// 
        /// Parameters  
        /// 
        /// Name            Type                Description
        /// 
        /// sender          object              sender of the event is button
        /// e               EventArgs           EventArgs having event details.
        /// 
        /// 
        /// Return Value:
        /// 
        /// No Returns
        /// 
        ///

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Only the exact empty string fails, so a box holding just a space passes and is
            // copied as is.
            if (txtHomeMTAPath.Text == "" || txtHomeMDBPath.Text == ""|| txtHomeServerName.Text == "")
            {
                // No field or flag changes here, so an earlier state stays intact while the user
                // fills the gaps.
                MessageClass.ShowAlert("Please enter all the textfields.", MessageClass.eMsgType.Warning);
            }
            else
            {
                m_strHomeMTAPath = txtHomeMTAPath.Text;
                m_strHomeMDBPath = txtHomeMDBPath.Text;
                m_strMSExchHomeServerName = txtHomeServerName.Text;
                // Cleared before Close so the flag is already false once the form has closed.
                m_bCancelForm = false;
                this.Close();
            }
        }
        /// !
        /// Function    :    btnCancel_Click
        /// 
        /// Description :    This method is invoked when mouse clicked on "Cancel" button
        ///                    
        /// 
        /// Parameters  
        /// 
        /// Name            Type                Description
        /// 
        /// sender          object              sender of the event is button
        /// e               EventArgs           EventArgs having event details.
        /// 
        /// 
        /// Return Value:
        /// 
        /// No Returns
        /// 
        ///
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Setting true here keeps the three fields from being treated as entered values.
            m_bCancelForm = true;
            this.Close();
        }
        #endregion

        /// !
        /// Function Name: Dispose
        /// 
        /// Purpose: Dispose the form.
        /// 
        /// Params: 
        /// 
        ///         Name        Type        Description
        ///         disposing   bool        TRUE - Child items will also be disposed FALSE - Child items will not be disposed
        /// 
        /// Return: void
        ///

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only true on an explicit Dispose; the container owns the tooltip, so disposing it
            // also releases toolTipHelp.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }
		#endregion

        /// <summary>
        /// Passed to the ToolTip constructor, which places the tooltip in this container for
        /// disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Controls Creation
        private System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Label lblHomeMTAPath;
        private System.Windows.Forms.Label lblHomeMDBPath;
        private System.Windows.Forms.Label lblMSExchHomeServerName;
     
        private System.Windows.Forms.TextBox txtHomeMTAPath;
        private System.Windows.Forms.TextBox txtHomeMDBPath;
        private System.Windows.Forms.TextBox txtHomeServerName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ToolTip toolTipHelp;
        #endregion

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaiboxDtlsFrm));
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblHomeMTAPath = new System.Windows.Forms.Label();
            this.lblHomeMDBPath = new System.Windows.Forms.Label();
            this.lblMSExchHomeServerName = new System.Windows.Forms.Label();
            this.txtHomeMTAPath = new System.Windows.Forms.TextBox();
            this.txtHomeMDBPath = new System.Windows.Forms.TextBox();
            this.txtHomeServerName = new System.Windows.Forms.TextBox();
            this.toolTipHelp = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAction
            // 
            this.pnlAction.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back3;
            this.pnlAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnOk);
            this.pnlAction.Location = new System.Drawing.Point(0, 124);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(615, 53);
            this.pnlAction.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(321, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 27);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.White;
            this.btnOk.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnOk.Location = new System.Drawing.Point(199, 14);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(116, 27);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblHomeMTAPath
            // 
            this.lblHomeMTAPath.AutoSize = true;
            this.lblHomeMTAPath.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeMTAPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHomeMTAPath.Location = new System.Drawing.Point(77, 20);
            this.lblHomeMTAPath.Name = "lblHomeMTAPath";
            this.lblHomeMTAPath.Size = new System.Drawing.Size(116, 13);
            this.lblHomeMTAPath.TabIndex = 1;
            this.lblHomeMTAPath.Text = "Home MTA Path :";
            // 
            // lblHomeMDBPath
            // 
            this.lblHomeMDBPath.AutoSize = true;
            this.lblHomeMDBPath.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeMDBPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHomeMDBPath.Location = new System.Drawing.Point(77, 57);
            this.lblHomeMDBPath.Name = "lblHomeMDBPath";
            this.lblHomeMDBPath.Size = new System.Drawing.Size(116, 13);
            this.lblHomeMDBPath.TabIndex = 2;
            this.lblHomeMDBPath.Text = "Home MDB Path :";
            // 
            // lblMSExchHomeServerName
            // 
            this.lblMSExchHomeServerName.AutoSize = true;
            this.lblMSExchHomeServerName.BackColor = System.Drawing.Color.Transparent;
            this.lblMSExchHomeServerName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMSExchHomeServerName.Location = new System.Drawing.Point(-1, 90);
            this.lblMSExchHomeServerName.Name = "lblMSExchHomeServerName";
            this.lblMSExchHomeServerName.Size = new System.Drawing.Size(194, 13);
            this.lblMSExchHomeServerName.TabIndex = 3;
            this.lblMSExchHomeServerName.Text = "MSExch Home Server Name :";
            // 
            // txtHomeMTAPath
            // 
            this.txtHomeMTAPath.Location = new System.Drawing.Point(199, 17);
            this.txtHomeMTAPath.Name = "txtHomeMTAPath";
            this.txtHomeMTAPath.Size = new System.Drawing.Size(406, 21);
            this.txtHomeMTAPath.TabIndex = 4;
            this.toolTipHelp.SetToolTip(this.txtHomeMTAPath, "Please enter the Home MTA path of the System mailbox for the specified maibox stor" +
                    "e.");
            // 
            // txtHomeMDBPath
            // 
            this.txtHomeMDBPath.Location = new System.Drawing.Point(199, 54);
            this.txtHomeMDBPath.Name = "txtHomeMDBPath";
            this.txtHomeMDBPath.Size = new System.Drawing.Size(406, 21);
            this.txtHomeMDBPath.TabIndex = 5;
            this.toolTipHelp.SetToolTip(this.txtHomeMDBPath, "Please enter the Home MDB path of the System mailbox for the specified mailbox sto" +
                    "re.");
            // 
            // txtHomeServerName
            // 
            this.txtHomeServerName.Location = new System.Drawing.Point(199, 90);
            this.txtHomeServerName.Name = "txtHomeServerName";
            this.txtHomeServerName.Size = new System.Drawing.Size(406, 21);
            this.txtHomeServerName.TabIndex = 6;
            this.toolTipHelp.SetToolTip(this.txtHomeServerName, "Please enter the Home Server Name path of the System mailbox for the specified ma" +
                    "ilbox store.");
            // 
            // MaiboxDtlsFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QUARENOR.MailMigration.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(615, 177);
            this.Controls.Add(this.txtHomeServerName);
            this.Controls.Add(this.txtHomeMDBPath);
            this.Controls.Add(this.txtHomeMTAPath);
            this.Controls.Add(this.lblMSExchHomeServerName);
            this.Controls.Add(this.lblHomeMDBPath);
            this.Controls.Add(this.lblHomeMTAPath);
            this.Controls.Add(this.pnlAction);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaiboxDtlsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "System Maibox Details";
            this.pnlAction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
    
}
