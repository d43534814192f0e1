/*
 * Checks a typed PIN against the one held in the settings. The OK button has no DialogResult of
 * its own, so a wrong PIN keeps the dialog open, while Cancel or Escape close it with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;
using OnLineLive.DBF;

namespace OnLineLive
{
	/// <summary>
	/// Asks for the PIN that unlocks an adult item while blocking is on.
	/// </summary>
	public class FormPIN : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private Label label1;
		private TextBox textBoxPIN;
		private Button buttonSave;
		private Button button1;
		private Container components = null;
		public FormPIN()
		{
			InitializeComponent();

			this.panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			panelBack = new Panel();
			buttonSave = new Button();
			button1 = new Button();
			panelBox = new Panel();
			textBoxPIN = new TextBox();
			label1 = new Label();
			panelBack.SuspendLayout();
			panelBox.SuspendLayout();
			SuspendLayout();
			// 
			// panelBack
			// 
			panelBack.Controls.Add(buttonSave);
			panelBack.Controls.Add(button1);
			panelBack.Controls.Add(panelBox);
			panelBack.Dock = DockStyle.Fill;
			panelBack.Name = "panelBack";
			panelBack.Size = new Size (258, 104);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.Location = new Point (168, 72);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 2;
			buttonSave.Text = "OK";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (80, 72);
			button1.Name = "button1";
			button1.TabIndex = 3;
			button1.Text = "Cancel";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(textBoxPIN);
			panelBox.Controls.Add(label1);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (240, 56);
			// 
			// textBoxPIN
			// 
			textBoxPIN.Location = new Point (64, 16);
			textBoxPIN.Name = "textBoxPIN";
			textBoxPIN.PasswordChar = '*';
			textBoxPIN.Size = new Size (160, 20);
			textBoxPIN.TabIndex = 1;
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.ForeColor = Color.White;
			label1.Location = new Point (16, 18);
			label1.Name = "label1";
			label1.Size = new Size (48, 16);
			label1.Text = "PIN:";
			// 
			// FormPIN
			// 
			AcceptButton = buttonSave;
			CancelButton = button1;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (258, 104);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormPIN";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "PIN";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Only the PIN stored in the settings closes the dialog with OK; with none stored nothing
		/// does.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The stored value is read again on each click, and == compares ordinally, so case
			// matters.
			if (textBoxPIN.Text == ClassWORKSetting.getSetting(setting_keys.PIN.ToString(), null))
			{
				this.DialogResult = DialogResult.OK;
				return;
			}
			MessageBox.Show(this, "Wrong PIN", "Onlinelive");
			// Selecting the wrong entry lets the next keystroke replace it.
			textBoxPIN.SelectAll();
		}
	}
}
