/*
 * Holds application-wide settings as public static fields: file paths beside the executable, table
 * names, edition flags, online guide addresses, messages and user options. None of the fields is
 * read-only, so any code can change them at run time. setMasterQuery reads APP_APP_MASTER fresh on
 * each call.
 */
namespace OnLineLive.XML
{
    public class Contants
    {
        public Contants()
        {}

        /// <summary>
        /// Este metodo solo se usa cuando la version es FREE y hacemos
        /// una consulta a un tipo database, de tal modo que la respuesta
        /// nos filtraria solo los canales de tipo FREE
        /// </summary>
        /// <returns>retorna el string de inicio de filtro para la sentencia SQL
        /// validada por el usuario</returns>
        public static string setMasterQuery()
        {
            //si no es la master inicia el filtro
            string str = "";
            // While APP_APP_MASTER is false, this returns " AND " plus the text of
            // DBF_Channel.FK_State and "= 0". The leading AND means the result can only be
            // appended after an existing WHERE condition. When APP_APP_MASTER is true, it returns
            // an empty string and adds no filter.
            if (!APP_APP_MASTER)
            {
                str = " AND " + DBF_Channel.FK_State.ToString() + "= 0" ;

            }
            return str;
        }
        /// <summary>
        /// StartupPath is read once, when the class is first used, so these paths stay fixed for
        /// the rest of the run.
        /// </summary>
        public static string APP_FILE_NAME_CATALOGLIST = System.Windows.Forms.Application.StartupPath + "\\CatalogList.xml";
    	public static string APP_FILE_DBF = System.Windows.Forms.Application.StartupPath + "\\System.devp.dllsys";
        public static string APP_FILE_ASX = System.Windows.Forms.Application.StartupPath + "\\play.asx";
        public static string APP_FILE_PLAYLISTASX = System.Windows.Forms.Application.StartupPath + "\\playList.asx";
        public static string APP_FILE_SAVE_PLAYLIST = System.Windows.Forms.Application.StartupPath + "\\save_playList.asx";


        /// <summary>
        /// These names appear in tree tags after LOAD:, for example LOAD:FAVORITES.
        /// </summary>
        public static string TABLE_FAVORITES_NAME = "FAVORITES";

        public static string TABLE_TV_NAME = "TV";
        public static string TABLE_RADIO_NAME = "RADIO";
        public static string TABLE_ONDEMAND_NAME = "ONDEMAND";
        public static string TABLE_ONDEMAND_GAMES = "GAMES";
        public static string TABLE_ONDEMAND_WEBS = "WEBS";

        
        //CONFIGURACIONES DE OnlineLive
        public static string APP_VERSION = "6.3.15";

        public static string APP_USER_NAME = "FREE EDITION";
        public static string APP_USER_KEY = "0000-0000-0000-0000";
        public static bool APP_USER_REGISTRED = false;

        /// <summary>
        /// These flags start as not expired and not master, so setMasterQuery adds its filter until
        /// APP_APP_MASTER is set to true.
        /// </summary>
        public static bool APP_APP_EXPIRED = false;
        public static bool APP_APP_MASTER = false;
        public static bool APP_USER_BLOCK_ADULT = false;
        public static bool APP_USER_SHOWINTRO = true;


        public static string APP_CONFY_FILTRES = "";
        public static bool APP_CONFY_REPEAT = false;
        public static bool APP_CONFY_MUTE = false;
        
        
        /// <summary>
        /// Starts empty, so no guide address is chosen until code assigns one.
        /// </summary>
        public static string APP_ONLINE_MEDIAGUIDE = "";
        public static string APP_ONLINE_MEDIAGUIDE_FREE ="http://www.mediaguide.example/videos/videos.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FREE_MYONLINETV = "http://www.mediaguide.example/videos/videosMyOnlineTV.htm";
        public static string APP_ONLINE_MEDIAGUIDE_FULL = "http://www.mediaguide.example/videos/videosFull.htm";
        public static string APP_ONLINE_MEDIAGUIDE_ADULTFULL = "http://www.mediaguide.example/videos/Fullvideosxxx.htm";

        public static string APP_MESSAGE_NOTAVALIABLE = "Not Avaliable in FREE EDITION, to buy the full version: http://www.mediaguide.example";
        public static string APP_MESSAGE_ADULTBLOCK = "Adult section Disable";
        public static string APP_MESSAGE_EXPIRED = "ONLINELIVE EXPIRED, Please buy the FULL-VERSION";


        public static bool APP_SETTING_ONSTARTGOMEDIA = false;
        public static bool APP_SETTING_ONCLICKINWEBNEWWINDOWS = false;
    }
}
