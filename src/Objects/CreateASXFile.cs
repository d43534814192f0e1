/*
 * Writes ASX playlists for playback. user_CreateASXFile wraps one URL in a single ENTRY and writes
 * it to APP_FILE_ASX. user_CreateASXFileForPlayList writes one ENTRY per URL to
 * APP_FILE_PLAYLISTASX. Both build the XML text and hand it to writeFile. Because the two use
 * separate fixed files, writing a single item does not overwrite the playlist.
 */
using System;

using System.IO;

using OnLineLive.XML;

namespace OnLineLive.Objects
{
    public class CreateASXFile
    {
        public CreateASXFile()
        {
        }

        /// <summary>
        /// FileMode.Create empties an existing file, so the Seek to the end lands at position 0.
        /// Afterwards the file holds only str.
        /// </summary>
        public static void writeFile(string str, string FileName)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);


                StreamWriter streamWriter = new StreamWriter(fs);
                streamWriter.BaseStream.Seek(0, SeekOrigin.End);

                streamWriter.Write(str);
                streamWriter.Flush();
                // The finally block closes the stream again. That second close has no effect after
                // this one, and it also closes the file when an exception was thrown.
                fs.Close();
            }
            catch (Exception e)
            {
                throw e;

            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        public static void user_CreateASXFile(string urlBase)
        {
            try
            {
                string c = "\"";
                string texto = "";
                texto += "<ASX version=" + c + "3" + c + ">" + System.Environment.NewLine;
                texto += "	<ENTRY>" + System.Environment.NewLine;
                texto += "		<ref href=" + c + urlBase + c + " />" + System.Environment.NewLine;
                texto += "	</ENTRY>" + System.Environment.NewLine;
                texto += "</ASX>" + System.Environment.NewLine;
               
                writeFile(texto, Contants.APP_FILE_ASX);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static void user_CreateASXFileForPlayList(string[] urlBase)
        {
            try
            {
                string c = "\"";
                string texto = "";
                texto += "<ASX version=" + c + "3" + c + ">" + System.Environment.NewLine;
                // Entries follow the array order. An empty array writes an ASX element with no
                // entries, and a null array throws, which is rethrown to the caller.
                foreach (string url  in urlBase)
                {
                    texto += "	<ENTRY>" + System.Environment.NewLine;
                    texto += "		<ref href=" + c + url + c + " />" + System.Environment.NewLine;
                    texto += "	</ENTRY>" + System.Environment.NewLine;
                }
                texto += "</ASX>" + System.Environment.NewLine;

                writeFile(texto, Contants.APP_FILE_PLAYLISTASX);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        
        
    }
}
