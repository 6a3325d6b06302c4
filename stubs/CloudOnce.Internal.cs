// Stand-in for CloudOnce.Internal, written from what CloudPrefs and Achievements call. There is no
// cloud service here: every value persists locally through PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

namespace CloudOnce.Internal
{
    public enum PersistenceType
    {
        Local,
        Cloud
    }

    public class PersistentValue<T>
    {
        private readonly Func<string, T> _getter;
        private readonly Action<string, T> _setter;
        private T _value;

        public PersistentValue(string key, PersistenceType persistenceType, T value, T defaultValue,
            Func<string, T> getter, Action<string, T> setter)
        {
            Key = key;
            _value = value;
            _getter = getter;
            _setter = setter;
        }

        public string Key { get; }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _setter(Key, value);
            }
        }

        public void Load()
        {
            _value = _getter(Key);
        }
    }

    // A currency: its default plus what was added less what was subtracted, the two totals persisted.
    public class PersistentCurrency
    {
        public PersistentCurrency(string key, float defaultValue, bool allowNegative)
        {
            Key = key;
            DefaultValue = defaultValue;
            AllowNegative = allowNegative;
        }

        public string Key { get; }
        public float DefaultValue { get; }
        public bool AllowNegative { get; }
        public float Additions { get; private set; }
        public float Subtractions { get; private set; }

        public float Value
        {
            get { return DefaultValue + Additions - Subtractions; }
            set
            {
                var change = (AllowNegative ? value : Math.Max(value, 0f)) - Value;
                if (change > 0)
                {
                    Additions += change;
                }
                else
                {
                    Subtractions -= change;
                }
                DataManager.SetFloat(Key + ".Additions", Additions);
                DataManager.SetFloat(Key + ".Subtractions", Subtractions);
            }
        }

        public void Load()
        {
            Additions = DataManager.GetFloat(Key + ".Additions");
            Subtractions = DataManager.GetFloat(Key + ".Subtractions");
        }
    }

    // Keeps the values under "CloudOnce." keys in PlayerPrefs. Initializing leaves a key that is
    // there already as it is.
    public static class DataManager
    {
        private const string Prefix = "CloudOnce.";

        public static void InitializeBool(string key, PersistenceType persistenceType, bool value)
        {
            Initialize(key, value.ToString());
        }

        public static void InitializeDateTime(string key, PersistenceType persistenceType, DateTime value)
        {
            Initialize(key, value.ToBinary().ToString());
        }

        public static void InitializeCurrency(string key)
        {
            Initialize(key + ".Additions", "0");
            Initialize(key + ".Subtractions", "0");
        }

        public static bool GetBool(string key)
        {
            return bool.Parse(PlayerPrefs.GetString(Prefix + key));
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetString(Prefix + key, value.ToString());
        }

        public static DateTime GetDateTime(string key)
        {
            return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(Prefix + key)));
        }

        public static void SetDateTime(string key, DateTime value)
        {
            PlayerPrefs.SetString(Prefix + key, value.ToBinary().ToString());
        }

        public static float GetFloat(string key)
        {
            return float.Parse(PlayerPrefs.GetString(Prefix + key), CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetString(Prefix + key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        private static void Initialize(string key, string value)
        {
            if (!PlayerPrefs.HasKey(Prefix + key))
            {
                PlayerPrefs.SetString(Prefix + key, value);
            }
        }
    }

    // An achievement under its internal name and its platform ID. No achievement service is here.
    public class UnifiedAchievement
    {
        public UnifiedAchievement(string internalId, string id)
        {
            InternalId = internalId;
            ID = id;
        }

        public string InternalId { get; }
        public string ID { get; }
    }
}
