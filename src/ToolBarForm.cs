/*
 * Declares a handler taking sender, event args, plus a button tag string.
 */
namespace OnLineLive
{
    using System;
    using System.Windows.Forms;


    public delegate void ClickToolsBarEventHandler(object sender, EventArgs e, string buttonTag);


}
