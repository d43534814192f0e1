/*
 * Application-wide settings kept as public static fields: licensing flags and messages, the theme
 * colors read by User_repaint, local and online XML file names, guide page addresses, and table
 * and column names for the XML data. They are fields rather than constants, so any code can
 * reassign them at runtime, and readers see the current value.
 */
namespace OnLineLive.XML
{
    using System;
    using System.Drawing;
    
    public class RadiosStructure
    {
        #region CONFIGURATIONS
        public static string APP_USER_NAME = "FREE EDITION";
        public static string APP_USER_REGISTRE = "LICENSED EDITION";
        public static string APP_USER_KEY = "0000-0000-0000-0000";
        /// <summary>
        /// UserControlBottom checks this flag before opening a schedule and shows APP_BUY when it
        /// is false.
        /// </summary>
        public static Boolean APP_USER_REGISTRED = false;
        public static Boolean APP_USER_EXPIRED = false;
        public static string APP_EXPIRED = "FREE EDITION EXPIRED, to buy the full version: http://www.media-vendor.example";
        public static string APP_BUY = "Not Avaliable in FREE EDITION, to buy the full version: http://www.media-vendor.example";
        public static string APP_TOBUY = "Please Buy OnLineLive to get the full version: http://www.media-vendor.example";
        public static Boolean APP_USER_SHOWMESSAGE = true;
        public static Boolean APP_USER_BLOCK = false;
        /// <summary>
        /// User_repaint paints panelFill with the body color and panelBox with the frame color.
        /// </summary>
        public static Color APP_BACKCOLOR_BODY = Color.Olive;
        public static Color APP_BACKCOLOR_FRAME = Color.FromArgb(255, 255, 192);
        public static Boolean APP_ADMIN_MODE = false;

        /// <summary>
        /// Local data file names. Radio, TV, ondemand, games and webs have online counterparts
        /// below; local, favorites and setup do not.
        /// </summary>
        public static string APP_FILE_NAME_RADIO = "OnLineLiveRadio3.xml";
        public static string APP_FILE_NAME_TV = "OnLineLiveTV3.xml";
        public static string APP_FILE_NAME_ONDEMAND = "OnLineLiveOndemand3.xml";
        public static string APP_FILE_NAME_LOCAL = "OnLineLiveLocal3.xml";
        public static string APP_FILE_NAME_GAMES = "OnLineLiveGames3.xml";
        public static string APP_FILE_NAME_WEBS = "OnLineLiveWebs3.xml";
        public static string APP_FILE_NAME_FAVORITES = "OnLineLiveFavorites3.xml";
        public static string APP_FILE_NAME_SETUP = "OnLineLiveSetup.xml";

        public static string APP_ONLINE_FILE_NAME_RADIO = "http://www.media-vendor.example/OnLineLiveRadio3.xml";
        public static string APP_ONLINE_FILE_NAME_TV = "http://www.media-vendor.example/OnLineLiveTV3.xml";
        public static string APP_ONLINE_FILE_NAME_ONDEMAND = "http://www.media-vendor.example/OnLineLiveOndemand3.xml";
        public static string APP_ONLINE_FILE_NAME_GAMES = "http://www.media-vendor.example/OnLineLiveGames3.xml";
        public static string APP_ONLINE_FILE_NAME_WEBS = "http://www.media-vendor.example/OnLineLiveWebs3.xml";

        /// <summary>
        /// Guide page addresses.
        /// </summary>
        public static string APP_ONLINE_MEDIAGUIDE_ADULTFULL = "http://www.media-vendor.example/videos/Fullvideosxxx.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FREE = "http://www.media-vendor.example/videos/videos.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FREE_ABOUT = "http://www.media-vendor.example/videos/videosAbout.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FULL = "http://www.media-vendor.example/videos/videosFull.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FULL_ABOUT = "http://www.media-vendor.example/videos/FullvideosAbout.htm";

        #endregion

        #region TableNames
        //Xml names constants
        public static string TABLE_FAVORITES_NAME = "FAVORITES";
        /// <summary>
        /// XML table names. XML names are case-sensitive, so these must match the element names in
        /// the data files exactly.
        /// </summary>
        public static string TABLE_TV_NAME = "TV";
        public static string TABLE_RADIO_NAME = "RADIO";
        public static string TABLE_ONDEMAND_NAME = "ONDEMAND";
        public static string TABLE_ONDEMAND_GAMES = "GAMES";
        public static string TABLE_ONDEMAND_WEBS = "WEBS";

        
        /// <summary>
        /// Column names use mixed case: the first three are lowercase and the rest are capitalized.
        /// They must be matched exactly as written.
        /// </summary>
        public static string TABLE_COLUMNS_NAME = "name";
        public static string TABLE_COLUMNS_URL = "url";
        public static string TABLE_COLUMNS_COUNTRY = "country";
        public static string TABLE_COLUMNS_RESUME = "Resume";
        public static string TABLE_COLUMNS_ADDRESS = "Address";
        public static string TABLE_COLUMNS_GENRE = "Genre";
        public static string TABLE_COLUMNS_VER = "Ver";
        public static string TABLE_COLUMNS_SCHEDULE = "Schedule";
        public static string TABLE_COLUMNS_FILE = "File";
        public static string TABLE_COLUMNS_STATE = "State";
        #endregion
    }
}
