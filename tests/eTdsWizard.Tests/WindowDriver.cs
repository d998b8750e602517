using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using eTDSWizard.WinForm;
using eTDSWizard1617;

namespace eTdsWizard.Tests
{
    /// <summary>
    /// Uses the program's windows as a user does: their controls and fields, the (refused) start, and handlers whose message boxes are answered.
    /// </summary>
    internal static class WindowDriver
    {
        /// <summary>
        /// Handlers and fields of the windows are private, so non-public members are searched too.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static object Field(object objOwner, string strName)
        {
            return objOwner.GetType().GetField(strName, Members).GetValue(objOwner);
        }

        public static void SetField(object objOwner, string strName, object objValue)
        {
            // Static is added so that static fields can be set; for those, SetValue ignores the
            // owner.
            objOwner.GetType().GetField(strName, Members | BindingFlags.Static).SetValue(objOwner, objValue);
        }

        /// <summary>
        /// The licence window refuses the licence; "Continue in demo" opens the main window.
        /// </summary>
        public static frmMainForm StartUnlicensed()
        {
            frmLicense fL = new frmLicense();
            fL.Show();
            Click(fL, "btnDemo_Click");
            return (frmMainForm)Application.OpenForms["frmMainForm"];
        }

        /// <summary>
        /// Runs the action, closing each window it opens modally (message box, folder dialog): gives back the message boxes' texts.
        /// </summary>
        public static string[] Answer(Action a)
        {
            List<string> lstTexts = new List<string>();
            List<Form> lstBefore = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on this thread, and a modal dialog keeps pumping
            // messages, so the tick runs while a() is blocked in it. Forms open before the action
            // are left alone. Only forms with a msgbox_text field give a text.
            using (Timer tmr = new Timer { Interval = 50 })
            {
                tmr.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Except(lstBefore).ToList())
                    {
                        FieldInfo fiText = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (fiText != null) lstTexts.Add((string)fiText.GetValue(f));
                        f.Close();
                    }
                };
                tmr.Start();
                a();
            }
            return lstTexts.ToArray();
        }

        /// <summary>
        /// Runs a handler of the window, answering its message boxes; its exception is passed on as thrown, except Mono's failure
        /// to open a document, folder or address (README), after which the texts shown so far are given back.
        /// </summary>
        public static string[] Click(object objForm, string strHandler, object objArgs = null)
        {
            return Answer(() =>
            {
                MethodInfo mi = objForm.GetType().GetMethod(strHandler, Members);
                // Link handlers need LinkLabelLinkClickedEventArgs, and others get
                // EventArgs.Empty; the sender is always null.
                bool blnLink = mi.GetParameters()[1].ParameterType == typeof(LinkLabelLinkClickedEventArgs);
                try
                {
                    mi.Invoke(objForm, new[] { null, objArgs ?? (blnLink ? new LinkLabelLinkClickedEventArgs(null) : EventArgs.Empty) });
                }
                catch (TargetInvocationException ex) when (!(ex.InnerException is Win32Exception))
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
                catch (TargetInvocationException)
                {
                }
            });
        }
    }
}
