namespace QUARENOR.MailMigration
{
    partial class RemovedControls
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl_Inner = new System.Windows.Forms.TableLayoutPanel();
            this.pnlMainBody = new System.Windows.Forms.Panel();
            this.pnl_cheatControl = new System.Windows.Forms.Panel();
            this.tbl_Inner.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_Inner
            // 
            this.tbl_Inner.ColumnCount = 2;
            this.tbl_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.5F));
            this.tbl_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.5F));
            this.tbl_Inner.Controls.Add(this.pnlMainBody, 0, 0);
            this.tbl_Inner.Controls.Add(this.pnl_cheatControl, 1, 0);
            this.tbl_Inner.Location = new System.Drawing.Point(53, 29);
            this.tbl_Inner.Margin = new System.Windows.Forms.Padding(0);
            this.tbl_Inner.Name = "tbl_Inner";
            this.tbl_Inner.RowCount = 1;
            this.tbl_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 498F));
            this.tbl_Inner.Size = new System.Drawing.Size(800, 466);
            this.tbl_Inner.TabIndex = 28;
            // 
            // pnlMainBody
            // 
            this.pnlMainBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainBody.Location = new System.Drawing.Point(0, 0);
            this.pnlMainBody.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMainBody.Name = "pnlMainBody";
            this.pnlMainBody.Size = new System.Drawing.Size(628, 466);
            this.pnlMainBody.TabIndex = 28;
            // 
            // pnl_cheatControl
            // 
            this.pnl_cheatControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_cheatControl.Location = new System.Drawing.Point(628, 0);
            this.pnl_cheatControl.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_cheatControl.Name = "pnl_cheatControl";
            this.pnl_cheatControl.Size = new System.Drawing.Size(172, 466);
            this.pnl_cheatControl.TabIndex = 29;
            // 
            // RemovedControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbl_Inner);
            this.Name = "RemovedControls";
            this.Size = new System.Drawing.Size(906, 525);
            this.tbl_Inner.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_Inner;
        public System.Windows.Forms.Panel pnlMainBody;
        private System.Windows.Forms.Panel pnl_cheatControl;
    }
}
