/*
 * Checks that a key pressed in the key dialog shows at once in FormSet's label and reaches
 * FormMain on OK, and that a key dialog closed without a key leaves the old binding.
 */
namespace Kuru2.Tests
{
    using System.Windows.Forms;
    using Xunit;

    public class FormSetKeyTest
    {
        [Fact]
        public void KeysChosenInTheKeyDialogAreStoredOnOk()
        {
            FormMain main = new FormMain();
            main.keyCancel = Keys.Escape;
            Ui.Show(main, delegate(FormSet set)
            {
                Ui.Find<TabControl>(set, "tcOpe").SelectedIndex = 2;
                // Control | F1 is pressed, but the label and main.keyShow hold F1 alone, so the
                // show key loses its modifier flags while keyOK below keeps them.
                Ui.PressKeys(Keys.Control | Keys.F1);
                Ui.Find<Button>(set, "btnKeyShow").PerformClick();
                Assert.Equal("F1", Ui.Find<Label>(set, "lblKeyShow").Text);
                // A modifier alone does not end the dialog; the key pressed with it does.
                Ui.PressKeys(Keys.Control | Keys.ControlKey, Keys.Control | Keys.Enter);
                Ui.Find<Button>(set, "btnKeyOK").PerformClick();
                // False means the dialog closed by itself at Control | Enter, after passing over
                // the lone Control press.
                Assert.False(Ui.keyDialogLeftOpen);
                // Closed without a key: the binding and its label stay.
                Ui.PressKeys();
                Ui.Find<Button>(set, "btnKeyCancel").PerformClick();
                Assert.Equal("Escape", Ui.Find<Label>(set, "lblKeyCancel").Text);
                Ui.Find<Button>(set, "btnOk").PerformClick();
            });
            Assert.Equal(Keys.F1, main.keyShow);
            Assert.Equal(Keys.Control | Keys.Enter, main.keyOK);
            Assert.Equal(Keys.Escape, main.keyCancel);
        }
    }
}
