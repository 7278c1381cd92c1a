using System;
using System.Text;
using System.Data.SqlClient;
using FastDatabaseQuery;

namespace KinectDAL
{
	/// <summary>
	/// Visitor for class: Setting
	/// </summary>
	public class Setting_Visitor : IPropertiesVisitor
	{
		/// <summary>
		/// call for every on visit properties
		/// </summary>
		/// <param name="i">The Setting will visit</param>
		/// <returns>a string represent all properties</returns>
		public string Visited(IReceiveVisitor i)
		{
			// Builds one "Name=Value;" pair per field. A null value formats as empty, so
			// NameSetting=null gives "NameSetting=;".
			StringBuilder sb = new StringBuilder();
			Setting o = i as Setting;
			// The as cast yields null for anything other than a Setting, so such a call fails here
			// rather than producing partial output.
			if (o == null)
				throw new ArgumentException("visiting can not convert to  " + HelperTables.NameTable(Tables_KinectEntities.Setting, HelperTables.Separator.None));
			
		    string format = "{0}={1};";
			
			sb.Append(string.Format(format, "IDSetting", o.IDSetting));
			sb.Append(string.Format(format, "NameSetting", o.NameSetting));
			sb.Append(string.Format(format, "ValueSetting", o.ValueSetting));

			return sb.ToString();
		}
	}
}
