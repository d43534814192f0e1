/*
 * Declares a handler signature that receives only a button's tag string.
 */
namespace OnLineLive
{
    using System.Windows.Forms;


    public delegate void ClickButtonEventHandler(string buttonTag);


}
