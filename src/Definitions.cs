namespace OnLineLive
{
    /// <summary>
    /// PlayList Table
    /// </summary>
    public enum tablePlayList
    {
        /// <summary>
        /// The first member names the table and the rest its columns. All are used by name, so
        /// renaming one breaks lookups.
        /// </summary>
        PLAYLISTs,
        id,
        name,
    }
    /// <summary>
    /// Table that contains all file locations
    /// </summary>
    public enum tablePlayListItem
    {
        PLAYLIST_ITEMS ,
        id,
        playListID,
        path,
        order ,  
    }
    /// <summary>
    /// Used to Table Channels
    /// </summary>
    public enum DBF_Channel
    {
        /// <summary>
        /// G_CHANNEL is the table name used in the delete query when channels are refreshed with
        /// force.
        /// </summary>
        G_CHANNEL,
        G_FAVORITES,
        ID,
        FK_Country,
        FK_Genre ,
        FK_State,
        FK_Type,
        Ver ,
        Name,
        urlPlay,
        UrlWeb,
        UrlSchedule,
        resume,
    }
    /// <summary>
    /// Used to Table Genres
    /// </summary>
    public enum DBF_Genre
    {
        F_Genre,
        ID,
        FK_Type,
        Name,
    }
    /// <summary>
    /// Used to Table Countries
    /// </summary>
    public enum DBF_Countries
    {
        F_Countries,
        ID,
        Name,
    }
    /// <summary>
    /// Channel types
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// The int values are stored as FK_Type and select the download file: tv 0, radio 1,
        /// onDeman 2, Web 3, Game 4. Reordering changes the meaning of stored rows.
        /// </summary>
        tv,
        radio,
        onDeman,
        Web,
        Game,
    }
    /// <summary>
    /// Channel states
    /// </summary>
    public enum ChannelState
    {
        ok,
        revied,
        error,
        delete,
    }
    /// <summary>
    /// Genre type is used to acced to Tv/Radio Genres or Audio Genres
    /// </summary>
    public enum GenreType
    {
        OnDemand,
        MusicSubgenre,
        TvAndRadio,
    }
    /// <summary>
    /// Screen shown in the main window
    /// </summary>
    public enum ScreenSelected
    {
        Player,
        MediaGuide,
        LocalMedia,
    }

}
