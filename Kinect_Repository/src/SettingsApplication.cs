using System.Linq;
using KinectDAL;

namespace Kinect_Repository
{
    /// <summary>
    /// The application's stored sign-in: user name, application guid and timeout, each kept as a
    /// row of the Setting table.
    /// </summary>
    public class SettingsApplication
    {
        const string Connection = "name=KinectEntities";

        Setting_List settings;

        public string UserName { get; set; }

        public string ApplicationGuid { get; set; }

        public int TimeLimitSeconds { get; set; }

        /// <summary>
        /// A user is registered once the service has given an application guid.
        /// </summary>
        public bool IsUserRegistered
        {
            get { return !string.IsNullOrWhiteSpace(ApplicationGuid); }
        }

        public void Load()
        {
            settings = new Setting_List(Connection);
            settings.LoadFromDB.LoadAll();
            UserName = Find(nameof(UserName))?.ValueSetting;
            ApplicationGuid = Find(nameof(ApplicationGuid))?.ValueSetting;
            int seconds;
            int.TryParse(Find(nameof(TimeLimitSeconds))?.ValueSetting, out seconds);
            TimeLimitSeconds = seconds;
        }

        public void Save()
        {
            Store(nameof(UserName), UserName);
            Store(nameof(ApplicationGuid), ApplicationGuid);
            Store(nameof(TimeLimitSeconds), TimeLimitSeconds.ToString());
            settings.Save();
        }

        /// <summary>
        /// Wipes all stored data.
        /// </summary>
        public void DeleteAll()
        {
            HelperTables.FastDeleteAllTables(Connection);
        }

        Setting Find(string name)
        {
            return settings.FirstOrDefault(s => s.NameSetting == name);
        }

        void Store(string name, string value)
        {
            var setting = Find(name);
            if (setting == null) settings.AddNew(name, value);
            else setting.ValueSetting = value;
        }
    }
}
