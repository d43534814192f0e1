using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using OnLineLive.XML;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OnLineLive.Tests
{
    /// <summary>
    /// Each test runs in a new working folder, where the program keeps its catalogue files, the
    /// database and what the stand-ins log; the settings it changes are put back.
    /// </summary>
    public abstract class Workspace : IDisposable
    {
        protected readonly string folder;
        private readonly string oldFolder = Environment.CurrentDirectory;
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        private static readonly List<Timer> answers = new List<Timer>();

        protected Workspace()
        {
            folder = Path.Combine(Path.GetTempPath(), "oll-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Contants.APP_FILE_DBF = Path.Combine(folder, "System.devp.dllsys");
            Contants.APP_USER_BLOCK_ADULT = false;
            RadiosStructure.APP_USER_REGISTRED = false;
            RadiosStructure.APP_BACKCOLOR_BODY = Color.Olive;
            RadiosStructure.APP_BACKCOLOR_FRAME = Color.FromArgb(255, 255, 192);
            string stubs = StubsFolder("bin");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs))
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// A folder of stubs/, found from where this file was built.
        /// </summary>
        public static string StubsFolder(string name, [CallerFilePath] string source = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "../stubs", name));
        }

        public virtual void Dispose()
        {
            foreach (Timer timer in answers)
                timer.Dispose();
            answers.Clear();
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                form.Dispose();
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A user's click: the control's own OnClick.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Hidden).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        /// <summary>
        /// Once a form of this type shows (a message box is "MessageBoxForm"), act runs on it from
        /// the dialog's own message loop. The texts of the message boxes answered go to messages.
        /// </summary>
        public static void Answer(string typeName, Action<Form> act, List<string> messages = null)
        {
            Timer timer = new Timer();
            answers.Add(timer);
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != typeName || !form.Visible)
                        continue;
                    timer.Dispose();
                    if (messages != null)
                        messages.Add((string)form.GetType().GetField("msgbox_text", Hidden).GetValue(form));
                    act(form);
                    return;
                }
            };
            timer.Start();
        }

        public static void AnswerMessage(List<string> messages, DialogResult result = DialogResult.OK)
        {
            Answer("MessageBoxForm", form => form.DialogResult = result, messages);
        }
    }

    internal static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }
    }
}
