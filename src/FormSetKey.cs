/*
 * Shows a fixed-size dialog with one centred label that closes on the first key that is not a
 * modifier alone, leaving that key with its modifier flags in keyRet for the caller to read after
 * ShowDialog returns.
 */
namespace Kuru2
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // Form Set Key: waits for one key press and returns it in keyRet.
    public class FormSetKey : Form
    {
        public Keys keyRet;

        private Label lblMessage;

        public FormSetKey(bool bShowKey)
        {
            this.InitializeComponent();
            // With bShowKey, a prefix is put in front of the default message.
            if (bShowKey)
            {
                this.lblMessage.Text = "表示ON/OFF の" + this.lblMessage.Text;
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            base.SuspendLayout();
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "キーを押してください";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleBaseSize = new System.Drawing.Size(9, 0x13);
            base.ClientSize = new System.Drawing.Size(0x150, 0x60);
            base.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormSetKey";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "キー設定";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Takes every key before dialog navigation does, arrows, Enter, Escape and Tab included;
        /// a modifier pressed alone is passed over.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Masking with Keys.KeyCode drops the modifier flags, so Control | ControlKey becomes
            // ControlKey and is caught below.
            Keys keyCode = keyData & Keys.KeyCode;
            if ((keyCode == Keys.ShiftKey) || (keyCode == Keys.ControlKey) || (keyCode == Keys.Menu))
            {
                return true;
            }
            // If the dialog is closed by its box, keyRet keeps its Keys.None default.
            this.keyRet = keyData;
            base.Close();
            return true;
        }
    }
}
