/*
 * Runs the data access layer against a live database. Each test saves rows through Setting_List or
 * UserFile_List, reads them back through the LoadFromDB finder's queries, and compares sorted,
 * comma-joined names. The constructor sets the initializer strategy and empties every table, so no
 * test sees another's rows. The "database" collection fixture has already brought the schema to
 * the current model, and the assembly runs tests one at a time, so the shared tables are never
 * used by two tests at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExceptionUtils;
using FastDatabaseQuery;
using KinectDAL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The DAL against MariaDB (scripts/start-mariadb.sh), used the way callers use it; each test
    /// starts from empty tables.
    /// </summary>
    [Collection("database")]
    public class DalTests
    {
        /// <summary>
        /// Every list and context here takes this string; the name= form makes Entity Framework
        /// look the connection up by name among the configuration's connection strings.
        /// </summary>
        const string Con = "name=KinectEntities";

        public DalTests()
        {
            // Set before any table is touched, so the contexts opened here keep the existing
            // database instead of rebuilding it.
            DBInitializer.Strategy = eDatabaseStrategy.CreateIfNotExists;
            HelperTables.FastDeleteAllTables(Con);
        }

        /// <summary>
        /// Passes the new list's finder to the query, so whatever the query loads lands in this
        /// list, for example Settings(f =&gt; f.LoadAll()).
        /// </summary>
        static Setting_List Settings(Action<Setting_FindDB> query)
        {
            var l = new Setting_List(Con);
            query(l.LoadFromDB);
            return l;
        }

        static UserFile_List Files(Action<UserFile_FindDB> query)
        {
            var l = new UserFile_List(Con);
            query(l.LoadFromDB);
            return l;
        }

        /// <summary>
        /// Raw SQL below takes table names from here rather than spelling them out.
        /// </summary>
        static string Table(Tables_KinectEntities t) => HelperTables.NameTable(t);

        /// <summary>
        /// Sorted, so a comparison doesn't depend on the order rows come back in; three settings
        /// give "kinect host,kinect port,timeout".
        /// </summary>
        static string Names(IEnumerable<Setting> l) => string.Join(",", l.Select(s => s.NameSetting).OrderBy(n => n));

        static string Names(IEnumerable<UserFile> l) => string.Join(",", l.Select(f => f.NameFile).OrderBy(n => n));

        /// <summary>
        /// Tests rely on this order: saved[0] is the port, saved[1] the host, saved[2] the timeout.
        /// </summary>
        static Setting_List SaveSettings()
        {
            var l = new Setting_List(Con);
            l.AddNew("kinect port", "8080");
            l.AddNew("kinect host", "localhost");
            l.AddNew("timeout", "30");
            l.Save();
            return l;
        }

        [Fact]
        public void SettingsAreSavedAndFoundByEachQuery()
        {
            var saved = SaveSettings();
            var port = saved[0].IDSetting;
            var timeout = saved[2].IDSetting;
            // Keys are only given on Save, and they grow in the order rows were added.
            Assert.True(port > 0 && timeout > port);

            Assert.Equal("kinect host,kinect port,timeout", Names(Settings(f => f.LoadAll())));
            Assert.Equal("kinect port", Names(Settings(f => f.LoadFrom_IDSetting(port))));
            Assert.Equal("timeout", Names(Settings(f => f.LoadFrom_NameSetting("timeout"))));
            Assert.Equal("kinect host", Names(Settings(f => f.LoadFrom_ValueSetting("localhost"))));
            Assert.Equal("kinect host", Names(Settings(f => f.LoadFromQueryable(f.LoadFrom_NameSettingContainsQ("host")))));
            Assert.Equal("kinect port,timeout", Names(Settings(f => f.LoadFindIDsColumn_IDSetting(new[] { port, timeout }))));
            Assert.Equal("kinect host,timeout", Names(Settings(f => f.LoadFindIDsColumn_NameSetting(new List<string> { "timeout", "kinect host" }))));
            // With false, a row matching either name/value pair is found (port by its value,
            // timeout by its name); with true, both pairs must match, so only timeout with value
            // 30 is found.
            Assert.Equal("kinect port,timeout", Names(Settings(f => f.LoadFrom2Property(Setting_FindDB.exp_NameSetting, "timeout", Setting_FindDB.exp_ValueSetting, "8080", false))));
            Assert.Equal("timeout", Names(Settings(f => f.LoadFrom2Property(Setting_FindDB.exp_NameSetting, "timeout", Setting_FindDB.exp_ValueSetting, "30", true))));

            var l = new Setting_List(Con);
            Assert.Equal("30", l.LoadFromDB.LoadFromPK(timeout).ValueSetting);
            // A key that no row has throws, and the exception carries the requested key; timeout +
            // 100 lies past every key this test made.
            Assert.Equal(timeout + 100, Assert.Throws<NoElementFoundException>(() => l.LoadFromDB.LoadFromPK(timeout + 100)).ID);

            // Starts with "kinect" or has the value 30, ordered by name.
            var ordered = Settings(f =>
            {
                f.AddToCustomPredicate(Setting_FindDB.fexp_NameSettingStartsWith("kinect"), true);
                f.AddToCustomPredicate(Setting_FindDB.fexp_ValueSetting("30"), false);
                f.LoadFromQueryable(f.LoadFindCustomPredicateOrderedQ("namesetting"));
            });
            // Compared without Names, so the order the query returned is checked as well.
            Assert.Equal(new[] { "kinect host", "kinect port", "timeout" }, ordered.Select(s => s.NameSetting));
        }

        [Fact]
        public void MultiTermSearchMatchesUpToThreeTermsInAnyOrder()
        {
            SaveSettings();
            // % separates search terms. "KINECT%" shows the match ignores case, and "port%kinect"
            // shows terms may come in any order.
            Func<string, string> search = v => Names(Settings(f => f.LoadFromQueryable(f.ObjectSetWithInclude().Where(Setting_FindDB.fexp_NameSettingContainsMultipleDef(v)))));
            Assert.Equal("kinect host,kinect port", search("KINECT%"));
            Assert.Equal("kinect port", search("port%kinect"));
            // A fourth term is ignored.
            Assert.Equal("kinect port", search("port%kin%ect%nothing"));
            // Empty terms match every row, as does the empty string below.
            Assert.Equal("kinect host,kinect port,timeout", search("%%"));
            Assert.Equal("kinect host,kinect port,timeout", Names(Settings(f => f.LoadFromQueryable(f.ObjectSetWithInclude().Where(Setting_FindDB.fexp_ValueSettingContainsMultipleDef(""))))));
        }

        [Fact]
        public void SettingsAreDeletedByColumnWipedAndChangedByRawCommands()
        {
            var saved = SaveSettings();
            var l = new Setting_List(Con);
            l.Delete_NameSetting("timeout");
            // saved[1] is "kinect host", so only the port is left.
            l.Delete_IDSetting(saved[1].IDSetting);
            Assert.Equal("kinect port", Names(Settings(f => f.LoadAll())));

            // {0} and {1} are filled from the arguments that follow; the result is the number of
            // rows changed, here the one port row.
            Assert.Equal(1, l.ExecuteSqlCommand("update " + Table(Tables_KinectEntities.Setting) + " set ValueSetting = {0} where NameSetting = {1}", "9090", "kinect port"));
            Assert.Equal("kinect port", Names(Settings(f => f.LoadFrom_ValueSetting("9090"))));

            var all = Settings(f => f.LoadAll());
            // Removing a loaded row from the list and saving deletes it from the table.
            all.RemoveAt(0);
            all.Save();
            Assert.Empty(Settings(f => f.LoadAll()));

            SaveSettings();
            // Runs the command once for each loaded row with that row's key in {0}; only timeout
            // was loaded, so only it goes.
            Settings(f => f.LoadFrom_NameSetting("timeout")).ExecuteCommandForAll_FormatPK("delete from " + Table(Tables_KinectEntities.Setting) + " where IDSetting = {0}");
            Assert.Equal("kinect host,kinect port", Names(Settings(f => f.LoadAll())));
            l.FastDeleteAll();
            Assert.Empty(Settings(f => f.LoadAll()));

            SaveSettings();
            var files = new UserFile_List(Con);
            files.Add(UserFile.GetNew(0, "a.txt", "/a.txt", DateTime.Today, null, false));
            files.Save();
            // Empties every table, the files as well as the settings.
            HelperTables.FastDeleteAllTables(Con);
            Assert.Empty(Settings(f => f.LoadAll()));
            Assert.Empty(Files(f => f.LoadAll()));
        }

        [Fact]
        public void UserFilesAreFoundByDateCloudAndKey()
        {
            // The times differ within the day so that comparisons by moment and by day give
            // different answers.
            var may3 = new DateTime(2024, 5, 3, 14, 0, 0);
            var may4 = new DateTime(2024, 5, 4, 9, 30, 15, 250);
            var may5 = new DateTime(2024, 5, 5);
            var l = new UserFile_List(Con);
            l.Add(UserFile.GetNew(0, "a.txt", "/d/a.txt", may3, true, false));
            l.Add(UserFile.GetNew(0, "b.txt", "/d/b.txt", may4, false, false));
            l.Add(UserFile.GetNew(0, "c.txt", "/e/c.txt", may5, null, false));
            l.Save();
            var b = l[1].IDFile;

            var loaded = new UserFile_List(Con);
            Assert.True(UserFile.ArePropertiesEqual(l[1], loaded.LoadFromDB.LoadFromPK(b), true));
            Assert.Equal(b + 100, Assert.Throws<NoElementFoundException>(() => loaded.LoadFromDB.LoadFromPK(b + 100)).ID);

            Func<System.Linq.Expressions.Expression<Func<UserFile, bool>>, string> where = p => Names(Files(f => f.LoadFromQueryable(f.ObjectSetWithInclude().Where(p))));
            // Between excludes both ends and only b lies inside; BetweenEq includes them. Greater
            // and Less are strict too.
            Assert.Equal("b.txt", where(UserFile_FindDB.fexp_CreatedDateBetween(may3, may5)));
            Assert.Equal("a.txt,b.txt,c.txt", where(UserFile_FindDB.fexp_CreatedDateBetweenEq(may3, may5)));
            Assert.Equal("c.txt", where(UserFile_FindDB.fexp_CreatedDateGreater(may4)));
            Assert.Equal("a.txt", where(UserFile_FindDB.fexp_CreatedDateLess(may4)));
            // Matching goes by calendar day: midnight of May 4 finds b at 9:30, and 23:00 on May 5
            // finds c at midnight.
            Assert.Equal("b.txt", Names(Files(f => f.LoadFromCreatedDateExactly(may4.Date))));
            Assert.Equal("c.txt", Names(Files(f => f.LoadFromCreatedDateExactly(may5.AddHours(23)))));
            // "/D/" finds lower-case paths, so the match ignores case.
            Assert.Equal("a.txt,b.txt", where(UserFile_FindDB.fexp_PathFileContainsMultipleDef("/D/%")));
            Assert.Equal("a.txt,b.txt,c.txt", where(UserFile_FindDB.fexp_PathFileContainsMultipleDef("%")));
            Assert.Equal("b.txt", where(UserFile_FindDB.fexp_NameFileContainsMultipleDef("%B.")));
            Assert.Equal("a.txt,b.txt,c.txt", where(UserFile_FindDB.fexp_NameFileContainsMultipleDef("")));

            Assert.Equal("a.txt", Names(Files(f => f.LoadFrom_SavedInCloud(true))));
            // The column query matches a missing value, the SavedInCloud predicate never does.
            Assert.Equal("c.txt", Names(Files(f => f.LoadFrom_SavedInCloud(null))));
            Assert.Empty(Files(f => f.LoadFromQueryable(f.ObjectSetWithInclude().Where(UserFile_FindDB.fexp_SavedInCloud(null)))));

            Assert.Equal("a.txt,c.txt", Names(Files(f => f.LoadFromQueryable(f.LoadFindIDsQ(new[] { l[0].IDFile, l[2].IDFile })))));
            // An empty key list loads nothing and raises no error.
            Assert.Empty(Files(f => f.LoadFindIDsColumn_IDFile(new long[0])));

            loaded.Delete_NameFile("a.txt");
            Assert.Equal("b.txt,c.txt", Names(Files(f => f.LoadAll())));
            // Only b has SavedInCloud false, so b is renamed to d.txt.
            Files(f => f.LoadFrom_SavedInCloud(false)).ExecuteCommandForAll_FormatPK("update " + Table(Tables_KinectEntities.UserFile) + " set NameFile = 'd.txt' where IDFile = {0}");
            Assert.Equal("c.txt,d.txt", Names(Files(f => f.LoadAll())));
            // Deletes by a missing value, which removes c.
            loaded.Delete_SavedInCloud(null);
            Assert.Equal("d.txt", Names(Files(f => f.LoadAll())));
        }

        /// <summary>
        /// Save prints each row it writes as Name=Value; pairs. A new row shows key 0 because it
        /// has no key yet, an updated row shows its key, a save with no changes prints nothing, and
        /// a removed row is printed as well.
        /// </summary>
        [Fact]
        public void ChangesArePrintedBeforeEachSave()
        {
            var l = new Setting_List(Con);
            l.AddNew("kinect port", "8080");
            Assert.Contains("IDSetting=0;NameSetting=kinect port;ValueSetting=8080;", Printed(() => l.Save()));

            l[0].ValueSetting = "9090";
            Assert.Contains("IDSetting=" + l[0].IDSetting + ";NameSetting=kinect port;ValueSetting=9090;", Printed(() => l.Save()));
            Assert.Equal("", Printed(() => l.Save()));
            l.RemoveAt(0);
            Assert.Contains("NameSetting=kinect port;ValueSetting=9090;", Printed(() => l.Save()));

            var files = new UserFile_List(Con);
            files.Add(UserFile.GetNew(0, "a.txt", "/a.txt", DateTime.Today, true, false));
            Assert.Contains("NameFile=a.txt;PathFile=/a.txt;", Printed(() => files.Save()));
        }

        /// <summary>
        /// Console.Out is restored in finally, so a failing save doesn't leave later output
        /// captured.
        /// </summary>
        static string Printed(Action save)
        {
            var old = Console.Out;
            var text = new StringWriter();
            Console.SetOut(text);
            try { save(); }
            finally { Console.SetOut(old); }
            return text.ToString();
        }

        /// <summary>
        /// Initialize(true) applies the strategy now. Setting the strategy back afterwards stops
        /// contexts opened later in the test from applying it again.
        /// </summary>
        static void Initialize(eDatabaseStrategy strategy)
        {
            DBInitializer.Strategy = strategy;
            using (var ctx = new KinectEntities(Con)) ctx.Database.Initialize(true);
            DBInitializer.Strategy = eDatabaseStrategy.CreateIfNotExists;
        }

        /// <summary>
        /// The first two strategies keep existing rows, while CreateAndMigrateEveryTime rebuilds
        /// the database empty.
        /// </summary>
        [Fact]
        public void EachStrategyKeepsOrRebuildsTheDatabase()
        {
            try
            {
                SaveSettings();
                Initialize(eDatabaseStrategy.CreateIfNotExists);
                Assert.Equal(3, Settings(f => f.LoadAll()).Count);
                Initialize(eDatabaseStrategy.CreateAndMigratetoLastModel);
                Assert.Equal(3, Settings(f => f.LoadAll()).Count);
                Initialize(eDatabaseStrategy.CreateAndMigrateEveryTime);
                Assert.Empty(Settings(f => f.LoadAll()));

                // A missing database, or one without the model's tables, is built again.
                using (var ctx = new KinectEntities(Con)) ctx.Database.Delete();
                Initialize(eDatabaseStrategy.CreateIfNotExists);
                SaveSettings();
                // Leaves the database in place with none of the model's tables, and without the
                // migration history table.
                new Setting_List(Con).ExecuteSqlCommand("drop table " + Table(Tables_KinectEntities.Setting) + ", " + Table(Tables_KinectEntities.UserFile) + ", __MigrationHistory");
                Initialize(eDatabaseStrategy.CreateIfNotExists);
                Assert.Empty(Settings(f => f.LoadAll()));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests find the model's tables in
                // place.
                Initialize(eDatabaseStrategy.CreateIfNotExists);
            }
        }
    }
}
