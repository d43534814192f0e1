/*
 * Builds a fixed-size About dialog with one OK button, which is also the Enter key's button and
 * closes it with DialogResult.OK. After InitializeComponent, the constructor colours both panels
 * from the current RadiosStructure values and writes the edition and version into the centred
 * label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;

namespace OnLineLive
{
	/// <summary>
	/// Shows the edition and the version that ClassMain set.
	/// </summary>
	public class FormAbout : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private Label labelAbout;
		private Button buttonSave;
		private Container components = null;
		public FormAbout()
		{
			InitializeComponent();

			// The colours are read only once, here, when the dialog is built.
			this.panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
			this.labelAbout.Text = "OnLineLive Broadcast\r\n\r\n" + Contants.APP_USER_NAME + "\r\nVersion " + Contants.APP_VERSION;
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
			panelBox = new Panel();
			labelAbout = new Label();
			panelBack.SuspendLayout();
			panelBox.SuspendLayout();
			SuspendLayout();
			// 
			// panelBack
			// 
			panelBack.Controls.Add(buttonSave);
			panelBack.Controls.Add(panelBox);
			panelBack.Dock = DockStyle.Fill;
			panelBack.Name = "panelBack";
			panelBack.Size = new Size (298, 160);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Location = new Point (208, 128);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 1;
			buttonSave.Text = "OK";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(labelAbout);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (280, 112);
			// 
			// labelAbout
			// 
			labelAbout.BackColor = Color.Transparent;
			labelAbout.Dock = DockStyle.Fill;
			labelAbout.ForeColor = Color.White;
			labelAbout.Name = "labelAbout";
			labelAbout.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// FormAbout
			// 
			AcceptButton = buttonSave;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (298, 160);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAbout";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "About";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
