/*
 * Checks the smaller building blocks in isolation: the property-carrying exception, key-only pair
 * equality, the NLog-backed logger, user validation and how it gates the login command, table
 * naming, the in-memory comparers, entity copying and comparison, resource strings, and the cache,
 * equality and user helpers from the assembly reached through the common alias. Most tests run in
 * process. One builds an ASP.NET application host over a temporary site folder that holds copies
 * of the test DLLs, then calls a probe across the application-domain boundary to see how the cache
 * and user lookup behave inside a web request.
 */
extern alias common;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using KinectAntiTheft_BL;
using KinectDAL;
using LogImplementation;
using NLog;
using NLog.Targets;
using Xunit;
using Cache = common::common;
using KVP007 = common::KVP;

namespace Tests
{
    public class PartsTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so TestConfig.Ensure runs before every test.
        /// </summary>
        public PartsTests()
        {
            TestConfig.Ensure();
        }

        [Fact]
        public void ExceptionPropertyNamesTheProperty()
        {
            var ex = new ExceptionUtils.ExceptionProperty("bad", "UserName");
            Assert.Equal("UserName", ex.Property);
            Assert.Equal("bad", ex.Message);
        }

        [Fact]
        public void KVPNewIsEqualAndHashedByKeyAlone()
        {
            // Pairs 0 and 1 share key 1, so Distinct keeps the first (value "a") plus the key-2
            // pair (also "a"), and the set counts 2; a pair with a long key is not equal even with
            // the same numbers.
            var pairs = new[] { new KVP.KVPNew<int, string>(1, "a"), new KVP.KVPNew<int, string>(1, "b"), new KVP.KVPNew<int, string>(2, "a") };
            Assert.Equal(new[] { "a", "a" }, pairs.Distinct().Select(p => p.Value));
            Assert.Equal(2, new HashSet<KVP.KVPNew<int, string>>(pairs).Count);
            Assert.False(pairs[0].Equals(new KVP.KVPNew<long, string>(1, "a")));
        }

        [Fact]
        public void LoggerWritesDebugThroughNLog()
        {
            // The MemoryTarget collects rendered lines; reconfiguring the same target at Info
            // turns Debug off for the shared logger.
            var target = new MemoryTarget { Layout = "${level}|${message}" };
            NLog.Config.SimpleConfigurator.ConfigureForTargetLogging(target, LogLevel.Debug);
            Assert.True(clsLog.Logger.IsDebugEnabled);
            clsLog.Logger.Debug("camera moved");
            Assert.Equal(new[] { "Debug|camera moved" }, target.Logs);
            NLog.Config.SimpleConfigurator.ConfigureForTargetLogging(target, LogLevel.Info);
            Assert.False(clsLog.Logger.IsDebugEnabled);
        }

        [Fact]
        public void UserValidationGatesLoginAndTimeoutUnderOneMinuteIsRefused()
        {
            var user = new User();
            // A new User is in Register mode, where UserEmail is validated; the indexer gives null
            // for an unknown property, and Login mode drops the email check.
            Assert.Contains("UserEmail", user.Error);
            Assert.Null(user["UserName" + "x"]);
            user.ModeUser = Mode.Login;
            Assert.DoesNotContain("UserEmail", user.Error);
            var viewModel = new LoginViewModel(user);
            int changes = 0;
            // Counts CanExecuteChanged raises: setting the name and then the password raise it
            // once each, giving 2.
            viewModel.LoginCommand.CanExecuteChanged += (s, e) => changes++;
            Assert.False(viewModel.LoginCommand.CanExecute(user));
            user.UserName = "ann";
            Assert.False(viewModel.LoginCommand.CanExecute(user));
            user.UserPassword = "secret";
            Assert.True(viewModel.LoginCommand.CanExecute(user));
            Assert.Equal(2, changes);
            // A timeout of 0 minutes is refused with "Timeout" as the Error and IsError set.
            viewModel.TimeoutMinutes = 0;
            viewModel.LoginCommand.Execute(user);
            Assert.Equal("Timeout", viewModel.Error);
            Assert.True(viewModel.IsError);
        }

        [Fact]
        public void RegisterModeAllowsLoginWithoutInput()
        {
            var user = new User();
            // In Register mode the login command can run even with every field empty.
            Assert.True(new LoginViewModel(user).LoginCommand.CanExecute(user));
        }

        [Fact]
        public void TableNamesFollowFormatTable()
        {
            // The default separator gives the bare prefixed name and SqlServer wraps it in
            // brackets; the undefined separator value 7 throws ArgumentException.
            Assert.Equal("kinect_Setting", HelperTables.NameTable(Tables_KinectEntities.Setting));
            Assert.Equal("[kinect_UserFile]", HelperTables.NameTable(Tables_KinectEntities.UserFile, HelperTables.Separator.SqlServer));
            Assert.Throws<ArgumentException>(() => HelperTables.NameTable(Tables_KinectEntities.Setting, (HelperTables.Separator)7));
        }

