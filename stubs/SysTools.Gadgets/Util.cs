// Stand-in for SysTools.Gadgets, the maker's UI gadgets library, which cannot be had here.
// Only the members the program calls: message boxes, the desktop hand-off of a URL and the
// licence check, which always answers "not the full version"; activation always refuses.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SysTools.Gadgets
{
    public enum Choice { OK, YesNo }

    public enum IconType { Info, Warning, Question, QUESTION }

    public static class Util
    {
        /// <summary>
        /// The licence check of the stand-in: there is no licence here, so this is never the
        /// full version.
        /// </summary>
        public static bool IsFullVersion()
        {
            return false;
        }

        /// <summary>
        /// Shows a message box titled with the application title and returns the user's answer.
        /// </summary>
        public static DialogResult ShowAlert(string p_strCompany, string p_strTitle, string p_strText, Choice p_eChoice, IconType p_eIcon)
        {
            MessageBoxIcon eIcon = MessageBoxIcon.Information;
            if (p_eIcon == IconType.Warning)
                eIcon = MessageBoxIcon.Warning;
            else if (p_eIcon == IconType.Question || p_eIcon == IconType.QUESTION)
                eIcon = MessageBoxIcon.Question;
            return MessageBox.Show(p_strText, p_strTitle, p_eChoice == Choice.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, eIcon);
        }

        /// <summary>
        /// Hands the URL to the desktop (xdg-open on Linux); where nothing opens it, that is written
        /// to the standard error instead of stopping the program.
        /// </summary>
        public static void RedirectToQuarenorHomepage(string p_strUrl)
        {
            try
            {
                Process.Start(new ProcessStartInfo(p_strUrl) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Unable to open " + p_strUrl + " : " + ex.Message);
            }
        }

        /// <summary>
        /// Product activation. The stand-in has no licence server, so activation always refuses
        /// and the program stays the demo version.
        /// </summary>
        public static void ActivateProduct(string p_strCompany, string p_strProduct)
        {
            MessageBox.Show("The activation of " + p_strProduct + " was refused: no licence could be verified. The program stays the demo version.",
                p_strCompany, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
