namespace Kuru2
{
    using System;
    using System.Windows.Forms;

    public class Kuru2
    {
        public enum registState
        {
            UNREGISTERED,
            TRIAL
        }

        public static string strLicenceKey = "";
        public static registState eRegState = registState.UNREGISTERED;

        [STAThread]
        public static void Main()
        {
            FormMain formMain = new FormMain();
            FormSet formSet = new FormSet();
            formSet.formMain = formMain;
            formSet.ShowDialog();
        }

        // Stand-in for the licence check: the key scheme is not in the files, so every key is
        // refused. It returns false and changes no state.
        public static bool CheckLicenceKey(string strKey, bool bRegist)
        {
            return false;
        }

        public static void ActivateEx(Form form)
        {
            form.BringToFront();
            form.Activate();
        }
    }
}
