/*
 * A modal settings dialog that copies settings from a FormMain instance into its controls on load
 * and writes them back only when it closes with DialogResult.OK. Load disables the form and fills
 * it through SetUI. Becoming visible starts a 50 ms timer whose single tick re-enables the form
 * and sets focus. The five key bindings live in local Keys fields. Each is edited through a
 * FormSetKey dialog chosen by the clicked button's Tag and shown in a matching label. Outside the
 * TRIAL state, the licence text is passed to Kuru2.CheckLicenceKey on OK.
 */
namespace Kuru2
{
    using VALDAVIOLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    // Form Set
    public class FormSet : Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Must be assigned before the form loads. SetUI and SetValue return false and do nothing
        /// when it is null or disposed.
        /// </summary>
        public FormMain formMain;

        private Button btnOk;
        private Button btnCancel;
        private CheckBox cbWheelRev;

        private CheckBox cbRButtonCancel;
        private Label lblItemShow;
        private NumericUpDown nudItemShow;
        private LinkLabel lnkLicence;
        private TextBox tbLicence;
        private Button btnKeyDown;
        private Button btnKeyUp;
        private Button btnKeyCancel;
        private Button btnKeyOK;
        private Button btnKeyShow;
        /// <summary>
        /// Working copies of the five bindings. SetValue alone copies them back to formMain, so
        /// closing with Cancel discards any key edits.
        /// </summary>
        private Keys keyShow;
        private Keys keyOK;
        private Keys keyCancel;
        private Keys keyUp;
        private Keys keyDown;
        private Label lblKeyUp;
        private Label lblKeyCancel;
        private Label lblKeyOK;
        private Label lblKeyShow;
        private CheckBox cbAutoKey;
        private Timer timer1;
        private CheckBox cbWarpMenu;
        private TabPage tpMove;
        private TabPage tpKey;
        private NumericUpDown nudMoveRatio;
        private Label lblMoveRatio;
        private TabControl tcOpe;
        private TabPage tpWheel;
        private RadioButton rbMoveExeMove;
        private RadioButton rbMoveExeClick;
        private GroupBox gbMoveExe;
        private Label lblKeyDown;

