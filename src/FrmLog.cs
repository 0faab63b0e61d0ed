/*
 * Loads the log file of the first log4net file appender into a read-only, non-wrapping text box
 * and shows the file's path as the window title. With no file appender configured, the box stays
 * empty and the title stays "Log File". If reading fails, the exception message is shown instead
 * and is also logged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using log4net.Appender;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   FrmLog
    /// 
    /// Description	:   Shows, read-only, the log file that log4net's file appender writes.
    ///
    public class FrmLog : Form
    {
        #region Public Declaration
        public static ILog m_objLogFile = LogManager.GetLogger("FrmLog class");
        public TextBox txtLog;
        #endregion

        #region Contructor
        public FrmLog()
        {
            InitializeComponent();
            try
            {
                foreach (IAppender objAppender in LogManager.GetRepository().GetAppenders())
                {
                    if (objAppender is FileAppender)
                    {
                        string strLogFile = ((FileAppender)objAppender).File;
                        this.Text = strLogFile;
                        // log4net may hold the file open, so it is shared for reading and writing.
                        using (StreamReader objReader = new StreamReader(new FileStream(strLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                            txtLog.Text = objReader.ReadToEnd();
                        // Only the first file appender found is shown.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text takes the place of the log, so the window still opens.
                txtLog.Text = ex.Message;
                m_objLogFile.Error("FrmLog class : FrmLog() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.White;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.TabStop = false;
            this.txtLog.WordWrap = false;
            // 
            // FrmLog
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.txtLog);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "FrmLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log File";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
