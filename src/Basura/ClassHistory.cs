/*
 * Copies each row of the "video" table in Tec.xml into the on-demand catalogue as a Technology
 * entry, keeping only its title and winSrc values.
 */
using System;
using System.Data;
using OnLineLive.XML;

namespace OnLineLive.Basura
{
	public class ClassHistory
	{
		public ClassHistory(){}

		public static string getData(string genre)
		{
			const string inputname = "Tec.xml"; 
			string error = null;

		
			const string table = "video";

			try
			{
				
				DataSet dataset1 = new DataSet();
				dataset1.ReadXml(inputname);

				foreach(DataRow dRow in dataset1.Tables[table].Rows)
				{
					string title = dRow["title"].ToString();
					string webSrc = dRow["winSrc"].ToString();

					LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_NAME, title, webSrc, "", "", "","Technology","");
				}
			}
			catch(Exception ex)
			{ 
				error = ex.Message;
			}
			finally{}

			// Null means every row was saved; otherwise this is the exception's message, and rows
			// after the failing one were not saved.
			return error;
		}
	}
}
