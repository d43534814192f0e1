/*
 * Extracts radio stations from a saved HTML listing and saves each Windows Media stream as a
 * General radio entry for the given country. processData splits the text into lines. On a line
 * holding one of two station-cell openings, getWebName takes the site link and the bold name.
 * getUrl then takes the last href on the stream line and accepts it only when the label line
 * mentions Windows Media. getDes takes the description cell text.
 */
using System;
using System.Windows.Forms;

using System.IO;
using OnLineLive.XML;

namespace OnLineLive.Basura
{
	public class ClassLoadRadios
	{
		string FileName="";
		string country="";
		public ClassLoadRadios()
		{
		}


		
		/// <summary>
		/// Each match expects a fixed layout: the stream link six lines below, its label four lines
		/// below and the description eight lines below. A match with fewer lines after it is skipped.
		/// </summary>
		public void processData(string file, string country)
		{
			FileName =file;
			this.country=country;
			string txt =	ReadFile();
			txt=txt.Trim();
			string separators = Environment.NewLine;
			string[] txtlines = txt.Split(separators.ToCharArray());
			string startURL1="<td class=\"cell\" valign=\"top\"><a href=\"";
			string startURL2="<td class=\"cell\"><a href=\"";

			string web="";
			string name="";
			string url="";
			string des="";


			bool nameFound=false;
			for(int i =0; i < txtlines.Length;i++)
			{
				string line1 =txtlines[i].Trim();
				string line= line1.ToLower();
				int posStart= line.IndexOf(startURL1);
				// Matching runs on the lowercased line, but the positions are applied to line1, so
				// the extracted text keeps its case.
				int posEnd =posStart+startURL1.Length;

				if(posStart<0)
				{
					posStart = line.IndexOf(startURL2);
					posEnd =posStart+startURL2.Length;
				}

				if(posStart>=0)
					nameFound= getWebName(line1,posEnd,out web,out name);
				
				if(nameFound && i+8<txtlines.Length)
				{
					nameFound = getUrl(txtlines[i+6],out url,txtlines[i+4]);
					
					if(nameFound)
					{
						des=getDes(txtlines[i+8]);
						LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_RADIO_NAME,name,url,country,web,des,"General","");
					}
					// Cleared after each attempt, so a later line must match a station cell again.
					nameFound=false;
				}

			}
		}

		private string getDes(string sline)
		{
			int pos1 = sline.IndexOf(">")+1;
			int pos2 = sline.IndexOf("</td>",pos1);
			if(pos2<0)
				pos2=sline.Length;
			
			string des="";
			// If the line has no ">", the description stays empty. Without a closing cell tag
			// it runs to the end of the line.
			if(pos1>0)
			{
				des = sline.Substring(pos1,pos2-pos1);
			}
			
			return des;

		}


		private bool getWebName(string sline, int pos, out string web, out string name)
		{
			bool found=false;
			
			string End="\"><b>";
			string NameEnd="</b>";
			
			web="";
			name="";
			
			int length=sline.IndexOf(End,pos)-pos;
			if(length>0)
			{
				web=sline.Substring(pos,length);

				// The name starts after the first <b> past the site link and ends at </b>: for <td
				// class="cell"><a href="x.com"><b>Radio</b>, web is x.com and name is Radio.
				int posName = sline.IndexOf("<b>",sline.IndexOf(web)+web.Length)+3;
				 int endnamePos=sline.IndexOf(NameEnd,posName);

				name = sline.Substring(posName,endnamePos-posName);
				found=true;
			}

 
			return found;
		}

		private bool getUrl(string sline, out string url, string des)
		{
			bool found=false;
			string stream = "href=\"";
			string streamEnd = "\">";

			string Lower=sline.ToLower();
			
			url="";
			// The last href on the line is used, and the label line must contain "Windows Media"
			// in that exact case for the url to count.
			int pos1 = Lower.LastIndexOf(stream);
			if(pos1<0)
				return false;
			
			int pos2=sline.IndexOf(streamEnd,pos1);
			if(pos2<0)
			{
				return false;
			}
			
			if(pos1>0)
			{
				pos1+=stream.Length;
				url = sline.Substring(pos1,pos2-pos1);
				
				if(des.IndexOf("Windows Media")>-1)
					found=true;
			}
			return found;
			
		}

		private string ReadFile()
		{
			// Reads at most 81920 characters, so text beyond that is not processed.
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
