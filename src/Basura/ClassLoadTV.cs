using System;
using System.Windows.Forms;
using OnLineLive.XML;
using System.IO;


namespace OnLineLive.Basura
{
	public class ClassLoadTV
	{
		string FileName = "USA (A-G).txt";
		public ClassLoadTV()
		{
		}
		
		/// <summary>
		/// Each line containing "#" starts a record. The text after "#" is the country, two lines
		/// below is "site target=\"TV\"&gt; name", four lines below is the url, and six lines below
		/// is the description. A record with fewer lines after it is skipped.
		/// </summary>
		public void processData(string file)
		{
			FileName =file;
			string txt =	ReadFile();
			txt=txt.Trim();
			string separators = Environment.NewLine;
			string[] txtlines = txt.Split(separators.ToCharArray());

			string web="";
			string name="";
			string url="";
			string des="";
			string country="";


			bool found=false;
			for(int i =0; i < txtlines.Length;i++)
			{
				string line1 =txtlines[i].Trim();

				int pos = line1.IndexOf("#");
				if(pos>-1 && i+6<txtlines.Length)
				{
					country= line1.Substring(pos+1,line1.Length-pos-1);
					found = getWebName(txtlines[i+2],out web,out name);
					url = txtlines[i+4];
					des = txtlines[i+6];

					if(found)
					{
						// The channel is saved only when its url is not in the TV catalogue yet.
						string knownChannel = LoadDataFromXML.searchForChannel(url,RadiosStructure.TABLE_TV_NAME);

						if(knownChannel==null)
						{
							LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME,name,url,country,web,des,"General","");
							found=false;
						}

					}
				}
			
			}
		}

		/// <summary>
		/// Returns as url the second quoted argument of javascript:listen('...','...',0. A marker
		/// at index 0 counts as not found.
		/// </summary>
		private bool getUrl(string sline, out string url, out string des)
		{
			bool found=false;

			string startDes = "','";
			string startDesEnd="','";
			string endDes = "',0";
			string startURL ="javascript:listen('";
			
			int pos=sline.IndexOf(startURL);
			url="";
			des="";
			if(pos>0)
			{
                int pos1 = sline.IndexOf(startDes,pos+startURL.Length)+startDesEnd.Length;
				int pos2 = sline.IndexOf(endDes,pos1);
				url =sline.Substring(pos1,pos2-pos1);

				found=true;
			}

			return found;
		}
		private bool getWebName(string sline, out string web, out string name)
		{
			bool found=false;

			
			string WebEnd="target=\"TV\">";

			web="";
			name="";

			int pos1 = sline.IndexOf(WebEnd);
			// A marker at index 0 counts as not found and leaves web and name empty.
			if(pos1>0)
			{
				web = sline.Substring(0,pos1);
				
				// The +1 skips the single character after the marker, so name runs from there to
				// the end of the line.
				name = sline.Substring(pos1+WebEnd.Length+1,sline.Length-(pos1+WebEnd.Length)-1);

				found=true;
			}
			return found;
			
		}


		private string ReadFile()
		{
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
