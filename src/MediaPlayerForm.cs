/*
 * Declares a handler signature that passes a single integer volume value.
 */
namespace OnLineLive
{
    using AxSHDocVw;
    using AxWMPLib;
    using System.Windows.Forms;


    public delegate void ClickVolumeEventHandler(int vol);


}
