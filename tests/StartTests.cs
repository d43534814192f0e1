/*
 * Runs the program's non-public static Main through reflection after queuing Answer timers that
 * respond to each form as it appears. The tests then check the settings and files that start-up
 * left behind. Answers are queued before RunMain because their timers fire inside the message
 * loops that Main runs.
 */
using System.Reflection;
using System.Windows.Forms;
using OnLineLive.DBF;
using OnLineLive.XML;
using Xunit;

namespace OnLineLive.Tests
{
    public class StartTests : Workspace
    {
        private static void RunMain()
        {
            typeof(ClassMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void AgreeOpensTheMainWindowWithTheStoredSettingsAndAboutShowsTheEdition()
        {
            // The stored "1" is what the test expects to turn APP_USER_BLOCK_ADULT true,
            // overriding the false that Workspace sets.
            ClassWORKSetting.saveSetting(setting_keys.BlokledkAdult.ToString(), "1");
            string about = null;
            Answer("FormAgree", form => Click(Find<Button>(form, "buttonSave")));
            Answer("FormAbout", form => { about = Find<Label>(form, "labelAbout").Text; form.Close(); });
            Answer("FormMain", form => { Click(Find<Control>(form, "userControlBotonMenuAbout")); form.Close(); });
            RunMain();
            Assert.True(Contants.APP_USER_BLOCK_ADULT);
            Assert.Contains("FREE EDITION", about);
            Assert.Contains("Version 6.3.16", about);
        }

        [Fact]
        public void CancelEndsWithoutTheMainWindowAndTheDatabaseIsCreated()
        {
            bool mainShown = false;
            // Clicking button1 ends start-up, so the FormMain answer never fires and mainShown
            // stays false.
            Answer("FormAgree", form => Click(Find<Button>(form, "button1")));
            Answer("FormMain", form => { mainShown = true; form.Close(); });
            RunMain();
            Assert.False(mainShown);
            Assert.False(Contants.APP_USER_BLOCK_ADULT);
            // The database file is created even though the main window never opened.
            Assert.True(System.IO.File.Exists(Contants.APP_FILE_DBF));
        }
    }
}
