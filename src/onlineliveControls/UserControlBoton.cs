namespace onlineliveControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #region handles
    //delegado para usar el evento del clik de la etiqueta, con su Tag como texto
    public delegate void ClickLabelEventHandler(string buttonTag);

    //delegado para usar el evento del clik de los botones de herramientas
    public delegate void ClickBotonEventHandler(string buttonTag);
    #endregion

    /// <summary>
    /// A label that acts as a button: it paints its Text over its BackgroundImage and, while it is
    /// not disabled, raises ClickLabel_Event with its Tag as text.
    /// </summary>
    public class UserControlBoton : System.Windows.Forms.UserControl
    {
        #region declarations
        //propiedad delegado para usar el evento click
        private ClickLabelEventHandler m_ClickLabel_Event;

        private bool m_DisableControl = false;
        #endregion

        public UserControlBoton()
        {
            this.ForeColor = Color.White;
            this.Cursor = Cursors.Hand;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #region events
        public event ClickLabelEventHandler ClickLabel_Event
        {
            add
            {
                m_ClickLabel_Event += value;
            }
            remove
            {
                m_ClickLabel_Event -= value;
            }
        }
        #endregion

        #region user properties
        /// <summary>
        /// While true the text is grey and a click does nothing.
        /// </summary>
        public bool user_DisableControl
        {
            get
            {
                return m_DisableControl;
            }
            set
            {
                m_DisableControl = value;
                this.Cursor = value ? Cursors.Default : Cursors.Hand;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }
        #endregion

        #region paint and click
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color color = m_DisableControl ? Color.Gainsboro : this.ForeColor;
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, color,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_DisableControl || m_ClickLabel_Event == null)
                return;
            m_ClickLabel_Event(this.Tag == null ? null : this.Tag.ToString());
        }
        #endregion
    }
}
