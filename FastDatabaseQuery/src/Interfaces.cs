using System.Data.Entity;

namespace FastDatabaseQuery
{
    /// <summary>
    /// Holds a context; lists built on the same connection share it.
    /// </summary>
    public interface IObjectConnection
    {
        DbContext Conection { get; }
    }

    /// <summary>
    /// Empties a whole table without loading its rows.
    /// </summary>
    public interface IFastDeleteAll
    {
        void FastDeleteAll();
    }

    public interface IReceiveVisitor
    {
        string Accept(IPropertiesVisitor visit);
    }

    public interface IPropertiesVisitor
    {
        string Visited(IReceiveVisitor i);
    }

    public enum eDatabaseStrategy
    {
        CreateIfNotExists,
        CreateAndMigratetoLastModel,
        CreateAndMigrateEveryTime
    }

    /// <summary>
    /// How the contexts built after a change create their database.
    /// </summary>
    public static class DBInitializer
    {
        public static eDatabaseStrategy Strategy = eDatabaseStrategy.CreateIfNotExists;
    }
}
