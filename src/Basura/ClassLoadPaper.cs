/*
 * Scans a text file of HTML list items and saves each link's text and address as a News web entry
 * for the given country. processData stores the file name and country in fields, reads the file
 * through ReadFile, then walks it line by line. Any exception ends the scan silently, and entries
 * saved before it are kept.
 */
using System;
using System.Windows.Forms;
using OnLineLive.XML;
using System.IO;


namespace OnLineLive.Basura
{
	public class ClassLoadPaper
	{
		string FileName="";
		string country="";
		public ClassLoadPaper()
		{
		}
		
		public void processData(string file, string country)
		{
			try
			{

			FileName =file;
			this.country=country;
			string txt =	ReadFile();
			txt=txt.Trim();
			string separators = Environment.NewLine;
			string[] txtlines = txt.Split(separators.ToCharArray());
			string startURL="<li><a href=";

			string name="";
			string web="";
			string url="";


			for(int i =0; i < txtlines.Length;i++)
			{
				string line1 =txtlines[i].Trim();

				// Splitting on each newline character leaves empty entries between \r and \n, so
				// lines of three characters or fewer are skipped.
				if(line1.Length>3)
				{
				
					string line= line1.ToLower();
				
					int pos = line.IndexOf(startURL);

					if(pos>=0)
					{

						// The +1 skips the quote after href=, and pos2 stops one before ">" to
						// drop the closing quote: for <li><a href="x.htm">Home</a>, url is x.htm
						// and name is Home.
						int pos1=pos+startURL.Length+1;
						int pos2=line.IndexOf(">",pos1)-1;
						url=line1.Substring(pos1,pos2-pos1);

						int pos3=line.IndexOf("</a>");
						name = line1.Substring(pos2+2,pos3-(pos2+2));

						LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_WEBS,name,url,country,url,web,"News","");

					}
				}
			}
			}
			catch
			{
			}

		}

		private string ReadFile()
		{
			// Only the first 81920 chars are read, and only those read make the text.
			int size = 80*1024;
			char[] charArr = new char[size];

			StreamReader sr = new StreamReader  (new FileStream(FileName, FileMode.Open, FileAccess.Read));

			int n = sr.ReadBlock(charArr, 0, size);

			Console.Write("Total Bytes Read = "  + n + "\n");

			string str = new string(charArr, 0, n);

			sr.Close();

			return str;
		}



		private  void writeFile(string str)
		{
			string FileName ="tvbar3.txt";
			FileStream fs = new FileStream (FileName, FileMode.OpenOrCreate, FileAccess.Write );
			StreamWriter sw = new StreamWriter (fs);
			sw.BaseStream .Seek (0, SeekOrigin.End);
			sw.Write(str);
			sw.Flush();

		}




	}
}
