using CloudOnce.Internal;

namespace CloudOnce.CloudPrefs
{
    /// <summary>
    /// An abstraction on top of PlayerPrefs to persist a currency locally and in the cloud.
    /// </summary>
    public sealed class CloudCurrencyInt : PersistentCurrency
    {
        /// <summary>
        /// Create a new CloudCurrencyInt with a given key name
        /// </summary>
        /// <param name="key">The PlayerPrefs key name to use</param>
        /// <param name="defaultValue">The default value of this Persistent Currency</param>
        /// <param name="allowNegative">Whether or not to allow the value to be negative</param>
        public CloudCurrencyInt(string key, int defaultValue = 0, bool allowNegative = false)
            : base(key, defaultValue, allowNegative)
        {
            // As in CloudCurrencyFloat, the key is initialized before Load runs, and the int
            // default goes to the base constructor unchanged.
            DataManager.InitializeCurrency(key);
            Load();
        }

        /// <summary>
        /// The total amount the value has been added to, persisted.
        /// </summary>
        public new int Additions
        {
            // These members hide the base ones with new. Code that holds a PersistentCurrency
            // reference therefore still gets the base values, without the int cast.
            get { return (int)base.Additions; }
        }

        /// <summary>
        /// The total amount the value has been subtracted to, persisted.
        /// </summary>
        public new int Subtractions
        {
            get { return (int)base.Subtractions; }
        }

        /// <summary>
        /// The default value
        /// </summary>
        public new int DefaultValue
        {
            get { return (int)base.DefaultValue; }
        }

        /// <summary>
        /// The persisted value
        /// </summary>
        public new int Value
        {
            // The explicit cast drops any fraction toward zero, so a stored 2.7 reads as 2 and
            // -2.7 reads as -2.
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }
}
