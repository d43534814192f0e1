/*
 * Shows a read-only, scrolling agreement text. I Agree, the Enter button, closes the dialog with
 * DialogResult.OK, and Cancel or Escape close it with DialogResult.Cancel. Only the two panel
 * colours are set at run time, from the current RadiosStructure values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;

namespace OnLineLive
{
	/// <summary>
	/// The agreement shown at start; ClassMain opens the main window only when it closes with OK.
	/// </summary>
	public class FormAgree : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private TextBox textBoxAgreement;
		private Button buttonSave;
		private Button button1;
		private Container components = null;
		public FormAgree()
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
			textBoxAgreement = new TextBox();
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
			panelBack.Size = new Size (378, 240);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Location = new Point (288, 208);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 1;
			buttonSave.Text = "I Agree";
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (200, 208);
			button1.Name = "button1";
			button1.TabIndex = 2;
			button1.Text = "Cancel";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(textBoxAgreement);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Padding = new Padding(8);
			panelBox.Size = new Size (360, 192);
			// 
			// textBoxAgreement
			// 
			textBoxAgreement.Dock = DockStyle.Fill;
			textBoxAgreement.Multiline = true;
			textBoxAgreement.Name = "textBoxAgreement";
			textBoxAgreement.ReadOnly = true;
			textBoxAgreement.ScrollBars = ScrollBars.Vertical;
			textBoxAgreement.TabStop = false;
			textBoxAgreement.Text = "OnLineLive lists links to radio, TV and on-demand broadcasts that other sites publish. "
				+ "It owns none of them and answers for none of their content, which belongs to those who publish it. "
				+ "The program is given as it is, without warranty of any kind.\r\n\r\n"
				+ "Press I Agree to accept these terms and go on, or Cancel to close the program.";
			// 
			// FormAgree
			// 
			AcceptButton = buttonSave;
			CancelButton = button1;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (378, 240);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAgree";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "OnLineLive Agreement";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
