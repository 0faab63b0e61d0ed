using System;
using SysTools.Gadgets;

namespace QUARENOR.MailMigration
{
    /// !
    /// Class		:   MessageClass
    /// 
    /// Description	:   This class holds the application's names and shows its messages.
    ///
    public class MessageClass
    {
        #region Public Declaration
        public static string strAppTitle = "QUARENOR Express Migrator For Exchange";
        public static string strCompnyName = "QUARENOR";
        public static string strAppVersion = "1.1.0.0";
        public static string strAppUrl = "http://www.vendor.example";

        public enum eMsgType { Warning, Error, Information }
        #endregion

        #region Public methods
        /// <summary>
        /// Shows a message with the application's title and an OK button.
        /// </summary>
        public static void ShowAlert(string p_strText, eMsgType p_eMsgType)
        {
            Util.ShowAlert(strCompnyName, strAppTitle, p_strText, Choice.OK, p_eMsgType == eMsgType.Information ? IconType.Info : IconType.Warning);
        }
        #endregion
    }
}
