/*
 * Holds one file record's five values (an Int64 key, name, path, creation time and an optional
 * cloud-saved flag) and copies or compares them across any I_UserFile. The copying constructor,
 * GetNew and CopyFromItemUserFile each copy the four non-key values, and copy the key only when
 * WithPrimaryKey is true. Accept passes the object to a visitor and returns the visitor's string.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.Objects;
using FastDatabaseQuery;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Dynamic;

namespace KinectDAL
{
  public class UserFile: IReceiveVisitor, I_UserFile
  {
    
    /// <summary>
    /// The visitor picks its Visited overload from the static type UserFile.
    /// </summary>
    public string Accept(IPropertiesVisitor visit)
         {
            return visit.Visited(this);
         }
    /// <summary>
    /// The empty constructor runs first, so IDFile stays 0 when WithPrimaryKey is false; a null
    /// oldItem throws on the first read.
    /// </summary>
    public UserFile(I_UserFile oldItem, bool WithPrimaryKey)
      : this()
    {
      if (WithPrimaryKey)IDFile=oldItem.IDFile;
      NameFile=oldItem.NameFile;
      PathFile=oldItem.PathFile;
      CreatedDate=oldItem.CreatedDate;
      SavedInCloud=oldItem.SavedInCloud;
    }
    
    public static UserFile GetNew(System.Int64 IDFile,System.String NameFile,System.String PathFile,System.DateTime CreatedDate,Nullable<System.Boolean> SavedInCloud,bool WithPrimaryKey)
    {
      UserFile newObject = new UserFile();
      if (WithPrimaryKey)      newObject.IDFile=IDFile;
      newObject.NameFile=NameFile;
      newObject.PathFile=PathFile;
      newObject.CreatedDate=CreatedDate;
      newObject.SavedInCloud=SavedInCloud;
      return newObject;
    }

    public static bool ArePropertiesEqual(I_UserFile rhs, I_UserFile lhs, bool WithPrimaryKey)
    {
      // With WithPrimaryKey false, two records that differ only in IDFile compare equal; the
      // string == compares contents, so two null names match.
      if (WithPrimaryKey) if (!(rhs.IDFile == lhs.IDFile)) return false;
      if (!((rhs.NameFile == lhs.NameFile))) return false;
      if (!((rhs.PathFile == lhs.PathFile))) return false;
      if (!((rhs.CreatedDate == lhs.CreatedDate))) return false;
      // Lifted != on bool?: null equals null, but null differs from false.
      if ((rhs.SavedInCloud != lhs.SavedInCloud)) return false;
      return true;
    }
    
    /// <summary>
    /// Members are bound at run time, so any object with these property names can be compared; a
    /// missing member throws RuntimeBinderException.
    /// </summary>
    public static bool ArePropertiesEqualDynamic(dynamic rhs, dynamic lhs, bool WithPrimaryKey)
    {
      if (WithPrimaryKey) if (!(rhs.IDFile == lhs.IDFile)) return false;
      if (!(rhs.NameFile == lhs.NameFile)) return false;
      if (!(rhs.PathFile == lhs.PathFile)) return false;
      if (!(rhs.CreatedDate == lhs.CreatedDate)) return false;
      if (!(rhs.SavedInCloud == lhs.SavedInCloud)) return false;
      return true;
    }
    
    /// <summary>
    /// Leaves IDFile 0, both strings null, CreatedDate at DateTime.MinValue and SavedInCloud null.
    /// </summary>
    public UserFile()
    {
    }
    
    public void CopyFromItemUserFile(I_UserFile oldItem, bool WithPrimaryKey)
    {
      if (WithPrimaryKey)IDFile=oldItem.IDFile;
      NameFile=oldItem.NameFile;
      PathFile=oldItem.PathFile;
      CreatedDate=oldItem.CreatedDate;
      SavedInCloud=oldItem.SavedInCloud;
    }

    #region Models
    
    
    private System.Int64 _IDFile;
    public System.Int64 IDFile
    {
      get
      {
      return _IDFile;
      }
      set
      {
      _IDFile = value;
      }
    }
    
    private System.String _NameFile;
    public System.String NameFile
    {
      get
      {
      return _NameFile;
      }
      set
      {
      _NameFile = value;
      }
    }
    
    private System.String _PathFile;
    public System.String PathFile
    {
      get
      {
      return _PathFile;
      }
      set
      {
      _PathFile = value;
      }
    }
    
    private System.DateTime _CreatedDate;
    public System.DateTime CreatedDate
    {
      get
      {
      return _CreatedDate;
      }
      set
      {
      _CreatedDate = value;
      }
    }
    
    private Nullable<System.Boolean> _SavedInCloud;
    public Nullable<System.Boolean> SavedInCloud
    {
      get
      {
      return _SavedInCloud;
      }
      set
      {
      _SavedInCloud = value;
      }
    }

    #endregion
  }
}
