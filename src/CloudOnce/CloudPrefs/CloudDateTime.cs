using System;
using CloudOnce.Internal;

namespace CloudOnce.CloudPrefs
{
    /// <summary>
    /// An abstraction on top of PlayerPrefs to persist a DateTime locally and in the cloud.
    /// </summary>
    public class CloudDateTime : PersistentValue<DateTime>
    {
        /// <summary>
        /// Create a new CloudDateTime with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="persistenceType">The way the value should be persisted (persisted both locally and in the cloud is recommended</param>
        /// <param name="value">The default value.</param>
        public CloudDateTime(string key, PersistenceType persistenceType, DateTime value = new DateTime())
            : base(key, persistenceType, value, value, DataManager.GetDateTime, DataManager.SetDateTime)
        {
            // new DateTime() as the optional default is DateTime.MinValue. Any other default needs
            // the four-argument overload, because an optional parameter can only take a
            // constant-like value. The key is initialized with value before Load runs.
            DataManager.InitializeDateTime(key, persistenceType, value);
            Load();
        }

        /// <summary>
        /// Create a new CloudDateTime with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="persistenceType">The way the value should be persisted (persisted both locally and in the cloud is recommended</param>
        /// <param name="value">The default value.</param>
        /// <param name="defaultValue">The default value of this CloudDateTime</param>
        public CloudDateTime(string key, PersistenceType persistenceType, DateTime value, DateTime defaultValue)
            : base(key, persistenceType, value, defaultValue, DataManager.GetDateTime, DataManager.SetDateTime)
        {
            // InitializeDateTime gets value, not defaultValue, so the two can differ. For example,
            // value can be the current time while defaultValue is DateTime.MinValue.
            DataManager.InitializeDateTime(key, persistenceType, value);
            Load();
        }
    }
}
