/*
 * Dialog that refreshes the stored channel lists from the web, one ChannelType at a time in the
 * enum's declared order. For each type the Update handler resets the three count labels and passes
 * them, the progress bar and the force checkbox's state to UpdateDataFromWeb.UpdateFromWEB_TV,
 * which does the reading. The Close button is the form's CancelButton, so Escape also closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;

namespace OnLineLive
{
	/// <summary>
	/// Updates the channel database from the channel lists on the web, one channel type after the
	/// other, showing the channels read, new and updated.
	/// </summary>
	public class FormUpdate : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private Label labelType;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label labelCount;
		private Label labelNew;
		private Label labelUpdate;
		private ProgressBar progressBar1;
		private CheckBox checkBoxForce;
		private Button buttonSave;
		private Button button1;
		private Container components = null;
		public FormUpdate()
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
			checkBoxForce = new CheckBox();
			progressBar1 = new ProgressBar();
			labelUpdate = new Label();
			labelNew = new Label();
			labelCount = new Label();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			labelType = new Label();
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
			panelBack.Size = new Size (338, 200);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.Location = new Point (248, 168);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 1;
			buttonSave.Text = "Update";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (160, 168);
			button1.Name = "button1";
			button1.TabIndex = 2;
			button1.Text = "Close";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(checkBoxForce);
			panelBox.Controls.Add(progressBar1);
			panelBox.Controls.Add(labelUpdate);
			panelBox.Controls.Add(labelNew);
			panelBox.Controls.Add(labelCount);
			panelBox.Controls.Add(label3);
			panelBox.Controls.Add(label2);
			panelBox.Controls.Add(label1);
			panelBox.Controls.Add(labelType);
			panelBox.ForeColor = Color.White;
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (320, 152);
			// 
			// labelType
			// 
			labelType.BackColor = Color.Transparent;
			labelType.Location = new Point (16, 8);
			labelType.Name = "labelType";
			labelType.Size = new Size (288, 16);
			labelType.Text = "Channels from the web";
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.Location = new Point (16, 32);
			label1.Name = "label1";
			label1.Size = new Size (120, 16);
			label1.Text = "Channels (all : read):";
			// 
			// labelCount
			// 
			labelCount.BackColor = Color.Transparent;
			labelCount.Location = new Point (144, 32);
			labelCount.Name = "labelCount";
			labelCount.Size = new Size (160, 16);
			labelCount.Text = "0";
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.Location = new Point (16, 52);
			label2.Name = "label2";
			label2.Size = new Size (120, 16);
			label2.Text = "New:";
			// 
			// labelNew
			// 
			labelNew.BackColor = Color.Transparent;
			labelNew.Location = new Point (144, 52);
			labelNew.Name = "labelNew";
			labelNew.Size = new Size (160, 16);
			labelNew.Text = "0";
			// 
			// label3
			// 
			label3.BackColor = Color.Transparent;
			label3.Location = new Point (16, 72);
			label3.Name = "label3";
			label3.Size = new Size (120, 16);
			label3.Text = "Updated:";
			// 
			// labelUpdate
			// 
			labelUpdate.BackColor = Color.Transparent;
			labelUpdate.Location = new Point (144, 72);
			labelUpdate.Name = "labelUpdate";
			labelUpdate.Size = new Size (160, 16);
			labelUpdate.Text = "0";
			// 
			// progressBar1
			// 
			progressBar1.Location = new Point (16, 96);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size (288, 16);
			// 
			// checkBoxForce
			// 
			checkBoxForce.BackColor = Color.Transparent;
			checkBoxForce.Location = new Point (16, 120);
			checkBoxForce.Name = "checkBoxForce";
			checkBoxForce.Size = new Size (288, 24);
			checkBoxForce.TabIndex = 3;
			checkBoxForce.Text = "Delete each type's channels before reading it";
			// 
			// FormUpdate
			// 
			CancelButton = button1;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (338, 200);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormUpdate";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Update channels";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs every channel type in turn; an error is shown and stops the run, otherwise the
		/// dialog closes with OK.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				foreach (ChannelType type in Enum.GetValues(typeof(ChannelType)))
				{
					labelType.Text = "Updating: " + type;
					labelType.Refresh();
					// Reset before each type, so the labels show that type's figures rather than a
					// total across all types.
					labelCount.Text = labelNew.Text = labelUpdate.Text = "0";
					UpdateDataFromWeb.UpdateFromWEB_TV((int)type, labelCount, labelNew, labelUpdate, progressBar1, checkBoxForce.Checked);
				}
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Update channels");
			}
			// Reached after a full run and after a caught error alike, so the wait cursor is
			// cleared either way.
			this.Cursor = Cursors.Default;
		}
	}
}
