using CloudOnce.Internal;

namespace CloudOnce.CloudPrefs
{
    /// <summary>
    /// An abstraction on top of PlayerPrefs to persist a currency locally and in the cloud.
    /// </summary>
    public sealed class CloudCurrencyFloat : PersistentCurrency
    {
        /// <summary>
        /// Create a new CloudCurrencyFloat with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="defaultValue">The default value of this Persistent Currency</param>
        /// <param name="allowNegative">Whether or not to allow the value to be negative</param>
        public CloudCurrencyFloat(string key, float defaultValue = 0f, bool allowNegative = false)
            : base(key, defaultValue, allowNegative)
        {
            // InitializeCurrency takes only the key. defaultValue and allowNegative reach only the
            // base constructor, and Load runs after the key is initialized.
            DataManager.InitializeCurrency(key);
            Load();
        }
    }
}