        [Fact]
        public void ComparersSortInMemoryByUpToThreeKeys()
        {
            var settings = new Setting_List();
            settings.AddNew("b", "1");
            settings.AddNew("a", "1");
            settings.AddNew("b", "2");
            settings.AddNew("a", "2");
            settings.AddNew("a", null);
            // Name ascending, then value descending: "a" gives 2, 1, then null, since null sorts
            // last when descending; "b" gives 2 then 1.
            new Setting_Comparer("NameSetting", true, "ValueSetting", false).Sort(settings);
            Assert.Equal(new[] { "a2", "a1", "a", "b2", "b1" }, settings.Select(s => s.NameSetting + s.ValueSetting));

            var day = new DateTime(2020, 1, 1);
            var files = new ObservableCollection<UserFile>
            {
                new UserFile { IDFile = 1, NameFile = "x", CreatedDate = day, SavedInCloud = true },
                new UserFile { IDFile = 2, NameFile = "x", CreatedDate = day, SavedInCloud = null },
                new UserFile { IDFile = 3, NameFile = "x", CreatedDate = day.AddDays(1), SavedInCloud = false },
                new UserFile { IDFile = 4, NameFile = "w", CreatedDate = day, SavedInCloud = false },
            };
            // "w" (4) sorts first by name; among the "x" files the later date (3) leads, and 1 and
            // 2 tie on date, so ascending SavedInCloud puts null (2) before true (1).
            new UserFile_Comparer("NameFile", true, "CreatedDate", false, "SavedInCloud", true).Sort(files);
            Assert.Equal(new long[] { 4, 3, 2, 1 }, files.Select(f => f.IDFile));
            // Sorting by IDFile descending through the lambda overload leaves the same order.
            new UserFile_Comparer(f => f.IDFile, false).Sort(files);
            Assert.Equal(new long[] { 4, 3, 2, 1 }, files.Select(f => f.IDFile));
            // A comparer given no keys treats any two items as equal.
            Assert.Equal(0, new Comparer3PropsInMemory<UserFile>().Compare(files[0], files[1]));
            files.Add(new UserFile { IDFile = 5 });
            // Every PathFile is null and ties, so NameFile descending decides: the "x" files keep
            // their previous order 3, 2, 1, then "w", and file 5's null name sorts last.
            new UserFile_Comparer("PathFile", true, "NameFile", false).Sort(files);
            Assert.Equal(new long[] { 3, 2, 1, 4, 5 }, files.Select(f => f.IDFile));
        }

        [Fact]
        public void EntitiesCopyAndCompare()
        {
            var setting = Setting.GetNew(7, "port", "8080", true);
            // The copy made with false has IDSetting 0, so the comparison that includes the id
            // fails until CopyFromItemSetting with true copies the id too.
            var copy = new Setting(setting, false);
            Assert.Equal(0, copy.IDSetting);
            Assert.True(Setting.ArePropertiesEqual(setting, copy, false));
            Assert.False(Setting.ArePropertiesEqual(setting, copy, true));
            Assert.True(Setting.ArePropertiesEqualDynamic(setting, copy, false));
            copy.CopyFromItemSetting(setting, true);
            Assert.True(Setting.ArePropertiesEqualDynamic(setting, copy, true));

            var file = UserFile.GetNew(3, "a.txt", "/a", new DateTime(2020, 1, 1), null, true);
            // Copying with true keeps the id, so the two files match fully until SavedInCloud
            // differs, which fails both comparison styles.
            var fileCopy = new UserFile(file, true);
            Assert.True(UserFile.ArePropertiesEqual(file, fileCopy, true));
            fileCopy.SavedInCloud = false;
            Assert.False(UserFile.ArePropertiesEqual(file, fileCopy, true));
            Assert.False(UserFile.ArePropertiesEqualDynamic(file, fileCopy, true));

            // Both list types can also be used through their interfaces.
            var list = new Setting_List { setting, copy };
            I_Setting_List set = list;
            Assert.Equal(2, set.Count);
            var files = new UserFile_List { file, fileCopy };
            I_UserFile_List fileSet = files;
            Assert.Equal(2, fileSet.Count);
        }

        [Fact]
        public void ResourcesGiveEveryString()
        {
            // Every static string resource must be non-empty, and the property name becomes the
            // failure message; the count formatters give distinct texts for 0, 1 and larger
            // counts.
            foreach (var property in typeof(KinectEntities_resource).GetProperties().Where(p => p.PropertyType == typeof(string)))
                Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
            Assert.Equal("No setting found", KinectEntities_resource.Setting_Found_Generic(0));
            Assert.Equal("One file found", KinectEntities_resource.UserFile_Found_Generic(1));
            Assert.Equal("5 files found", KinectEntities_resource.UserFile_Found_Generic(5));
            Assert.Contains("port", KinectEntities_resource.Setting_Edit_Param("port"));
        }

