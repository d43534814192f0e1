/*
 * Collects the fields of one catalogue item and saves them through LoadDataFromXML. Without
 * USER_DataToEdit, Save adds a new item under the category picked in the first combo box. Once
 * that setter runs, the fields are filled from the tag string and the category is locked. Save
 * then rewrites that item in its own file and builds the new tag string that USER_newTag returns.
 * Save stays disabled until both name and URL have text, and it closes the dialog with OK after
 * its handler runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OnLineLive.XML;

namespace OnLineLive
{
	/// <summary>
	/// Adds a new item to its category's catalogue file or, once USER_DataToEdit is set, edits
	/// the item of that tag string in its own file.
	/// </summary>
	public class FormItem : Form
	{
		private Panel panelBack;
		private Panel panelBox;
		private ComboBox comboBoxCategory;
		private TextBox textBoxName;
		private TextBox textBoxUrl;
		private TextBox textBoxAddress;
		private TextBox textBoxResume;
		private ComboBox comboBoxCountry;
		private ComboBox comboBoxGenre;
		private TextBox textBoxSchedule;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Button buttonSave;
		private Button button1;
		private Container components = null;
		/// <summary>
		/// Stays null until USER_DataToEdit is set, and buttonSave_Click uses it to choose between
		/// adding and editing.
		/// </summary>
		private string dataToEdit = null;
		private string newTag = null;
		/// <summary>
		/// Filled by USER_DataToEdit: the item's file, its URL as read before the edit, and its
		/// version, which Save passes on unchanged.
		/// </summary>
		private string itemFile = "";
		private string itemUrl = "";
		private string itemVer = "";
		public FormItem()
		{
			InitializeComponent();

			this.panelBack.BackColor = RadiosStructure.APP_BACKCOLOR_FRAME;
			this.panelBox.BackColor = RadiosStructure.APP_BACKCOLOR_BODY;
			comboBoxCategory.Items.AddRange(new object[] { RadiosStructure.TABLE_TV_NAME, RadiosStructure.TABLE_RADIO_NAME,
				RadiosStructure.TABLE_ONDEMAND_NAME, RadiosStructure.TABLE_ONDEMAND_GAMES, RadiosStructure.TABLE_ONDEMAND_WEBS });
			// Index 0 selects the first entry, the TV name, so a new item always has a category.
			comboBoxCategory.SelectedIndex = 0;
			comboBoxCountry.Items.AddRange(CountriesClass.loadArray().ToArray());
			comboBoxGenre.Items.AddRange(CountriesClass.loadArrayGenre().ToArray());
			// All three genre lists share one combo box, and its style is left at DropDown, so a
			// genre can also be typed.
			comboBoxGenre.Items.AddRange(CountriesClass.loadArrayOnDemandGenre().ToArray());
			comboBoxGenre.Items.AddRange(CountriesClass.loadArrayMusicGenre().ToArray());
		}

		/// <summary>
		/// The tag string of the item to edit: its fields are shown, and its file keeps it.
		/// </summary>
		public string USER_DataToEdit
		{
			set
			{
				string name, country, address, genre, resume, sch;
				dataToEdit = value;
				LoadDataFromXML.Admin_getAllItemData(value, out itemFile, out itemUrl, out name, out country
					, out address, out genre, out itemVer, out resume, out sch);
				// Setting the name and URL fires textBox_TextChanged, so Save is enabled here when
				// both values read are non-empty.
				textBoxName.Text = name;
				textBoxUrl.Text = itemUrl;
				textBoxAddress.Text = address;
				textBoxResume.Text = resume;
				comboBoxCountry.Text = country;
				comboBoxGenre.Text = genre;
				textBoxSchedule.Text = sch;
				// The box still shows its default category, and the edit path of Save never reads
				// it, writing to itemFile instead.
				comboBoxCategory.Enabled = false;
				this.Text = "Properties";
			}
		}

		/// <summary>
		/// After an edit, the edited item's tag string; null for a new item.
		/// </summary>
		public string USER_newTag
		{
			get
			{
				return newTag;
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
			panelBack = new Panel();
			buttonSave = new Button();
			button1 = new Button();
			panelBox = new Panel();
			comboBoxCategory = new ComboBox();
			textBoxName = new TextBox();
			textBoxUrl = new TextBox();
			textBoxAddress = new TextBox();
			textBoxResume = new TextBox();
			comboBoxCountry = new ComboBox();
			comboBoxGenre = new ComboBox();
			textBoxSchedule = new TextBox();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			label5 = new Label();
			label6 = new Label();
			label7 = new Label();
			label8 = new Label();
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
			panelBack.Size = new Size (378, 288);
			// 
			// buttonSave
			// 
			buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSave.DialogResult = DialogResult.OK;
			buttonSave.Enabled = false;
			buttonSave.Location = new Point (288, 256);
			buttonSave.Name = "buttonSave";
			buttonSave.TabIndex = 9;
			buttonSave.Text = "Save";
			buttonSave.Click += new EventHandler(buttonSave_Click);
			// 
			// button1
			// 
			button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			button1.DialogResult = DialogResult.Cancel;
			button1.Location = new Point (200, 256);
			button1.Name = "button1";
			button1.TabIndex = 10;
			button1.Text = "Cancel";
			// 
			// panelBox
			// 
			panelBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelBox.Controls.Add(comboBoxCategory);
			panelBox.Controls.Add(textBoxName);
			panelBox.Controls.Add(textBoxUrl);
			panelBox.Controls.Add(textBoxAddress);
			panelBox.Controls.Add(textBoxResume);
			panelBox.Controls.Add(comboBoxCountry);
			panelBox.Controls.Add(comboBoxGenre);
			panelBox.Controls.Add(textBoxSchedule);
			panelBox.Controls.Add(label1);
			panelBox.Controls.Add(label2);
			panelBox.Controls.Add(label3);
			panelBox.Controls.Add(label4);
			panelBox.Controls.Add(label5);
			panelBox.Controls.Add(label6);
			panelBox.Controls.Add(label7);
			panelBox.Controls.Add(label8);
			panelBox.Location = new Point (8, 8);
			panelBox.Name = "panelBox";
			panelBox.Size = new Size (360, 240);
			// 
			// label1
			// 
			label1.BackColor = Color.Transparent;
			label1.ForeColor = Color.White;
			label1.Location = new Point (16, 14);
			label1.Name = "label1";
			label1.Size = new Size (88, 16);
			label1.Text = "Category:";
			// 
			// comboBoxCategory
			// 
			comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxCategory.Location = new Point (112, 12);
			comboBoxCategory.Name = "comboBoxCategory";
			comboBoxCategory.Size = new Size (232, 20);
			comboBoxCategory.TabIndex = 1;
			// 
			// label2
			// 
			label2.BackColor = Color.Transparent;
			label2.ForeColor = Color.White;
			label2.Location = new Point (16, 42);
			label2.Name = "label2";
			label2.Size = new Size (88, 16);
			label2.Text = "Name:";
			// 
			// textBoxName
			// 
			textBoxName.Location = new Point (112, 40);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new Size (232, 20);
			textBoxName.TabIndex = 2;
			textBoxName.TextChanged += new EventHandler(textBox_TextChanged);
			// 
			// label3
			// 
			label3.BackColor = Color.Transparent;
			label3.ForeColor = Color.White;
			label3.Location = new Point (16, 70);
			label3.Name = "label3";
			label3.Size = new Size (88, 16);
			label3.Text = "URL:";
			// 
			// textBoxUrl
			// 
			textBoxUrl.Location = new Point (112, 68);
			textBoxUrl.Name = "textBoxUrl";
			textBoxUrl.Size = new Size (232, 20);
			textBoxUrl.TabIndex = 3;
			textBoxUrl.TextChanged += new EventHandler(textBox_TextChanged);
			// 
			// label4
			// 
			label4.BackColor = Color.Transparent;
			label4.ForeColor = Color.White;
			label4.Location = new Point (16, 98);
			label4.Name = "label4";
			label4.Size = new Size (88, 16);
			label4.Text = "Web:";
			// 
			// textBoxAddress
			// 
			textBoxAddress.Location = new Point (112, 96);
			textBoxAddress.Name = "textBoxAddress";
			textBoxAddress.Size = new Size (232, 20);
			textBoxAddress.TabIndex = 4;
			// 
			// label5
			// 
			label5.BackColor = Color.Transparent;
			label5.ForeColor = Color.White;
			label5.Location = new Point (16, 126);
			label5.Name = "label5";
			label5.Size = new Size (88, 16);
			label5.Text = "Description:";
			// 
			// textBoxResume
			// 
			textBoxResume.Location = new Point (112, 124);
			textBoxResume.Name = "textBoxResume";
			textBoxResume.Size = new Size (232, 20);
			textBoxResume.TabIndex = 5;
			// 
			// label6
			// 
			label6.BackColor = Color.Transparent;
			label6.ForeColor = Color.White;
			label6.Location = new Point (16, 154);
			label6.Name = "label6";
			label6.Size = new Size (88, 16);
			label6.Text = "Country:";
			// 
			// comboBoxCountry
			// 
			comboBoxCountry.Location = new Point (112, 152);
			comboBoxCountry.Name = "comboBoxCountry";
			comboBoxCountry.Size = new Size (232, 20);
			comboBoxCountry.TabIndex = 6;
			// 
			// label7
			// 
			label7.BackColor = Color.Transparent;
			label7.ForeColor = Color.White;
			label7.Location = new Point (16, 182);
			label7.Name = "label7";
			label7.Size = new Size (88, 16);
			label7.Text = "Genre:";
			// 
			// comboBoxGenre
			// 
			comboBoxGenre.Location = new Point (112, 180);
			comboBoxGenre.Name = "comboBoxGenre";
			comboBoxGenre.Size = new Size (232, 20);
			comboBoxGenre.TabIndex = 7;
			// 
			// label8
			// 
			label8.BackColor = Color.Transparent;
			label8.ForeColor = Color.White;
			label8.Location = new Point (16, 210);
			label8.Name = "label8";
			label8.Size = new Size (88, 16);
			label8.Text = "Schedule:";
			// 
			// textBoxSchedule
			// 
			textBoxSchedule.Location = new Point (112, 208);
			textBoxSchedule.Name = "textBoxSchedule";
			textBoxSchedule.Size = new Size (232, 20);
			textBoxSchedule.TabIndex = 8;
			// 
			// FormItem
			// 
			CancelButton = button1;
			AutoScaleBaseSize = new Size (5, 13);
			ClientSize = new Size (378, 288);
			Controls.Add(panelBack);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormItem";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "New Item";
			panelBack.ResumeLayout(false);
			panelBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// DialogResult is OK, so the dialog closes after the item is saved.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Add path: the category text is handed to SaveToXML, and newTag stays null.
			if (dataToEdit == null)
			{
				LoadDataFromXML.SaveToXML(comboBoxCategory.Text, textBoxName.Text, textBoxUrl.Text, comboBoxCountry.Text
					, textBoxAddress.Text, textBoxResume.Text, comboBoxGenre.Text, textBoxSchedule.Text);
				return;
			}
			// Edit path: this call gets both the URL as read and the one typed now, together with
			// itemFile.
			LoadDataFromXML.Admin_saveAllItemData(itemUrl, textBoxUrl.Text, itemFile, textBoxName.Text, textBoxAddress.Text
				, comboBoxGenre.Text, textBoxResume.Text, comboBoxCountry.Text, textBoxSchedule.Text);
			// generateXMLString takes the url as the files keep it, encrypted.
			newTag = LoadDataFromXML.generateXMLString(textBoxName.Text, Cryption.Encrypt(textBoxUrl.Text), textBoxAddress.Text
				, textBoxResume.Text, comboBoxCountry.Text, comboBoxGenre.Text, itemVer, itemFile, textBoxSchedule.Text);
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// Name and URL are both needed to save.
			buttonSave.Enabled = (textBoxName.Text.Length > 0 && textBoxUrl.Text.Length > 0);
		}
	}
}
