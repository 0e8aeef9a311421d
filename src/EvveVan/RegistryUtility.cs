using System;
using Microsoft.Win32;

namespace EvveVan
{
    /// <summary>
    /// Summary description for RegistryUtility.
    /// </summary>
    public class RegistryUtility
    {
        static string _SubKeyName = "SOFTWARE\\Renvivik";
        static RegistryKey _BaseRegistryKey = Registry.CurrentUser;

        /// <summary>
        /// Get the Renvivik Registry Key
        /// </summary>
        public static RegistryKey RenvivikRegistryKey
        {
            // CreateSubKey opens the subkey under the current user, creating it if absent, so
            // reads and writes work on first run. Each caller disposes the key it gets.
            get { return _BaseRegistryKey.CreateSubKey(_SubKeyName); }
        }

        /// <summary>
        /// Read the value by registry key
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static string Read(string keyName)
        {
            // Names are upper-cased here and in both writers so all three use the same value name.
            keyName = keyName.ToUpper();

            object obj;
            using (RegistryKey key = RenvivikRegistryKey)
                obj = key.GetValue(keyName);
            if (obj == null)
                return null;
            else
                return obj.ToString();
        }

        /// <summary>
        /// Read the value by registry key
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns></returns>
        public static string Read(string keyName, string defaultValue)
        {
            string result = Read(keyName);
            // An empty stored value counts as missing: the default is written back and returned.
            if (String.IsNullOrEmpty(result))
            {
                using (RegistryKey key = RenvivikRegistryKey)
                    key.SetValue(keyName.ToUpper(), defaultValue);
                return defaultValue;
            }
            else
                return result.ToString();
        }

        /// <summary>
        /// Store the value with proper key and value
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="value"></param>
        public static void Write(string keyName, string value)
        {
            using (RegistryKey key = RenvivikRegistryKey)
                key.SetValue(keyName.ToUpper(), value);
        }
    }
}
