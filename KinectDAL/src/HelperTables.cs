/*
 * Empties the UserFile and Setting tables through list classes that implement IFastDeleteAll, and
 * builds table names from the FormatTable app setting. KinectEntities uses NameTable to map its
 * entities to tables.
 */
namespace KinectDAL
{
    using FastDatabaseQuery;
    using System;
    using System.Configuration;

    public class HelperTables
    {      
        public static void FastDeleteAllTables(string Connection)
        {
            IFastDeleteAll db = new UserFile_List(Connection);
db.FastDeleteAll();
IFastDeleteAll db1 = new Setting_List(Connection);
db1.FastDeleteAll();
        }

        public enum Separator : int
        {
            None = 0,
            SqlServer = 1
        }

        public static string NameTable(Tables_KinectEntities original, Separator separator = Separator.None)
        {
            string t = System.Configuration.ConfigurationManager.AppSettings["FormatTable"] ?? "";
            // A missing or empty FormatTable falls back to "{0}", which gives the bare enum name;
            // e.g. format "k_{0}" with SqlServer yields "[k_Setting]".
            if (string.IsNullOrEmpty(t))
            {
                t = "{0}";
            }

            switch (separator)
            {
                case Separator.SqlServer:
                    t = "[" + t + "]";
                    break;
                case Separator.None:
                    break;
                default:
                    throw new ArgumentException("Separator :" + separator);
            }

            return string.Format(t, original);
        }
    }
}
