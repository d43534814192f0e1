/*
 * Declares three handler signatures for tree view events.
 */
namespace OnLineLive
{
    using onlineliveControls;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;


    /// <summary>
    /// TreeViewCancelEventArgs exposes Cancel, letting handlers stop the pending action.
    /// </summary>
    public delegate void ClickTreeBeforeEventHandler(object sender, TreeViewCancelEventArgs e);

    /// <summary>
    /// Passes two flags rather than sender and event args.
    /// </summary>
    public delegate void ClickTreeEnableMenuEventHandler(bool isUrl, bool isFavorite);

    public delegate void ClickTreeEventHandler(object sender, TreeViewEventArgs e);


}
