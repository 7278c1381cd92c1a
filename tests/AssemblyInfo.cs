using System;
using System.Configuration;
using System.Reflection;
using FastDatabaseQuery;
using KinectAntiTheft_BL.net.cloudapp.logcollectorazure;
using KinectDAL;
using Xunit;

// The database and the sign-in service are shared by the tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Works around two Mono faults that the .NET Framework doesn't have, once, before any test
    /// class runs (each calls Ensure).
    /// </summary>
    public static class TestConfig
    {
        internal const string UrlSetting = "KinectAntiTheft_BL_net_cloudapp_logcollectorazure_LogUser";

        /// <summary>The client's settings, where the service URL is read.</summary>
        internal static readonly ApplicationSettingsBase ClientSettings;

        static TestConfig()
        {
            // System.Web's first use outside a web application swaps the process's configuration
            // system for the web one, which doesn't read App.config: put the client one back.
            new LogUser();
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            // In the test's AppDomain the settings provider reads the test host's config, not
            // App.config: hand the client's settings the URL that App.config gives.
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/KinectAntiTheft_BL.Properties.Settings");
            ClientSettings = (ApplicationSettingsBase)typeof(LogUser).Assembly.GetType("KinectAntiTheft_BL.Properties.Settings").GetProperty("Default").GetValue(null);
            ClientSettings[UrlSetting] = section.Settings.Get(UrlSetting).Value.ValueXml.InnerText;
        }

        public static void Ensure()
        {
        }
    }

    /// <summary>
    /// Brings the database left by an earlier run up to the current model once, before the tests
    /// that use it.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            TestConfig.Ensure();
            DBInitializer.Strategy = eDatabaseStrategy.CreateAndMigratetoLastModel;
            using (var context = new KinectEntities()) context.Database.Initialize(true);
            DBInitializer.Strategy = eDatabaseStrategy.CreateIfNotExists;
        }
    }

    [CollectionDefinition("database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