        [Fact]
        public void KVPNewOfCommonKeepsLongAdditionalData()
        {
            // Setting AdditionalDataLong to 42 stores "42", and View joins key, value and data
            // with dashes; a string that is not a number reads back as long.MinValue.
            var pair = new KVP007.KVPNew<string, int>("k", 3) { AdditionalDataLong = 42 };
            Assert.Equal("42", pair.AdditionalData);
            Assert.Equal("k-3-42", pair.View());
            pair.AdditionalData = "not a number";
            Assert.Equal(long.MinValue, pair.AdditionalDataLong);
        }

        [Fact]
        public void EqualityLambdaDrivesDistinct()
        {
            var cams = new[] { Setting.GetNew(0, "door", "hall", false), Setting.GetNew(0, "door", "yard", false), Setting.GetNew(0, "gate", "yard", false) };
            // Comparing names reduces door, door, gate to door, gate; the second lambda compares
            // values, reducing hall, yard, yard to hall, yard; with no lambdas all three items are
            // kept.
            Assert.Equal(new[] { "door", "gate" }, cams.Distinct(new Cache.EqualityLambda<Setting>((x, y) => x.NameSetting == y.NameSetting, null)).Select(c => c.NameSetting));
            Assert.Equal(new[] { "hall", "yard" }, cams.Distinct(new Cache.EqualityLambda<Setting>(null, (x, y) => ((Setting)x).ValueSetting == ((Setting)y).ValueSetting)).Select(c => c.ValueSetting));
            Assert.Equal(cams, cams.Distinct(new Cache.EqualityLambda<Setting>(null, null)));
        }

        [Fact]
        public void CacheUsesMemoryCacheOutsideAWebRequest()
        {
            // Outside a web request, adding an existing key leaves "on" in place, and removal
            // raises removedFromCache with the key and old value.
            var cache = new Cache.CacheSystem<string>();
            var removed = new List<string>();
            cache.removedFromCache += (s, e) => removed.Add(e.Key + "=" + e.Value);
            cache.AddCache("camera", "on", 20);
            cache.AddCache("camera", "off", 20);
            Assert.Equal("on", cache.GetValue("camera"));
            cache.RemoveCache("camera");
            Assert.Null(cache.GetValue("camera"));
            Assert.Equal(new[] { "camera=on" }, removed);
        }

        [Fact]
        public void UserNameIsTheDomainUserOutsideAWebRequest()
        {
            // With no HttpContext, the full name is the process user's domain and name, and the
            // short name is the name alone.
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, Cache.UserFind.FullUserName);
            Assert.Equal(Environment.UserName, Cache.UserFind.UserName);
        }

        /// <summary>
        /// Runs inside an ASP.NET application domain, where a request has the ASP.NET cache.
        /// </summary>
        public class WebRequestProbe : MarshalByRefObject
        {
            /// <summary>
            /// The first cache is built before HttpContext exists; the one built after it stores
            /// into HttpRuntime.Cache, read directly here, and the result joins five values with
            /// '|'.
            /// </summary>
            public string Run()
            {
                new Cache.CacheSystem<Uri>();
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", "", new StringWriter()));
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("DOM\\bob"), null);
                var cache = new Cache.CacheSystem<Uri>();
                var removed = new List<string>();
                cache.removedFromCache += (s, e) => removed.Add(e.Key);
                cache.AddCache("site", new Uri("http://localhost/"), 20);
                var stored = (Uri)HttpRuntime.Cache.Get("site");
                cache.RemoveCache("site");
                return Cache.UserFind.FullUserName + "|" + Cache.UserFind.UserName + "|" + stored + "|" + cache.GetValue("site") + "|" + string.Join(",", removed);
            }
        }

        [Fact]
        public void CacheAndUserNameUseTheWebRequestInsideOne()
        {
            // ASP.NET loads assemblies from the site's bin folder, so the test DLLs are copied
            // there; because the probe derives from MarshalByRefObject, CreateApplicationHost
            // returns a proxy into the new domain.
            var site = Path.Combine(Path.GetTempPath(), "kinect-cache-site");
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)), true);
            var probe = (WebRequestProbe)ApplicationHost.CreateApplicationHost(typeof(WebRequestProbe), "/", site);
            // In order: full name, the name after the backslash, the cached Uri, an empty value
            // after removal, and the key reported by the removal event.
            Assert.Equal("DOM\\bob|bob|http://localhost/||site", probe.Run());
        }

        class Person
        {
            public string Name { get; set; }
            public string Mail { get; set; }
            public int Age { get; set; }
        }

        [Fact]
        public void ShowErrorRequiresStringProperties()
        {
            // Only Mail is set, and the int Age is not reported, so the sole error is for Name.
            var results = Cache.Utils.ShowError(new Person { Mail = "a@b" });
            Assert.Equal(new[] { "Name is required!" }, results.Select(r => r.ErrorMessage));
        }
    }
}
