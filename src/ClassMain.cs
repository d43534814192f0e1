/*
 * Starts the program. Main fills the static values in XML.Contants that describe the version and
 * user, and builds the media guide addresses by adding the user key as a query string. It then
 * calls loadAllSetting to copy stored settings into further Contants and RadiosStructure fields
 * before any form opens. After that it may show the agreement dialog, and only then runs FormMain
 * as the main window. openWebPage is a helper for opening an address in the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OnLineLive.XML;
using OnLineLive.DBF;

namespace OnLineLive
{
    public class ClassMain
    {
        /// <summary>
        /// Load All Settings in Contanst Objects from BASE!
        /// </summary>
        public static void loadAllSetting()
        {
            int dt;
            // Each flag is stored as a number. Only 1 sets the field, while 0, 2 or any other
            // number clears it. Text that is not a whole number makes int.Parse throw, which stops
            // the whole load.
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.OnStartGoMedia.ToString(), "0"));
            if (dt == 1)
                XML.Contants.APP_SETTING_ONSTARTGOMEDIA = true;
            else
                XML.Contants.APP_SETTING_ONSTARTGOMEDIA = false;
            //=============
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.OpenWebInNewWindows.ToString(), "0"));
            if (dt == 1)
                XML.Contants.APP_SETTING_ONCLICKINWEBNEWWINDOWS = true;
            else
                XML.Contants.APP_SETTING_ONCLICKINWEBNEWWINDOWS = false;
            //=============
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.BlokledkAdult.ToString(), "0"));
            if (dt == 1)
                XML.Contants.APP_USER_BLOCK_ADULT = true;
            else
                XML.Contants.APP_USER_BLOCK_ADULT = false;
            //=============
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.DontShowIntro.ToString(), "1"));
            // A stored 1 maps to APP_USER_SHOWINTRO = true, and the fallback here is 1, unlike the
            // other flags, whose fallback is 0.
            if (dt == 1)
                XML.Contants.APP_USER_SHOWINTRO = true;
            else
                XML.Contants.APP_USER_SHOWINTRO = false;
            //=============
            //MEDIA PLAYER PROPERTIES
            //=============
            XML.Contants.APP_CONFY_FILTRES = ClassWORKSetting.getSetting(setting_keys.Filtres.ToString(), "*.asf;*.wma;*.wmv;*.avi;*.wav;*.mpeg;*.mp3;*.wax;*.wvx;*.mpg;*.jpg");
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.repeat.ToString(), "0"));
            if (dt == 1)
                XML.Contants.APP_CONFY_REPEAT = true;
            else
                XML.Contants.APP_CONFY_REPEAT = false;
            //=============
            dt = int.Parse(ClassWORKSetting.getSetting(setting_keys.mute.ToString(), "0"));
            if (dt == 1)
                XML.Contants.APP_CONFY_MUTE = true;
            else
                XML.Contants.APP_CONFY_MUTE = false;
            //=============
            //COLORS (FormOptions), a missing value keeps the default
            string color = LoadDataFromSetup.getSetupData(setupColor.frameBackColor.ToString());
            // Colors are stored as the integer from an ARGB value. For example, -16777216 is
            // 0xFF000000 and gives opaque black. A non-numeric value makes int.Parse throw.
            if (color != null)
                RadiosStructure.APP_BACKCOLOR_FRAME = Color.FromArgb(int.Parse(color));
            color = LoadDataFromSetup.getSetupData(setupColor.bodyBackColor.ToString());
            if (color != null)
                RadiosStructure.APP_BACKCOLOR_BODY = Color.FromArgb(int.Parse(color));
        }
        /// <summary>
        /// Opens a web address in the desktop's default browser. Mono's shell execute of a URL
        /// finds xdg-open but never starts it, so under Mono xdg-open is started by name.
        /// </summary>
        public static void openWebPage(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + url + "\"");
            else
                System.Diagnostics.Process.Start(url);
        }
        /// <summary>
        /// El punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //==================
            XML.Contants.APP_VERSION = "6.3.16";
            XML.Contants.APP_USER_NAME = "FREE EDITION";
            XML.Contants.APP_USER_KEY = "0000-0000-0000-0000";
            XML.Contants.APP_USER_REGISTRED = false;
            //================
            //Adult has a PIN In the URL
            XML.Contants.APP_ONLINE_MEDIAGUIDE_ADULTFULL += "?key=" + XML.Contants.APP_USER_KEY;
            //Has the Full/Free part a PIN only Add..
            if (!XML.Contants.APP_USER_REGISTRED)
            {
                // Because APP_USER_REGISTRED is set to false just above, this free branch is the
                // one taken.
                XML.Contants.APP_ONLINE_MEDIAGUIDE = XML.Contants.APP_ONLINE_MEDIAGUIDE_FREE + "?key=" + XML.Contants.APP_USER_KEY;
            }
            else
            {
                XML.Contants.APP_ONLINE_MEDIAGUIDE = XML.Contants.APP_ONLINE_MEDIAGUIDE_FULL + "?key=" + XML.Contants.APP_USER_KEY;
            }
            //================
            loadAllSetting();
            XML.Contants.APP_USER_SHOWINTRO  =true;
            //Confirm Agree
            bool Agreed = true;
            if (XML.Contants.APP_USER_SHOWINTRO )
            {
                FormAgree formAgree = new FormAgree();
                // Closing the dialog with any result other than OK leaves Agreed false, so Main
                // returns without opening FormMain and the program ends.
                if (formAgree.ShowDialog() != DialogResult.OK)
                {
                    Agreed = false;
                }
            }
            //Go!!
            if (Agreed)
            {
                // Application.Run starts the message loop on this STA thread and blocks until
                // FormMain closes.
                Application.Run(new FormMain());
            }
        }
    }
}
