/*
 * Stores name/value settings as rows of a SETUP table in the setup XML file, with the value kept
 * in the VER column. getSetupData returns the value of the first row whose name matches, or null
 * when there is no match or on any read error. saveSetupData updates that row or appends a new
 * one, then rewrites the whole file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace OnLineLive.XML
{
	public class LoadDataFromSetup
	{
		public LoadDataFromSetup()
		{
		}

		/// <summary>
		/// Doubles single quotes so the name can sit inside a quoted DataTable.Select literal; for
		/// example O'Neil becomes 'O''Neil'.
		/// </summary>
		private static string escapeFilterValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public static string getSetupData(string name)
		{
			string setupXML = RadiosStructure.APP_FILE_NAME_SETUP;
			string tableName = "SETUP";
			string ver ="";

			try
			{
				DataSet dtSetup = new DataSet();
				dtSetup.ReadXml(setupXML);
				DataRow[] rows = dtSetup.Tables[tableName].Select(RadiosStructure.TABLE_COLUMNS_NAME +" ='"+escapeFilterValue(name)+"'");
				if(rows.Length>0)
				{
					// If several rows share the name, only the first one's value is returned.
					ver = rows[0][RadiosStructure.TABLE_COLUMNS_VER].ToString();
					return ver;
				}
				else
				{
					return null;
				}
			}

			catch
			{
				return null;
			}
		}

		public static void saveSetupData(string name, string confy)
		{
			string setupXML = RadiosStructure.APP_FILE_NAME_SETUP;
			string tableName = "SETUP";

			try
			{
				DataSet dtSetup = new DataSet();
				DataRow[] rows;
				DataRow newRow = null;
				Boolean newRecord = false;
				if(File.Exists(setupXML))
				{
					dtSetup.ReadXml(setupXML);
					// An existing file is expected to already contain a SETUP table; otherwise
					// Tables[tableName] is null here.
					rows = dtSetup.Tables[tableName].Select(RadiosStructure.TABLE_COLUMNS_NAME +" ='"+escapeFilterValue(name)+"'");
					if(rows.Length>0)
					{
						newRow = rows[0];
					}
					else
					{
						newRecord = true;
					}
				}
				else
				{
					newRecord = true;
					dtSetup.Tables.Add(tableName);
				}
				// Must run before NewRow, so the name and VER columns exist when they are assigned
				// below.
				UpdateDataFromWeb.checkColunmsSetup(tableName, dtSetup);
				if(newRecord)
				{
					newRow = dtSetup.Tables[tableName].NewRow();
				}
				newRow[RadiosStructure.TABLE_COLUMNS_NAME] = name;
				newRow[RadiosStructure.TABLE_COLUMNS_VER]= confy;
				if(newRecord)
				{
					dtSetup.Tables["SETUP"].Rows.Add(newRow);
				}
				// WriteXml then saves the current values of every row, replacing the previous file
				// contents.
				dtSetup.AcceptChanges();
				dtSetup.WriteXml(setupXML);
			}
			
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
