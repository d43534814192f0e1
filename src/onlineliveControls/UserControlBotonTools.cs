namespace onlineliveControls
{
    using System.Drawing;

    /// <summary>
    /// A tool button of the bottom strip: user_MakeType gives it the caption of its tool, and a
    /// click while it is not disabled raises ClickBoton_Event with the tool's name.
    /// </summary>
    public class UserControlBotonTools : UserControlBoton
    {
        public enum toolType
        {
            Play,
            Stop,
            Full,
            Favorite,
            Tools,
            Mute,
        }

        //textos cortos, en el orden de toolType, que caben en un boton de 32 pixeles
        private static readonly string[] captions = { "Play", "Stop", "Full", "Fav", "Tool", "Mute" };

        #region declarations
        //propiedad delegado para usar el evento click
        private ClickBotonEventHandler m_ClickBoton_Event;
        #endregion

        public UserControlBotonTools()
        {
            this.ForeColor = Color.Black;
            this.ClickLabel_Event += new ClickLabelEventHandler(this.user_ClickLabel_Event);
        }

        #region events
        public event ClickBotonEventHandler ClickBoton_Event
        {
            add
            {
                m_ClickBoton_Event += value;
            }
            remove
            {
                m_ClickBoton_Event -= value;
            }
        }
        #endregion

        #region user metodos
        public void user_MakeType(toolType type)
        {
            this.Tag = type.ToString();
            this.Text = captions[(int)type];
        }

        private void user_ClickLabel_Event(string buttonTag)
        {
            if (m_ClickBoton_Event != null)
                m_ClickBoton_Event(buttonTag);
        }
        #endregion
    }
}
