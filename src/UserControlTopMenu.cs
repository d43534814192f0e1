/*
 * Builds the main window's top toolbar at run time from the buttons table: the constructor adds
 * one UserControlBoton per row to a FlowLayoutPanel, in row order. A click on an enabled button
 * reaches the host through User_Event_ToolClickButtom, carrying that row's tag. The Remove and
 * AddFavorites buttons are then looked up by name, so the two write-only properties can grey them
 * out later. Colours are applied separately by User_repaint.
 */
namespace OnLineLive
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using onlineliveControls;

    /// <summary>
    /// The main window's top menu: a label-button for each tag that FormMain handles.
    /// </summary>
    public class UserControlTopMenu : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelBox;
        private System.Windows.Forms.FlowLayoutPanel panelFill;
        private onlineliveControls.UserControlBoton userControlBotonFavorites;
        private onlineliveControls.UserControlBoton userControlBotonRemove;
        #region declarations
        //propiedad delegado para usar el evento click
        private ClickToolsBarEventHandler m_User_Event_ToolClickButtom;
        #endregion
        //tag, texto y ancho de cada boton, en el orden en que se muestran
        private static readonly string[,] buttons = {
            { "OLL", "OnLineLive", "72" }, { "Home", "Home", "48" }, { "Real", "Guide", "48" }, { "New", "New", "40" },
            { "Properties", "Properties", "64" }, { "Remove", "Remove", "56" }, { "AddFavorites", "Favorites", "64" },
            { "Web", "Update", "56" }, { "Options", "Options", "56" }, { "About", "About", "48" },
            { "Min", "_", "24" }, { "Max", "[ ]", "24" }, { "Exit", "X", "24" } };

        /// <summary>
        /// Remove and AddFavorites start disabled, until the tree selects an item.
        /// </summary>
        public UserControlTopMenu()
        {
            InitializeComponent();

            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                UserControlBoton boton = new UserControlBoton();
                boton.BackColor = System.Drawing.Color.CadetBlue;
                // The name is "userControlBotonMenu" plus the tag, e.g.
                // "userControlBotonMenuRemove". The two lookups below depend on this pattern and
                // on the tags staying unique.
                boton.Name = "userControlBotonMenu" + buttons[i, 0];
                // The width is parsed from the third column and the height is fixed at 24, so the
                // "Home" row gives a 48 by 24 button. A non-numeric width would throw
                // FormatException here.
                boton.Size = new System.Drawing.Size(int.Parse(buttons[i, 2]), 24);
                boton.Tag = buttons[i, 0];
                boton.Text = buttons[i, 1];
                boton.ClickLabel_Event += new ClickLabelEventHandler(this.userControlBoton_ClickLabel_Event);
                this.panelFill.Controls.Add(boton);
            }
            // Controls[string] finds the child by its Name. If either tag were renamed, this gives
            // null and the state setters just below would throw NullReferenceException.
            userControlBotonFavorites = (UserControlBoton)this.panelFill.Controls["userControlBotonMenuAddFavorites"];
            userControlBotonRemove = (UserControlBoton)this.panelFill.Controls["userControlBotonMenuRemove"];
            User_Tool_Favorites_State = false;
            User_Tool_Remove_State = false;
        }

        #region events
        public event ClickToolsBarEventHandler User_Event_ToolClickButtom
        {
            add
            {
                m_User_Event_ToolClickButtom += value;
            }
            remove
            {
                m_User_Event_ToolClickButtom -= value;
            }
        }
        #endregion

        #region user properties
        public bool User_Tool_Favorites_State
        {
            set
            {
                // The value is inverted: false greys the button and makes its clicks do nothing.
                userControlBotonFavorites.user_DisableControl = !value;
            }
        }

        public bool User_Tool_Remove_State
        {
            set
            {
                userControlBotonRemove.user_DisableControl = !value;
            }
        }
        #endregion

        #region user repaint
        public void User_repaint()
        {
            this.panelBox.BackColor = XML.RadiosStructure.APP_BACKCOLOR_FRAME;
            this.panelFill.BackColor = XML.RadiosStructure.APP_BACKCOLOR_BODY;
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.panelBox = new System.Windows.Forms.Panel();
            this.panelFill = new System.Windows.Forms.FlowLayoutPanel();
            this.panelBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBox
            // 
            this.panelBox.BackColor = System.Drawing.Color.White;
            this.panelBox.Controls.Add(this.panelFill);
            this.panelBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBox.Name = "panelBox";
            this.panelBox.Padding = new System.Windows.Forms.Padding(3);
            this.panelBox.Size = new System.Drawing.Size(805, 56);
            this.panelBox.TabIndex = 0;
            // 
            // panelFill
            // 
            this.panelFill.BackColor = System.Drawing.Color.LightGray;
            this.panelFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFill.Name = "panelFill";
            this.panelFill.Padding = new System.Windows.Forms.Padding(4, 12, 4, 0);
            this.panelFill.TabIndex = 0;
            // 
            // UserControlTopMenu
            // 
            this.Controls.Add(this.panelBox);
            this.Name = "UserControlTopMenu";
            this.Size = new System.Drawing.Size(805, 56);
            this.panelBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void userControlBoton_ClickLabel_Event(string buttonTag)
        {
            // Nothing is raised when no handler is attached. Otherwise the host gets this control
            // as sender, empty args and the clicked button's tag, e.g. "Exit".
            if (m_User_Event_ToolClickButtom != null)
                m_User_Event_ToolClickButtom(this, EventArgs.Empty, buttonTag);
        }
    }
}