        public FormSet()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSet));
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.cbWheelRev = new CheckBox();
            this.cbRButtonCancel = new CheckBox();
            this.lblItemShow = new Label();
            this.nudItemShow = new NumericUpDown();
            this.lnkLicence = new LinkLabel();
            this.tbLicence = new TextBox();
            this.cbAutoKey = new CheckBox();
            this.lblKeyDown = new Label();
            this.btnKeyDown = new Button();
            this.lblKeyUp = new Label();
            this.btnKeyUp = new Button();
            this.lblKeyCancel = new Label();
            this.btnKeyCancel = new Button();
            this.lblKeyOK = new Label();
            this.btnKeyOK = new Button();
            this.lblKeyShow = new Label();
            this.btnKeyShow = new Button();
            this.timer1 = new Timer(this.components);
            this.cbWarpMenu = new CheckBox();
            this.tcOpe = new TabControl();
            this.tpWheel = new TabPage();
            this.tpMove = new TabPage();
            this.nudMoveRatio = new NumericUpDown();
            this.lblMoveRatio = new Label();
            this.tpKey = new TabPage();
            this.rbMoveExeMove = new RadioButton();
            this.rbMoveExeClick = new RadioButton();
            this.gbMoveExe = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudItemShow)).BeginInit();
            this.tcOpe.SuspendLayout();
            this.tpWheel.SuspendLayout();
            this.tpMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMoveRatio)).BeginInit();
            this.tpKey.SuspendLayout();
            this.gbMoveExe.SuspendLayout();
            base.SuspendLayout();
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(0x70, 400);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 0x20);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0xf8, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 0x20);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.cbWheelRev.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.cbWheelRev.Location = new System.Drawing.Point(0x18, 0xf8);
            this.cbWheelRev.Name = "cbWheelRev";
            this.cbWheelRev.Size = new System.Drawing.Size(0x150, 0x18);
            this.cbWheelRev.TabIndex = 0;
            this.cbWheelRev.Text = "メニュー逆移動";
            this.cbRButtonCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.cbRButtonCancel.Location = new System.Drawing.Point(0x10, 8);
            this.cbRButtonCancel.Name = "cbRButtonCancel";
            this.cbRButtonCancel.Size = new System.Drawing.Size(0x148, 0x18);
            this.cbRButtonCancel.TabIndex = 1;
            this.cbRButtonCancel.Text = "右クリック キャンセル";
            this.lblItemShow.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblItemShow.Location = new System.Drawing.Point(40, 0x138);
            this.lblItemShow.Name = "lblItemShow";
            this.lblItemShow.Size = new System.Drawing.Size(200, 0x1a);
            this.lblItemShow.TabIndex = 5;
            this.lblItemShow.Text = "メニュー表示数（片側）";
            this.lblItemShow.TextAlign = ContentAlignment.MiddleLeft;
            this.nudItemShow.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold);
            this.nudItemShow.ImeMode = ImeMode.Off;
            this.nudItemShow.Location = new System.Drawing.Point(240, 0x138);
            this.nudItemShow.Maximum = new decimal(new int[] { 0x10, 0, 0, 0 });
            this.nudItemShow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudItemShow.Name = "nudItemShow";
            this.nudItemShow.Size = new System.Drawing.Size(0x30, 0x1a);
            this.nudItemShow.TabIndex = 6;
            this.nudItemShow.TextAlign = HorizontalAlignment.Right;
            this.nudItemShow.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.lnkLicence.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lnkLicence.Location = new System.Drawing.Point(0x20, 360);
            this.lnkLicence.Name = "lnkLicence";
            this.lnkLicence.Size = new System.Drawing.Size(0x88, 0x1a);
            this.lnkLicence.TabIndex = 7;
            this.lnkLicence.TabStop = true;
            this.lnkLicence.Text = "ライセンスキー";
            this.lnkLicence.TextAlign = ContentAlignment.MiddleCenter;
            this.lnkLicence.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkLicence_LinkClicked);
            this.tbLicence.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tbLicence.Location = new System.Drawing.Point(0xa8, 360);
            this.tbLicence.MaxLength = 0x10;
            this.tbLicence.Name = "tbLicence";
            this.tbLicence.Size = new System.Drawing.Size(0xc0, 0x1a);
            this.tbLicence.TabIndex = 0;
            this.tbLicence.Text = "";
            this.tbLicence.TextAlign = HorizontalAlignment.Center;
            this.cbAutoKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbAutoKey.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.cbAutoKey.Location = new System.Drawing.Point(0x10, 0xac);
            this.cbAutoKey.Name = "cbAutoKey";
            this.cbAutoKey.Size = new System.Drawing.Size(0x144, 0x18);
            this.cbAutoKey.TabIndex = 10;
            this.cbAutoKey.Text = "上下連続移動";
            this.lblKeyDown.BorderStyle = BorderStyle.Fixed3D;
            this.lblKeyDown.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblKeyDown.Location = new System.Drawing.Point(160, 0x88);
            this.lblKeyDown.Name = "lblKeyDown";
            this.lblKeyDown.Size = new System.Drawing.Size(0xb8, 0x1c);
            this.lblKeyDown.TabIndex = 9;
            this.lblKeyDown.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyDown.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.btnKeyDown.Location = new System.Drawing.Point(0x10, 0x88);
            this.btnKeyDown.Name = "btnKeyDown";
            this.btnKeyDown.Size = new System.Drawing.Size(0x90, 0x1c);
            this.btnKeyDown.TabIndex = 8;
            this.btnKeyDown.Tag = "Down";
            this.btnKeyDown.Text = "下";
            this.btnKeyDown.Click += new EventHandler(this.btnSetKey_Click);
            this.lblKeyUp.BorderStyle = BorderStyle.Fixed3D;
            this.lblKeyUp.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblKeyUp.Location = new System.Drawing.Point(160, 0x68);
            this.lblKeyUp.Name = "lblKeyUp";
            this.lblKeyUp.Size = new System.Drawing.Size(0xb8, 0x1c);
            this.lblKeyUp.TabIndex = 7;
            this.lblKeyUp.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyUp.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.btnKeyUp.Location = new System.Drawing.Point(0x10, 0x68);
            this.btnKeyUp.Name = "btnKeyUp";
            this.btnKeyUp.Size = new System.Drawing.Size(0x90, 0x1c);
            this.btnKeyUp.TabIndex = 6;
            this.btnKeyUp.Tag = "Up";
            this.btnKeyUp.Text = "上";
            this.btnKeyUp.Click += new EventHandler(this.btnSetKey_Click);
            this.lblKeyCancel.BorderStyle = BorderStyle.Fixed3D;
            this.lblKeyCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblKeyCancel.Location = new System.Drawing.Point(160, 0x48);
            this.lblKeyCancel.Name = "lblKeyCancel";
            this.lblKeyCancel.Size = new System.Drawing.Size(0xb8, 0x1c);
            this.lblKeyCancel.TabIndex = 5;
            this.lblKeyCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyCancel.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.btnKeyCancel.Location = new System.Drawing.Point(0x10, 0x48);
            this.btnKeyCancel.Name = "btnKeyCancel";
            this.btnKeyCancel.Size = new System.Drawing.Size(0x90, 0x1c);
            this.btnKeyCancel.TabIndex = 4;
            this.btnKeyCancel.Tag = "Cancel";
            this.btnKeyCancel.Text = "キャンセル";
            this.btnKeyCancel.Click += new EventHandler(this.btnSetKey_Click);
            this.lblKeyOK.BorderStyle = BorderStyle.Fixed3D;
            this.lblKeyOK.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblKeyOK.Location = new System.Drawing.Point(160, 40);
            this.lblKeyOK.Name = "lblKeyOK";
            this.lblKeyOK.Size = new System.Drawing.Size(0xb8, 0x1c);
            this.lblKeyOK.TabIndex = 3;
            this.lblKeyOK.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyOK.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.btnKeyOK.Location = new System.Drawing.Point(0x10, 40);
            this.btnKeyOK.Name = "btnKeyOK";
            this.btnKeyOK.Size = new System.Drawing.Size(0x90, 0x1c);
            this.btnKeyOK.TabIndex = 2;
            this.btnKeyOK.Tag = "OK";
            this.btnKeyOK.Text = "決定";
            this.btnKeyOK.Click += new EventHandler(this.btnSetKey_Click);
            this.lblKeyShow.BorderStyle = BorderStyle.Fixed3D;
            this.lblKeyShow.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblKeyShow.Location = new System.Drawing.Point(160, 8);
            this.lblKeyShow.Name = "lblKeyShow";
            this.lblKeyShow.Size = new System.Drawing.Size(0xb8, 0x1c);
            this.lblKeyShow.TabIndex = 1;
            this.lblKeyShow.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyShow.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.btnKeyShow.Location = new System.Drawing.Point(0x10, 8);
            this.btnKeyShow.Name = "btnKeyShow";
            this.btnKeyShow.Size = new System.Drawing.Size(0x90, 0x1c);
            this.btnKeyShow.TabIndex = 0;
            this.btnKeyShow.Tag = "Show";
            this.btnKeyShow.Text = "表示ON/OFF";
            this.btnKeyShow.Click += new EventHandler(this.btnSetKey_Click);
            this.timer1.Interval = 50;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.cbWarpMenu.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.cbWarpMenu.Location = new System.Drawing.Point(0x18, 280);
            this.cbWarpMenu.Name = "cbWarpMenu";
            this.cbWarpMenu.Size = new System.Drawing.Size(0x150, 0x18);
            this.cbWarpMenu.TabIndex = 4;
            this.cbWarpMenu.Text = "メニュー上下ワープ";
            this.tcOpe.Appearance = TabAppearance.Buttons;
            this.tcOpe.Controls.Add(this.tpWheel);
            this.tcOpe.Controls.Add(this.tpMove);
            this.tcOpe.Controls.Add(this.tpKey);
            this.tcOpe.ItemSize = new System.Drawing.Size(160, 0x1b);
            this.tcOpe.Location = new System.Drawing.Point(8, 8);
            this.tcOpe.Name = "tcOpe";
            this.tcOpe.SelectedIndex = 0;
            this.tcOpe.Size = new System.Drawing.Size(0x170, 240);
            this.tcOpe.SizeMode = TabSizeMode.Fixed;
            this.tcOpe.TabIndex = 8;
            this.tpWheel.BorderStyle = BorderStyle.Fixed3D;
            this.tpWheel.Controls.Add(this.cbRButtonCancel);
            this.tpWheel.Location = new System.Drawing.Point(4, 0x1f);
            this.tpWheel.Name = "tpWheel";
            this.tpWheel.Size = new System.Drawing.Size(360, 0xcd);
            this.tpWheel.TabIndex = 0;
            this.tpWheel.Text = "マウスホイール";
            this.tpMove.BorderStyle = BorderStyle.Fixed3D;
            this.tpMove.Controls.Add(this.gbMoveExe);
            this.tpMove.Controls.Add(this.nudMoveRatio);
            this.tpMove.Controls.Add(this.lblMoveRatio);
            this.tpMove.Location = new System.Drawing.Point(4, 0x1f);
            this.tpMove.Name = "tpMove";
            this.tpMove.Size = new System.Drawing.Size(360, 0xcd);
            this.tpMove.TabIndex = 1;
            this.tpMove.Text = "マウス移動";
            this.nudMoveRatio.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold);
            this.nudMoveRatio.ImeMode = ImeMode.Off;
            this.nudMoveRatio.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudMoveRatio.Location = new System.Drawing.Point(168, 120);
            this.nudMoveRatio.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudMoveRatio.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudMoveRatio.Name = "nudMoveRatio";
            this.nudMoveRatio.Size = new System.Drawing.Size(0x40, 0x1a);
            this.nudMoveRatio.TabIndex = 2;
            this.nudMoveRatio.TextAlign = HorizontalAlignment.Right;
            this.nudMoveRatio.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.lblMoveRatio.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x80);
            this.lblMoveRatio.Location = new System.Drawing.Point(40, 120);
            this.lblMoveRatio.Name = "lblMoveRatio";
            this.lblMoveRatio.Size = new System.Drawing.Size(0x80, 0x1a);
            this.lblMoveRatio.TabIndex = 1;
            this.lblMoveRatio.Text = "マウス移動量";
            this.lblMoveRatio.TextAlign = ContentAlignment.MiddleLeft;
            this.tpKey.BorderStyle = BorderStyle.Fixed3D;
            this.tpKey.Controls.Add(this.cbAutoKey);
            this.tpKey.Controls.Add(this.btnKeyShow);
            this.tpKey.Controls.Add(this.lblKeyShow);
            this.tpKey.Controls.Add(this.btnKeyOK);
            this.tpKey.Controls.Add(this.lblKeyOK);
            this.tpKey.Controls.Add(this.btnKeyCancel);
            this.tpKey.Controls.Add(this.lblKeyCancel);
            this.tpKey.Controls.Add(this.btnKeyUp);
            this.tpKey.Controls.Add(this.lblKeyUp);
            this.tpKey.Controls.Add(this.btnKeyDown);
            this.tpKey.Controls.Add(this.lblKeyDown);
            this.tpKey.Location = new System.Drawing.Point(4, 0x1f);
            this.tpKey.Name = "tpKey";
            this.tpKey.Size = new System.Drawing.Size(360, 0xcd);
            this.tpKey.TabIndex = 2;
            this.tpKey.Text = "キーボード";
            this.rbMoveExeMove.Location = new System.Drawing.Point(0x10, 0x20);
            this.rbMoveExeMove.Name = "rbMoveExeMove";
            this.rbMoveExeMove.Size = new System.Drawing.Size(0x138, 0x18);
            this.rbMoveExeMove.TabIndex = 0;
            this.rbMoveExeMove.Text = "マウス移動";
            this.rbMoveExeClick.Location = new System.Drawing.Point(0x10, 0x40);
            this.rbMoveExeClick.Name = "rbMoveExeClick";
            this.rbMoveExeClick.Size = new System.Drawing.Size(0x138, 0x18);
            this.rbMoveExeClick.TabIndex = 1;
            this.rbMoveExeClick.Text = "クリック";
            this.gbMoveExe.Controls.Add(this.rbMoveExeClick);
            this.gbMoveExe.Controls.Add(this.rbMoveExeMove);
            this.gbMoveExe.Location = new System.Drawing.Point(8, 8);
            this.gbMoveExe.Name = "gbMoveExe";
            this.gbMoveExe.Size = new System.Drawing.Size(0x158, 0x68);
            this.gbMoveExe.TabIndex = 0;
            this.gbMoveExe.TabStop = false;
            this.gbMoveExe.Text = "決定・キャンセル";
            base.AcceptButton = this.btnOk;
            base.AutoScaleBaseSize = new System.Drawing.Size(9, 0x13);
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(0x182, 0x1b7);
            base.Controls.Add(this.tcOpe);
            base.Controls.Add(this.cbWarpMenu);
            base.Controls.Add(this.tbLicence);
            base.Controls.Add(this.lnkLicence);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.nudItemShow);
            base.Controls.Add(this.lblItemShow);
            base.Controls.Add(this.cbWheelRev);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 14.25f, System.Drawing.FontStyle.Bold);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormSet";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "くるくる文字入力 設定画面";
            base.Load += new EventHandler(this.FormSet_Load);
            base.Closed += new EventHandler(this.FormSet_Closed);
            base.VisibleChanged += new EventHandler(this.FormSet_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.nudItemShow)).EndInit();
            this.tcOpe.ResumeLayout(false);
            this.tpWheel.ResumeLayout(false);
            this.tpMove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudMoveRatio)).EndInit();
            this.tpKey.ResumeLayout(false);
            this.gbMoveExe.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A mode other than the three listed leaves the tab control on index 0, the wheel page.
        /// </summary>
        private bool SetUI()
        {
            if ((this.formMain == null) || this.formMain.IsDisposed)
            {
                return false;
            }
            switch (this.formMain.eModeOpe)
            {
                case FormMain.OPERATION.Wheel:
                    this.tcOpe.SelectedTab = this.tpWheel;
                    break;

                case FormMain.OPERATION.Mouse:
                    this.tcOpe.SelectedTab = this.tpMove;
                    break;

                case FormMain.OPERATION.Key:
                    this.tcOpe.SelectedTab = this.tpKey;
                    break;
            }
            this.cbRButtonCancel.Checked = this.formMain.bRButtonCancel;
            this.rbMoveExeClick.Checked = this.formMain.bClickExec;
            this.rbMoveExeMove.Checked = !this.formMain.bClickExec;
            // NumericUpDown throws when Value falls outside Minimum..Maximum. So iMoveRatio must
            // lie in 10..500 and maxItemShow in 1..16, or loading fails part way.
            this.nudMoveRatio.Value = this.formMain.iMoveRatio;
            this.keyShow = this.formMain.keyShow;
            this.keyOK = this.formMain.keyOK;
            this.keyCancel = this.formMain.keyCancel;
            this.keyUp = this.formMain.keyUp;
            this.keyDown = this.formMain.keyDown;
            this.UpdateLabelKey();
            this.cbAutoKey.Checked = this.formMain.bAutoKey;
            this.cbWarpMenu.Checked = this.formMain.bWarpMenu;
            this.cbWheelRev.Checked = this.formMain.bWheelRev;
            this.nudItemShow.Value = this.formMain.maxItemShow;
            this.tbLicence.Text = Kuru2.strLicenceKey;
            // Under TRIAL the licence box is disabled, and SetValue skips the licence check to
            // match.
            if (Kuru2.eRegState == Kuru2.registState.TRIAL)
            {
                this.tbLicence.Enabled = false;
            }
            return true;
        }

        /// <summary>
        /// Reads controls back into formMain. The selected tab decides eModeOpe; if no tab matches,
        /// the mode is left as it was.
        /// </summary>
        private bool SetValue()
        {
            if ((this.formMain == null) || this.formMain.IsDisposed)
            {
                return false;
            }
            if (this.tcOpe.SelectedTab == this.tpWheel)
            {
                this.formMain.eModeOpe = FormMain.OPERATION.Wheel;
            }
            else if (this.tcOpe.SelectedTab == this.tpMove)
            {
                this.formMain.eModeOpe = FormMain.OPERATION.Mouse;
            }
            else if (this.tcOpe.SelectedTab == this.tpKey)
            {
                this.formMain.eModeOpe = FormMain.OPERATION.Key;
            }
            this.formMain.bRButtonCancel = this.cbRButtonCancel.Checked;
            // Only the Click radio is read. The Move radio is just its complement inside the group
            // box.
            this.formMain.bClickExec = this.rbMoveExeClick.Checked;
            this.formMain.iMoveRatio = (int) this.nudMoveRatio.Value;
            this.formMain.keyShow = this.keyShow;
            this.formMain.keyOK = this.keyOK;
            this.formMain.keyCancel = this.keyCancel;
            this.formMain.keyUp = this.keyUp;
            this.formMain.keyDown = this.keyDown;
            this.formMain.bAutoKey = this.cbAutoKey.Checked;
            this.formMain.bWheelRev = this.cbWheelRev.Checked;
            this.formMain.bWarpMenu = this.cbWarpMenu.Checked;
            this.formMain.maxItemShow = (int) this.nudItemShow.Value;
            if (Kuru2.eRegState != Kuru2.registState.TRIAL)
            {
                // The message appears only when CheckLicenceKey returns true. On false, the other
                // settings have still been written above.
                if (Kuru2.CheckLicenceKey(this.tbLicence.Text, true))
                {
                    MessageBox.Show("ライセンス・キーの登録が 完了いたしました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            return true;
        }

        /// <summary>
        /// Keys.ToString renders combined flags as names, so Control|A shows as "A, Control" and an
        /// unset binding shows "None".
        /// </summary>
        private void UpdateLabelKey()
        {
            this.lblKeyShow.Text = this.keyShow.ToString();
            this.lblKeyOK.Text = this.keyOK.ToString();
            this.lblKeyCancel.Text = this.keyCancel.ToString();
            this.lblKeyUp.Text = this.keyUp.ToString();
            this.lblKeyDown.Text = this.keyDown.ToString();
        }

        /// <summary>
        /// Settings are committed here rather than in btnOk's click handler. Any close that leaves
        /// DialogResult as OK applies them, including Enter through AcceptButton.
        /// </summary>
        private void FormSet_Closed(object sender, EventArgs e)
        {
            if (base.DialogResult == DialogResult.OK)
            {
                this.SetValue();
            }
        }

        private void FormSet_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on every show, not only the first. The tick turns the timer off again, so each
            // show gets exactly one tick.
            if (base.Visible)
            {
                this.timer1.Enabled = true;
            }
        }

        private void lnkLicence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The relative path is resolved against the process's current directory, not the
            // executable's folder.
            if (!File.Exists("kuru2.chm"))
            {
                MessageBox.Show("ヘルプが見つかりません。再度インストールを行ってください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            else
            {
                try
                {
                    Control target = (Control) NotifyIconEx.GetTarget();
                    Help.ShowHelp(target, "kuru2.chm", @"/_RESOURCE/Help_4.html");
                }
                catch (Exception)
                {
                    MessageBox.Show("ヘルプを開くことができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void FormSet_Load(object sender, EventArgs e)
        {
            // The form stays disabled until the first timer tick, about 50 ms after it becomes
            // visible. The SetUI result is ignored, so an unset formMain leaves the designer
            // defaults on screen.
            base.Enabled = false;
            this.Text = this.Text + " Ver." + Application.ProductVersion;
            this.SetUI();
            Kuru2.ActivateEx(this);
        }

        private void btnSetKey_Click(object sender, EventArgs e)
        {
            string tag = ((Button)sender).Tag.ToString();
            // The Tag string picks the binding. Only the Show button passes true to FormSetKey.
            FormSetKey key = new FormSetKey(tag == "Show");
            key.ShowDialog(this);
            // A closed modal dialog is not disposed by Close; keyRet stays readable after Dispose.
            key.Dispose();
            // Keys.None means no key was chosen, and the current binding and labels stay
            // unchanged.
            if (key.keyRet != Keys.None)
            {
                if (tag == "Show")
                {
                    // Show is masked to its key code, so Control|F5 is stored as F5. The other
                    // four bindings keep their modifier bits.
                    this.keyShow = key.keyRet & Keys.KeyCode;
                }
                else if (tag == "OK")
                {
                    this.keyOK = key.keyRet;
                }
                else if (tag == "Cancel")
                {
                    this.keyCancel = key.keyRet;
                }
                else if (tag == "Up")
                {
                    this.keyUp = key.keyRet;
                }
                else if (tag == "Down")
                {
                    this.keyDown = key.keyRet;
                }
                this.UpdateLabelKey();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            base.Enabled = true;
            // Focus on btnOk is a fallback. When tbLicence is disabled under TRIAL, its Focus call
            // does nothing, so btnOk keeps focus; otherwise the licence box ends up focused.
            this.btnOk.Focus();
            this.tbLicence.Focus();
        }
    }
}
