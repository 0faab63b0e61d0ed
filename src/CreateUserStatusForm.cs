/*
 * Builds a fixed-size window around a read-only grid with a text column for the account name and
 * an image column for its state. The grid is public so its owner can add and update rows; users
 * cannot add, delete or resize them.
 */
using System;
using System.Windows.Forms;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   CreateUserStatusForm
    /// 
    /// Description	:   This form shows one row for each account being created in the domain: its
    ///                 name and its state image (FilterUsrCntrl fills the rows).
    ///
    public class CreateUserStatusForm : Form
    {
        #region Controls Creation
        public DataGridView dgviewCreateUser;
        private DataGridViewTextBoxColumn colAccountName;
        private DataGridViewImageColumn colStatus;
        #endregion

        #region Contructor
        public CreateUserStatusForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.dgviewCreateUser = new System.Windows.Forms.DataGridView();
            this.colAccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewImageColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgviewCreateUser)).BeginInit();
            this.SuspendLayout();
            // 
            // dgviewCreateUser
            // 
            this.dgviewCreateUser.AllowUserToAddRows = false;
            this.dgviewCreateUser.AllowUserToDeleteRows = false;
            this.dgviewCreateUser.AllowUserToResizeRows = false;
            this.dgviewCreateUser.BackgroundColor = System.Drawing.Color.White;
            this.dgviewCreateUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colAccountName, this.colStatus });
            this.dgviewCreateUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgviewCreateUser.MultiSelect = false;
            this.dgviewCreateUser.Name = "dgviewCreateUser";
            this.dgviewCreateUser.ReadOnly = true;
            this.dgviewCreateUser.RowHeadersVisible = false;
            // 
            // colAccountName
            // 
            this.colAccountName.HeaderText = "Account Name";
            this.colAccountName.Name = "colAccountName";
            this.colAccountName.Width = 250;
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Width = 150;
            // 
            // CreateUserStatusForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.dgviewCreateUser);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateUserStatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Creating Users";
            ((System.ComponentModel.ISupportInitialize)(this.dgviewCreateUser)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
