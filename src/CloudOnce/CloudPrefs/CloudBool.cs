using CloudOnce.Internal;

namespace CloudOnce.CloudPrefs
{
    /// <summary>
    /// An abstraction on top of PlayerPrefs to persist a bool locally and in the cloud.
    /// </summary>
    public sealed class CloudBool : PersistentValue<bool>
    {
        /// <summary>
        /// Create a new CloudBool with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="persistenceType">The way the value should be persisted (persisted both locally and in the cloud is recommended</param>
        /// <param name="value">The default value.</param>
        public CloudBool(string key, PersistenceType persistenceType, bool value = false)
            : base(key, persistenceType, value, value, DataManager.GetBool, DataManager.SetBool)
        {
            // The key is initialized in DataManager with value before Load runs, so it is set up
            // by the time the value is loaded. Keep this order.
            DataManager.InitializeBool(key, persistenceType, value);
            // With this overload, value also serves as the default, so new CloudBool(key, type)
            // passes false as both.
            Load();
        }

        /// <summary>
        /// Create a new CloudBool with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="persistenceType">The way the value should be persisted (persisted both locally and in the cloud is recommended</param>
        /// <param name="value">The default value.</param>
        /// <param name="defaultValue">The default value of this CloudBool</param>
        public CloudBool(string key, PersistenceType persistenceType, bool value, bool defaultValue)
            : base(key, persistenceType, value, defaultValue, DataManager.GetBool, DataManager.SetBool)
        {
            // Only value reaches InitializeBool; defaultValue goes only to the base constructor.
            DataManager.InitializeBool(key, persistenceType, value);
            Load();
        }
    }
}
