using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using FastDatabaseQuery;
using KinectDAL;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace KinectDAL
{
	/// <summary>
	/// Visitor for class: UserFile
	/// </summary>
	public class UserFile_Visitor : IPropertiesVisitor
	{
		/// <summary>
		/// call for every on visit properties
		/// </summary>
		/// <param name="i">The UserFile will visit</param>
		/// <returns>a string represent all properties</returns>
		public string Visited(IReceiveVisitor i)
		{
			StringBuilder sb = new StringBuilder();
			UserFile o = i as UserFile;
			if (o == null)
				throw new ArgumentException("visiting can not convert to  " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None));
			
		    string format = "{0}={1};";
			
			sb.Append(string.Format(format, "IDFile", o.IDFile));
			sb.Append(string.Format(format, "NameFile", o.NameFile));
			sb.Append(string.Format(format, "PathFile", o.PathFile));
			sb.Append(string.Format(format, "CreatedDate", o.CreatedDate));
			sb.Append(string.Format(format, "SavedInCloud", o.SavedInCloud));

			return sb.ToString();
		}
	}
	
	/// <summary>
	/// IList<I_UserFile>
	/// </summary>
	public class I_UserFile_List : HashSet<I_UserFile>
	{
		public static implicit operator I_UserFile_List(UserFile_List l)
		{
		    int len = l.Count;
			I_UserFile_List il = new I_UserFile_List();
			for (int i = 0; i < len; i++)
			{
				il.Add(l[i]);
			}
			return il;
		}
	}
	
	/// <summary>
    /// List of UserFile
    /// </summary>
	[DebuggerDisplay("UserFile_List Count={Count}")]
	public class UserFile_List : ColList<UserFile>
	{
	    private static readonly fieldNames s_fields = new fieldNames();

        /// <summary>
        /// Indexers for name of fields
        /// </summary>
	    public static fieldNames FieldNames { get { return s_fields; } }
		
		public void InitFind()
		{
			
			LoadFromDB = new UserFile_FindDB(this);
		}
		
		public new UserFile_FindDB LoadFromDB
		{
			get { return base.LoadFromDB as UserFile_FindDB; }
			set { base.LoadFromDB = value; }
		}
		
		public UserFile_List() : base()
		{
			InitFind();
			BeforeSave += UserFile_List_BeforeSave;
		}

		void UserFile_List_BeforeSave(object sender, EventArgs e)
		{
		    UserFile_Visitor visit = new UserFile_Visitor();
            Conection.ChangeTracker.DetectChanges();
            var changed = from p in Conection.ChangeTracker.Entries() where p.State == EntityState.Added || p.State == EntityState.Deleted || p.State == EntityState.Modified select p;
            foreach (var dbEntityEntry in changed)
            {
                var obj = (dbEntityEntry.State == EntityState.Deleted ? dbEntityEntry.OriginalValues : dbEntityEntry.CurrentValues).ToObject();
                UserFile file = obj as UserFile;
                if (file != null)
                {
                    Console.WriteLine(file.Accept(visit));
                }
            }
		}

		public UserFile_List(IObjectConnection con) : base(con)
		{
			InitFind();
			BeforeSave += UserFile_List_BeforeSave;
		}
		
		private UserFile_List(ObjectContext con) : base(con)
		{
			InitFind();
			BeforeSave += UserFile_List_BeforeSave;
		}
		
		public UserFile_List(string con) : base()
		{
			Conection = new KinectEntities(con);
			InitFind();
			BeforeSave += UserFile_List_BeforeSave;
		}

        /// <summary>
        /// delete all without load in memory, if you have in memory all you saved will be saved before, for prevent use FastDeleteAll(false)
        /// </summary>
		public override void FastDeleteAll()
		{
            String nameTable = HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None);
            ExecuteCommand("delete from " + nameTable);
		}

        /// <summary>
        /// execute command like "update Persons set IsActive=1"
        /// </summary>
        /// <param name="Command">Command</param>
		public void ExecuteCommand(string Command)
		{
			Conection.Database.ExecuteSqlCommand(Command, new object[0]);
		}
		
		public void Delete_IDFile(Int64 value)
		{
			Conection.Database.ExecuteSqlCommand("delete from " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None) + " where IDFile = {0}" , value);
		}
		
		public void Delete_NameFile(string value)
		{
			Conection.Database.ExecuteSqlCommand("delete from " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None) + " where NameFile = {0}" , value);
		}
		
		public void Delete_PathFile(string value)
		{
			Conection.Database.ExecuteSqlCommand("delete from " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None) + " where PathFile = {0}" , value);
		}
		
		public void Delete_CreatedDate(DateTime value)
		{
			Conection.Database.ExecuteSqlCommand("delete from " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None) + " where CreatedDate = {0}" , value);
		}
		
		public void Delete_SavedInCloud(bool? value)
		{
			Conection.Database.ExecuteSqlCommand("delete from " + HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.None) + (value == null ? " where SavedInCloud is null" : " where SavedInCloud = {0}"), value);
		}
		
		/// <summary>
		/// for all items in list execute a query
		/// </summary>
		/// <param name="Command">a query like "delete from persons where pkperson = {0}"</param>
		/// <param name="value">return a object for {0} value for example delegate p => p.IDPerson</param>
		public void ExecuteCommandForAll<T>(string Command, Func<UserFile, T> value)
		{
			foreach (UserFile i in this)
			{
				T par = value(i);
				Conection.Database.ExecuteSqlCommand(Command, par);
			}
		}
		
		/// <summary>
		/// for all items in list execute a query quering all primary key
		/// </summary>
		/// <param name="Command">a query with {0} like "delete from persons where pkperson = {0}"</param>
		public void ExecuteCommandForAll_FormatPK(string Command)
		{
			foreach (UserFile i in this)
			{
				 string qry = string.Format(Command, i.IDFile);
				Conection.Database.ExecuteSqlCommand(qry, new object[0]);
			}
		}
		
		/// <summary>
        /// Executes the given DDL/DML command against the database.
        /// </summary>
        /// <param name="sql">The command string.</param>
        /// <param name="parameters">The parameters to apply to the command string.</param>
        /// <returns>The result returned by the database.</returns>
		public int ExecuteSqlCommand(string sql, params object[] parameters)
        {
            return Conection.Database.ExecuteSqlCommand(sql, parameters);
        }
	
		#region FieldNames
		public class fieldNames
		{
			public readonly string IDFile = "IDFile";
			
			public readonly string NameFile = "NameFile";
			
			public readonly string PathFile = "PathFile";
			
			public readonly string CreatedDate = "CreatedDate";
			
			public readonly string SavedInCloud = "SavedInCloud";
		}

		#endregion
		
	}
}
