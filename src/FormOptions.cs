/*
 * Lets the user pick two colours with swatch buttons that open one shared ColorDialog. A pick
 * lives only in a button's BackColor until Save, which copies both into RadiosStructure and stores
 * them through LoadDataFromSetup. Cancel or closing the window leaves both untouched, and Save
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;

namespace OnLineLive
{
	/// <summary>
	/// Chooses the frame and body colours; Save applies and stores them, Cancel changes nothing.
	/// </summary>
	public class FormOptions : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private Label label1;
		private Label label2;
		private Button buttonFrameColor;
		private Button buttonBodyColor;
		private ColorDialog colorDialog1;
		private Button buttonSave;
		private Button button1;
		private Container components = null;
		public FormOptions()
		{
			InitializeComponent();

			this.panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
			// The swatches start at the current colours, so Save without any click stores them
			// unchanged.
			this.buttonFrameColor.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.buttonBodyColor.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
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
			buttonBodyColor = new Button();
			buttonFrameColor = new Button();
			label2 = new Label();
			label1 = new Label();
			colorDialog1 = new ColorDialog();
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
			panelBack.Size = new Size (298, 136);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Location = new Point (208, 104);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 3;
			buttonSave.Text = "Save";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (120, 104);
			button1.Name = "button1";
			button1.TabIndex = 4;
			button1.Text = "Cancel";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(buttonBodyColor);
			panelBox.Controls.Add(buttonFrameColor);
			panelBox.Controls.Add(label2);
			panelBox.Controls.Add(label1);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (280, 88);
			// 
			// buttonFrameColor
			// 
			buttonFrameColor.FlatStyle = FlatStyle.Flat;
			buttonFrameColor.Location = new Point (120, 16);
			buttonFrameColor.Name = "buttonFrameColor";
			buttonFrameColor.Size = new Size (144, 24);
			buttonFrameColor.TabIndex = 1;
			buttonFrameColor.Click += new EventHandler(buttonColor_Click);
			// 
			// buttonBodyColor
			// 
			buttonBodyColor.FlatStyle = FlatStyle.Flat;
			buttonBodyColor.Location = new Point (120, 48);
			buttonBodyColor.Name = "buttonBodyColor";
			buttonBodyColor.Size = new Size (144, 24);
			buttonBodyColor.TabIndex = 2;
			buttonBodyColor.Click += new EventHandler(buttonColor_Click);
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.ForeColor = Color.White;
			label1.Location = new Point (16, 20);
			label1.Name = "label1";
			label1.Size = new Size (96, 16);
			label1.Text = "Frame colour:";
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.ForeColor = Color.White;
			label2.Location = new Point (16, 52);
			label2.Name = "label2";
			label2.Size = new Size (96, 16);
			label2.Text = "Body colour:";
			// 
			// FormOptions
			// 
			CancelButton = button1;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (298, 136);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormOptions";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Options";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Each colour button shows its colour and chooses a new one.
		/// </summary>
		private void buttonColor_Click(object sender, EventArgs e)
		{
			Button buttonColor = (Button)sender;
			// Seeding the dialog with the button's colour opens it on the current pick, and sender
			// tells the two buttons apart.
			colorDialog1.Color = buttonColor.BackColor;
			if (colorDialog1.ShowDialog(this) == DialogResult.OK)
			{
				buttonColor.BackColor = colorDialog1.Color;
			}
		}

		/// <summary>
		/// The colours are stored as ARGB numbers, which ClassMain.loadAllSetting reads back.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// RadiosStructure changes before storing, so forms built after this get the new
			// colours, while this dialog's own panels keep the old ones.
			RadiosStructure.APP_BACKCOLOR_FRAME = buttonFrameColor.BackColor;
			RadiosStructure.APP_BACKCOLOR_BODY = buttonBodyColor.BackColor;
			// ToArgb packs alpha, red, green and blue into a signed int, so opaque white is stored
			// as "-1".
			LoadDataFromSetup.saveSetupData(setupColor.frameBackColor.ToString(), RadiosStructure.APP_BACKCOLOR_FRAME.ToArgb().ToString());
			LoadDataFromSetup.saveSetupData(setupColor.bodyBackColor.ToString(), RadiosStructure.APP_BACKCOLOR_BODY.ToArgb().ToString());
		}
	}
}
