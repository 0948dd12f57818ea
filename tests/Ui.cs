[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Kuru2.Tests
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    // Drives the dialogs as a user would: each action runs once the dialog is shown and enabled.
    static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Later(Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 300;
            timer.Tick += delegate { timer.Stop(); timer.Dispose(); action(); };
            timer.Start();
        }

        // Calls a protected handler that the window system would call.
        public static void Call(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        // The form opened over the dialog (the key dialog or a message box), or null.
        public static Form Top()
        {
            return Application.OpenForms.Count > 1 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
        }

        // Whether a key dialog was still open after its presses and had to be closed by its box.
        public static bool keyDialogLeftOpen;

        // Answers the key dialog that the next action opens with the given presses, then its
        // close box if it is still open.
        public static void PressKeys(params Keys[] presses)
        {
            Later(delegate
            {
                FormSetKey formSetKey = (FormSetKey)Top();
                // Presses stop once a key is chosen.
                foreach (Keys keys in presses)
                {
                    if (formSetKey.keyRet == Keys.None) Call(formSetKey, "ProcessCmdKey", new Message(), keys);
                }
                if (formSetKey.Visible)
                {
                    keyDialogLeftOpen = presses.Length > 0;
                    formSetKey.Close();
                }
            });
        }

        // Shows a FormSet for main, runs act on it, and closes it if act did not.
        public static void Show(FormMain main, Action<FormSet> act)
        {
            Exception error = null;
            using (FormSet formSet = new FormSet())
            {
                formSet.formMain = main;
                Later(delegate
                {
                    try { act(formSet); }
                    catch (Exception e) { error = e; }
                    finally { if (formSet.Visible) formSet.Close(); }
                });
                formSet.ShowDialog();
            }
            if (error != null) throw new Exception("in the dialog", error);
        }
    }
}
