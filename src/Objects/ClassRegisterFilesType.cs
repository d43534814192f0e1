/*
 * Associates file extensions with this program in the Windows registry under HKEY_CLASSES_ROOT.
 * checkAndRegistreFiles takes a comma-separated list of extensions. For each extension that has no
 * key there yet, it points the extension at the Onlinelive.Media type. That type's Open command
 * runs this executable with the file's path, and its icon is the executable's first icon.
 */
using System;

using Microsoft.Win32;
using System.Windows.Forms;
namespace OnLineLive.Objects
{
    public class ClassRegisterFilesType
    {
        public ClassRegisterFilesType()
        {
        
        }


        public void checkAndRegistreFiles(string allExten)
        {
            // Entries are not trimmed, so ".mp3, .wmv" passes " .wmv", space included, as a
            // separate key name.
            string[] extensions = allExten.Split(',');
            foreach (string exten in extensions)
            {
                _checkAndRegistreFiles(exten);

            }
        }

        private void _checkAndRegistreFiles(string exten)
        {
            
            RegistryKey root = Registry.ClassesRoot;
            RegistryKey regResult = root.OpenSubKey(exten);
            
            // An extension that already has a key is left alone, whatever it currently points to.
            if (regResult == null)
            {
                registreFiles(root, exten);
            }
            
        }

        private void registreFiles(RegistryKey rkRoot, string exten)
        {
            RegistryKey regRoot = rkRoot.CreateSubKey(exten);
            regRoot.SetValue("", "Onlinelive.Media");


            // Every extension that gets registered rewrites this shared type key, with the same
            // values each time.
            RegistryKey OwnExtReg = rkRoot.CreateSubKey("Onlinelive.Media");
            OwnExtReg.SetValue("", "Onlinelive Media File");


            RegistryKey ShellReg = OwnExtReg.CreateSubKey("shell");

            RegistryKey OpenReg = ShellReg.CreateSubKey("Open");

            OpenReg.SetValue("", "&Open Onlinelive Media File");

            regRoot = OpenReg.CreateSubKey("command");
            string applicationLocation = Application.ExecutablePath;


            // The shell replaces %1 with the path of the file being opened. Both paths are
            // quoted, so that spaces in them don't split the command line.
            regRoot.SetValue("", "\"" + applicationLocation + "\" \"%1\"");

            regRoot = OwnExtReg.CreateSubKey("DefaultIcon");


            // The ",0" suffix selects the first icon resource in the executable.
            regRoot.SetValue("", applicationLocation + ",0");
            
        }

        
        
    }
}
