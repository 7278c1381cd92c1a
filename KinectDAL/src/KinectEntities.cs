/*
 * Entity Framework context over the Setting and UserFile tables. The constructor registers a
 * database initializer chosen by DBInitializer.Strategy. OnModelCreating maps each entity to the
 * table name from HelperTables.NameTable and sets its key and column names explicitly.
 */
namespace KinectDAL
{
    using System;
    using System.Data.Entity;
    using FastDatabaseQuery;

    public class KinectEntities : DbContext
    {
        /// <summary>
        /// Uses the connection string named KinectEntities from the application config.
        /// </summary>
        public KinectEntities()
            : this("name=KinectEntities")
        {
        }

        public KinectEntities(string Con)
            : base(Con)
        {
            // The initializer is registered for the context type on every construction; an
            // unrecognised strategy throws ArgumentException, so no context is created.
            switch (DBInitializer.Strategy)
            {
                case eDatabaseStrategy.CreateIfNotExists:
                    Database.SetInitializer<KinectEntities>(new CreateDatabaseIfNotExists<KinectEntities>());
                    break;
                case eDatabaseStrategy.CreateAndMigratetoLastModel:
                    // Drops and recreates the database when the model no longer matches it, so
                    // existing rows are lost.
                    Database.SetInitializer<KinectEntities>(new DropCreateDatabaseIfModelChanges<KinectEntities>());
                    break;
                case eDatabaseStrategy.CreateAndMigrateEveryTime:
                    Database.SetInitializer<KinectEntities>(new DropCreateDatabaseAlways<KinectEntities>());
                    break;
                default:
                    throw new ArgumentException("strategy not implemented" + DBInitializer.Strategy);
            }
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Always true, so the explicit mapping below always runs.
            bool mysql = true;
            if (!mysql)
                return;

            // No separator is passed, so table names are not bracketed.
            modelBuilder.Entity<Setting>().ToTable(HelperTables.NameTable(Tables_KinectEntities.Setting));
            modelBuilder.Entity<Setting>().HasKey(item => item.IDSetting);
                            modelBuilder.Entity<Setting>().Property(t => t.IDSetting).HasColumnName("IDSetting");
modelBuilder.Entity<Setting>().Property(t => t.NameSetting).HasColumnName("NameSetting");
modelBuilder.Entity<Setting>().Property(t => t.ValueSetting).HasColumnName("ValueSetting");

            modelBuilder.Entity<UserFile>().ToTable(HelperTables.NameTable(Tables_KinectEntities.UserFile));
            modelBuilder.Entity<UserFile>().HasKey(item => item.IDFile);
                            modelBuilder.Entity<UserFile>().Property(t => t.IDFile).HasColumnName("IDFile");
modelBuilder.Entity<UserFile>().Property(t => t.NameFile).HasColumnName("NameFile");
modelBuilder.Entity<UserFile>().Property(t => t.PathFile).HasColumnName("PathFile");
modelBuilder.Entity<UserFile>().Property(t => t.CreatedDate).HasColumnName("CreatedDate");
modelBuilder.Entity<UserFile>().Property(t => t.SavedInCloud).HasColumnName("SavedInCloud");

        }

        /// <summary>
        /// Sets used by callers to query and change the mapped rows.
        /// </summary>
        public DbSet<UserFile> UserFiles { get; set; }
        public DbSet<Setting> Settings { get; set; }
    }
}
