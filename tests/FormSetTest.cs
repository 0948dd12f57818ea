/*
 * Runs FormSet against a FormMain and checks the round trip: opening copies every setting into the
 * controls, OK writes them all back, and Cancel or the close box leaves FormMain unchanged. The
 * licence box is refused while unregistered and disabled in trial, and the licence link opens the
 * help file or shows a message. Static Kuru2 state set by a test is restored in finally so the
 * next test starts unregistered.
 */
namespace Kuru2.Tests
{
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class FormSetTest
    {
        /// <summary>
        /// Every field differs from its default, so a setting that FormSet fails to show or to
        /// write back fails the comparison.
        /// </summary>
        static FormMain Edited()
        {
            FormMain main = new FormMain();
            main.eModeOpe = FormMain.OPERATION.Mouse;
            main.bRButtonCancel = true;
            main.bClickExec = true;
            main.iMoveRatio = 250;
            main.keyShow = Keys.F2;
            // A combined key checks that modifier flags survive for the OK key.
            main.keyOK = Keys.Control | Keys.Enter;
            main.keyCancel = Keys.Escape;
            main.keyUp = Keys.Up;
            main.keyDown = Keys.Down;
            main.bAutoKey = true;
            main.bWarpMenu = true;
            main.bWheelRev = true;
            main.maxItemShow = 5;
            return main;
        }

        [Fact]
        public void OpeningShowsTheMainWindowsSettings()
        {
            Kuru2.strLicenceKey = "ABCD-EFGH";
            try
            {
                Ui.Show(Edited(), Shows);
            }
            finally
            {
                Kuru2.strLicenceKey = "";
            }
        }

        static void Shows(FormSet set)
        {
            // Mouse mode is expected to select the tpMove tab.
            Assert.Equal("tpMove", Ui.Find<TabControl>(set, "tcOpe").SelectedTab.Name);
            Assert.True(Ui.Find<CheckBox>(set, "cbRButtonCancel").Checked);
            // bClickExec true selects the click radio button and clears the move one.
            Assert.True(Ui.Find<RadioButton>(set, "rbMoveExeClick").Checked);
            Assert.False(Ui.Find<RadioButton>(set, "rbMoveExeMove").Checked);
            Assert.Equal(250m, Ui.Find<NumericUpDown>(set, "nudMoveRatio").Value);
            Assert.Equal(5m, Ui.Find<NumericUpDown>(set, "nudItemShow").Value);
            Assert.Equal("F2", Ui.Find<Label>(set, "lblKeyShow").Text);
            // The label is compared with the key's own ToString text rather than a literal.
            Assert.Equal((Keys.Control | Keys.Enter).ToString(), Ui.Find<Label>(set, "lblKeyOK").Text);
            Assert.Equal("Escape", Ui.Find<Label>(set, "lblKeyCancel").Text);
            Assert.Equal("Up", Ui.Find<Label>(set, "lblKeyUp").Text);
            Assert.Equal("Down", Ui.Find<Label>(set, "lblKeyDown").Text);
            Assert.True(Ui.Find<CheckBox>(set, "cbAutoKey").Checked);
            Assert.True(Ui.Find<CheckBox>(set, "cbWarpMenu").Checked);
            Assert.True(Ui.Find<CheckBox>(set, "cbWheelRev").Checked);
            Assert.Equal("ABCD-EFGH", Ui.Find<TextBox>(set, "tbLicence").Text);
            // The box is editable because eRegState is still UNREGISTERED here.
            Assert.True(Ui.Find<TextBox>(set, "tbLicence").Enabled);
            Assert.EndsWith(" Ver." + Application.ProductVersion, set.Text);
        }

        [Fact]
        public void OkWritesEverySettingBackAndCancelOrTheCloseBoxDiscards()
        {
            // One FormMain goes through three rounds: Cancel, the close box, then OK. Only the
            // last should change it.
            FormMain main = new FormMain();
            Ui.Show(main, delegate(FormSet set) { Edit(set); Ui.Find<Button>(set, "btnCancel").PerformClick(); });
            AssertSettings(new FormMain(), main);
            // Closed by its box: Ui.Show closes the dialog.
            Ui.Show(main, Edit);
            AssertSettings(new FormMain(), main);
            Ui.Show(main, delegate(FormSet set) { Edit(set); Ui.Find<Button>(set, "btnOk").PerformClick(); });
            AssertSettings(Edited(), main);
        }

        static void AssertSettings(FormMain expected, FormMain actual)
        {
            foreach (var field in typeof(FormMain).GetFields())
            {
                Assert.Equal(field.GetValue(expected), field.GetValue(actual));
            }
        }

        // Sets every control to the values of Edited().
        static void Edit(FormSet set)
        {
            // The last tab selected, index 1, is what leaves eModeOpe as Mouse to match Edited, so
            // the order of these tab changes matters.
            Ui.Find<TabControl>(set, "tcOpe").SelectedIndex = 2;
            // The presses are queued before the click because the click blocks in the key dialog's
            // ShowDialog, and the timer fires inside that dialog's loop.
            Ui.PressKeys(Keys.F2);
            Ui.Find<Button>(set, "btnKeyShow").PerformClick();
            Ui.PressKeys(Keys.Control | Keys.Enter);
            Ui.Find<Button>(set, "btnKeyOK").PerformClick();
            Ui.PressKeys(Keys.Escape);
            Ui.Find<Button>(set, "btnKeyCancel").PerformClick();
            Ui.PressKeys(Keys.Up);
            Ui.Find<Button>(set, "btnKeyUp").PerformClick();
            Ui.PressKeys(Keys.Down);
            Ui.Find<Button>(set, "btnKeyDown").PerformClick();
            Ui.Find<CheckBox>(set, "cbAutoKey").Checked = true;
            Ui.Find<TabControl>(set, "tcOpe").SelectedIndex = 0;
            Ui.Find<CheckBox>(set, "cbRButtonCancel").Checked = true;
            Ui.Find<TabControl>(set, "tcOpe").SelectedIndex = 1;
            Ui.Find<RadioButton>(set, "rbMoveExeClick").Checked = true;
            Ui.Find<NumericUpDown>(set, "nudMoveRatio").Value = 250;
            Ui.Find<CheckBox>(set, "cbWarpMenu").Checked = true;
            Ui.Find<CheckBox>(set, "cbWheelRev").Checked = true;
            Ui.Find<NumericUpDown>(set, "nudItemShow").Value = 5;
        }

        [Fact]
        public void LicenceKeyIsRefusedUnregisteredAndLockedInTrial()
        {
            Form message = null;
            Ui.Show(new FormMain(), delegate(FormSet set)
            {
                Ui.Find<TextBox>(set, "tbLicence").Text = "ABCD-EFGH-IJKL";
                // About 300 ms after the click, any form open over FormSet is recorded and closed.
                // Null means no message box appeared.
                Ui.Later(delegate { message = Ui.Top(); if (message != null) message.Close(); });
                Ui.Find<Button>(set, "btnOk").PerformClick();
            });
            // A refused key shows no message and leaves both the registration state and the stored
            // key unchanged.
            Assert.Null(message);
            Assert.Equal(Kuru2.registState.UNREGISTERED, Kuru2.eRegState);
            Assert.Equal("", Kuru2.strLicenceKey);
            // In TRIAL the licence box must be disabled. The finally block resets it for later
            // tests.
            Kuru2.eRegState = Kuru2.registState.TRIAL;
            try
            {
                Ui.Show(new FormMain(), delegate(FormSet set) { Assert.False(Ui.Find<TextBox>(set, "tbLicence").Enabled); });
            }
            finally
            {
                Kuru2.eRegState = Kuru2.registState.UNREGISTERED;
            }
        }

        [Fact]
        public void LicenceLinkOpensTheHelpFileOrSaysItIsMissing()
        {
            // The current folder is saved because the help file is looked up from it and the test
            // changes it.
            string here = Directory.GetCurrentDirectory();
            // Mono's Help.ShowHelp starts this viewer with the page; true opens no window.
            System.Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "true");
            try
            {
                // The build ships kuru2.chm beside the program; the temporary folder has none.
                string[] dirs = { Path.GetDirectoryName(typeof(Ui).Assembly.Location), Path.GetTempPath() };
                for (int i = 0; i < dirs.Length; i++)
                {
                    // For i = 0 the program folder holds kuru2.chm, so no message is expected. For
                    // i = 1 the temporary folder does not, so a message should appear.
                    Directory.SetCurrentDirectory(dirs[i]);
                    Form message = null;
                    Ui.Show(new FormMain(), delegate(FormSet set)
                    {
                        LinkLabel link = Ui.Find<LinkLabel>(set, "lnkLicence");
                        Ui.Later(delegate { message = Ui.Top(); if (message != null) message.Close(); });
                        // The protected OnLinkClicked handler is invoked through reflection with
                        // the first link, as a real click would.
                        Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                    });
                    Assert.Equal(i == 1, message != null);
                }
            }
            finally
            {
                // The folder is restored so later tests resolve paths as before.
                Directory.SetCurrentDirectory(here);
            }
        }
    }
}
