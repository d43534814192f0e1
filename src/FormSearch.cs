/*
 * Shows a modal search dialog where the user types a word or phrase and ticks which categories to
 * search: on-demand, TV or radio. The Search button stays disabled until the text box holds at
 * least one character. Clicking Search runs the search through
 * LoadDataFromXML.searchAllChannelList, and the button's DialogResult.OK then closes the dialog.
 * The USER_ properties let the caller read the same entries back afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using OnLineLive.XML;

namespace OnLineLive
{
	public class FormSearch : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private Label label1;
		private ColorDialog colorDialog1;
		private Button buttonSave;
		private Button button1;
		private TextBox textBoxWord;
		private CheckBox checkBoxOD;
		private CheckBox checkBoxTV;
		private CheckBox checkBoxRD;
		private Container components = null;
		public FormSearch()
		{
			InitializeComponent();

			// Replaces the designer's hard-coded colours with the shared application palette, so
			// this dialog matches the other windows.
			this.panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
		}

		public string USER_DataToSearch
		{
			get
			{
				return textBoxWord.Text;
			}
		}

		public bool USER_searchOnDemand
		{
			get
			{
				return checkBoxOD.Checked;
			}
		}

		public bool USER_searchOnTV
		{
			get
			{
				return checkBoxTV.Checked;
			}
		}

		public bool USER_searchOnRD
		{
			get
			{
				return checkBoxRD.Checked;
			}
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
			ResourceManager resources = new ResourceManager(typeof(FormSearch));
			panelBack = new Panel();
			buttonSave = new Button();
			button1 = new Button();
			panelBox = new Panel();
			checkBoxRD = new CheckBox();
			checkBoxTV = new CheckBox();
			checkBoxOD = new CheckBox();
			textBoxWord = new TextBox();
			label1 = new Label();
			colorDialog1 = new ColorDialog();
			panelBack.SuspendLayout();
			panelBox.SuspendLayout();
			SuspendLayout();
			// 
			// panelBack
			// 
			panelBack.BackColor = Color.FromArgb(255, 255, 192);
			panelBack.Controls.Add(buttonSave);
			panelBack.Controls.Add(button1);
			panelBack.Controls.Add(panelBox);
			panelBack.Dock = DockStyle.Fill;
			panelBack.Location = new Point (0, 0);
			panelBack.Name = "panelBack";
			panelBack.Size = new Size (378, 200);
			panelBack.TabIndex = 8;
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Enabled = false;
			buttonSave.Location = new Point (288, 168);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 4;
			buttonSave.Text = "Search";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (200, 168);
			button1.Name = "button1";
			button1.TabIndex = 5;
			button1.Text = "Cancel";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.BackColor = Color.Olive;
			panelBox.Controls.Add(checkBoxRD);
			panelBox.Controls.Add(checkBoxTV);
			panelBox.Controls.Add(checkBoxOD);
			panelBox.Controls.Add(textBoxWord);
			panelBox.Controls.Add(label1);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (360, 152);
			panelBox.TabIndex = 0;
			// 
			// checkBoxRD
			// 
			checkBoxRD.Location = new Point (24, 112);
			checkBoxRD.Name = "checkBoxRD";
			checkBoxRD.Size = new Size (88, 24);
			checkBoxRD.TabIndex = 11;
			checkBoxRD.Text = "Radio";
			// 
			// checkBoxTV
			// 
			checkBoxTV.Checked = true;
			checkBoxTV.CheckState = CheckState.Checked;
			checkBoxTV.Location = new Point (24, 80);
			checkBoxTV.Name = "checkBoxTV";
			checkBoxTV.Size = new Size (88, 24);
			checkBoxTV.TabIndex = 10;
			checkBoxTV.Text = "TV";
			// 
			// checkBoxOD
			// 
			checkBoxOD.Location = new Point (24, 48);
			checkBoxOD.Name = "checkBoxOD";
			checkBoxOD.Size = new Size (88, 24);
			checkBoxOD.TabIndex = 9;
			checkBoxOD.Text = "OnDemand";
			// 
			// textBoxWord
			// 
			textBoxWord.Location = new Point (112, 16);
			textBoxWord.Name = "textBoxWord";
			textBoxWord.Size = new Size (216, 20);
			textBoxWord.TabIndex = 8;
			textBoxWord.Text = "";
			textBoxWord.TextChanged += new EventHandler(textBoxWord_TextChanged);
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			label1.ForeColor = Color.White;
			label1.Location = new Point (16, 16);
			label1.Name = "label1";
			label1.Size = new Size (96, 16);
			label1.TabIndex = 7;
			label1.Text = "Word or Phrase:";
			// 
			// FormSearch
			// 
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (378, 200);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormSearch";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Search";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// The search runs synchronously on the UI thread. The wait cursor is the only feedback
			// until it returns and the dialog closes.
			LoadDataFromXML.searchAllChannelList(textBoxWord.Text, checkBoxOD.Checked, checkBoxTV.Checked, checkBoxRD.Checked);
			this.Cursor = Cursors.Default;
		}

		private void textBoxWord_TextChanged(object sender, EventArgs e)
		{
			// Any non-empty text enables Search, including spaces only. The button also starts
			// disabled, so an empty search can't be submitted by clicking.
			buttonSave.Enabled = (textBoxWord.Text.Length > 0);
		}
	}
}
