using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its working files beside the exe (Application.StartupPath, this test
// output folder), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUARENOR.MailMigration.Tests
{
    /// <summary>
    /// Answers the program's message boxes, from any thread, as a user would, and keeps their
    /// texts in the order they were shown; folder and file dialogs get the next path of Folders.
    /// </summary>
    public sealed class Alerts : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public readonly Queue<string> Folders = new Queue<string>();
        /// <summary>
        /// What a user does in a form of the program when it shows (on the form's own thread).
        /// </summary>
        public readonly Dictionary<Type, Action<Form>> Forms = new Dictionary<Type, Action<Form>>();
        private readonly System.Threading.Timer m_objTimer;
        /// <summary>
        /// When each answered form was first seen answered: one still open 30 s later has not
        /// taken the answer, so it is reported in Texts ("... stayed open") and cancelled, and
        /// the test fails instead of waiting for ever.
        /// </summary>
        private readonly Dictionary<Form, DateTime> m_objAnswered = new Dictionary<Form, DateTime>();
        private static readonly FieldInfo s_objTextField = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly FieldInfo s_objOwnerField = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)
            .GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// Mono's file dialog turns the closing of its form into Cancel unless this is set, as its
        /// Open or Save button sets it.
        /// </summary>
        private static readonly FieldInfo s_objFileDialogClosedField = typeof(FileDialog).GetField("disable_form_closed_event", BindingFlags.NonPublic | BindingFlags.Instance);

        static Alerts()
        {
            // The program's log, as Program.Main sets it up, beside the test exe.
            log4net.Config.XmlConfigurator.Configure();
        }

        public Alerts(DialogResult p_eAnswer)
        {
            m_objTimer = new System.Threading.Timer(delegate
            {
                lock (Texts)
                {
                    // The UI thread opens and closes forms meanwhile: a walk that meets a change
                    // is made again at the next tick.
                    List<Form> arrForms = new List<Form>();
                    try
                    {
                        foreach (Form objForm in Application.OpenForms)
                            arrForms.Add(objForm);
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    foreach (Form objForm in arrForms)
                    {
                        if (objForm.Tag != null)
                        {
                            DateTime dtSeen;
                            if (!m_objAnswered.TryGetValue(objForm, out dtSeen))
                                m_objAnswered[objForm] = DateTime.Now;
                            else if (dtSeen < DateTime.Now.AddSeconds(-30) && objForm.Visible)
                            {
                                m_objAnswered[objForm] = DateTime.MaxValue;
                                Texts.Add(objForm.GetType().Name + " stayed open");
                                objForm.BeginInvoke((MethodInvoker)delegate { objForm.DialogResult = DialogResult.Cancel; objForm.Close(); });
                            }
                            continue;
                        }
                        m_objAnswered.Remove(objForm);
                        CommonDialog objDialog = objForm.GetType().DeclaringType == typeof(CommonDialog)
                            ? s_objOwnerField.GetValue(objForm) as CommonDialog : null;
                        if (objDialog != null && Folders.Count > 0)
                        {
                            objForm.Tag = Folders.Dequeue();
                            if (objDialog is FolderBrowserDialog)
                                ((FolderBrowserDialog)objDialog).SelectedPath = (string)objForm.Tag;
                            else
                            {
                                ((FileDialog)objDialog).FileName = (string)objForm.Tag;
                                s_objFileDialogClosedField.SetValue(objDialog, true);
                            }
                            objForm.BeginInvoke((MethodInvoker)delegate { objForm.DialogResult = DialogResult.OK; objForm.Tag = null; });
                        }
                        Action<Form> objAction;
                        if (Forms.TryGetValue(objForm.GetType(), out objAction) && objForm.Visible)
                        {
                            objForm.Tag = objAction;
                            objForm.BeginInvoke((MethodInvoker)delegate { objAction(objForm); });
                        }
                        if (objForm.GetType().DeclaringType != typeof(MessageBox))
                            continue;
                        objForm.Tag = p_eAnswer;
                        Texts.Add((string)s_objTextField.GetValue(objForm));
                        objForm.BeginInvoke((MethodInvoker)delegate { objForm.DialogResult = p_eAnswer; });
                    }
                }
            }, null, 100, 100);
        }

        public void Dispose()
        {
            m_objTimer.Dispose();
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Lets the UI thread handle its messages until the condition holds; false after the
        /// timeout.
        /// </summary>
        public static bool WaitFor(Func<bool> p_objCondition, int p_iSeconds = 60)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(p_iSeconds);
            while (!p_objCondition())
            {
                if (DateTime.Now > dtEnd)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Removes the working files the program keeps beside the exe, so each test starts as a
        /// new installation does.
        /// </summary>
        public static void CleanStartupFolder()
        {
            foreach (string strFile in Directory.GetFiles(Application.StartupPath))
            {
                string strName = Path.GetFileName(strFile);
                if (strName.StartsWith("Migration") || strName.EndsWith(".lnf") || strName == "CurrMigrationReport.xml" || strName == "RetainDates.xml")
                    File.Delete(strFile);
            }
        }
    }
}
