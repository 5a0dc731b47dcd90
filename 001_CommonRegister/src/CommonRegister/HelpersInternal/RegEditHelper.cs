/*
 * Reads and writes values under HKEY_LOCAL_MACHINE, using the 64-bit registry view whenever the OS
 * is 64-bit. Devices are kept as value names under path\subkey. AddRegisteryDevice stores each
 * name AES-encrypted with key and iv, GetRegistryDevices decrypts the stored names back, and
 * RemoveRegistryDevices encrypts a name again to find the value to delete. The other helpers read,
 * set and delete plain named values. Every public method catches any exception, logs it with
 * ReginfoKey, and returns its default of an empty string, an empty array or nothing instead of
 * throwing.
 */
using CommonRegister.Helpers;
using CommonRegister.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonRegister.HelpersInternal
{
    internal class RegEditHelper
    {
        /// <summary>
        /// Shared by every encrypt and decrypt call here, so names written by AddRegisteryDevice
        /// can be read back by GetRegistryDevices and matched by RemoveRegistryDevices.
        /// </summary>
        private const string key = "YOUR_AES_KEY_16B";
        private const string iv = "YOUR_AES_IV_16BY";

        /// <summary>
        /// Builds the product's key path from the resource dictionary; for example, Brand "B" and
        /// Product "P" give Software\B\P.
        /// </summary>
        internal static string ProductInfoPath
        {
            get { return "Software\\" + ResourceDictionaryHelper.ProductInfo.Brand + "\\" + ResourceDictionaryHelper.ProductInfo.Product; }
        }

        static RegEditHelper()
        {

        }

        /// <summary>
        /// Picks the HKLM root so that reads and writes land in the 64-bit view on a 64-bit OS.
        /// Without OpenBaseKey, a 32-bit process there would be redirected to the 32-bit view.
        /// </summary>
        private static RegistryKey MyLocalMachine
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    if (Environment.Is64BitProcess)
                    {
                        return Registry.LocalMachine;
                    }
                    else
                    {
                        return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                    }
                }
                else
                {
                    return Registry.LocalMachine;
                }
            }
        }

        /// <summary>
        /// Returns the value's text, or an empty string when the key path does not exist. A missing
        /// value makes GetValue return null, so ToString throws; that failure is logged and the
        /// empty string is returned.
        /// </summary>
        public static string GetRegistryData(string path, string name)
        {
            string data = string.Empty;
            try
            {
                var openPath = MyLocalMachine.OpenSubKey(path);
                if (openPath != null)
                {
                    data = openPath.GetValue(name).ToString();
                    LogHelper.WriteLog("name:" + name + "data:" + data);
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
            return data;
        }

        /// <summary>
        /// With isCrypto false, returns the raw value names of path\subkey; otherwise it returns
        /// their decrypted forms. An empty subkey, or a path or subkey that does not exist, gives
        /// an empty array.
        /// </summary>
        public static string[] GetRegistryDevices(string path, string subkey, bool isCrypto = true)
        {
            string[] value = new string[0];
            try
            {
                if (string.IsNullOrEmpty(subkey))
                {
                    return value;
                }
                RegistryKey openPath = MyLocalMachine.OpenSubKey(path);
                if (openPath != null)
                {
                    openPath = openPath.OpenSubKey(subkey);
                }
                if (openPath != null)
                {
                    if (!isCrypto)
                    {
                        value = openPath.GetValueNames();
                        return value;
                    }
                    string[] systemInfo = openPath.GetValueNames();
                    List<string> listInfo = new List<string>();
                    for (int i = 0; i < systemInfo.Length; i++)
                    {
                        string item = systemInfo[i];
                        var plain = ConvertHelper.AesDecrypt(item, key, iv);
                        // A name whose decryption equals the name itself is left out, so only
                        // names that decode to different text are returned.
                        if (item != plain)
                        {
                            listInfo.Add(plain);
                        }
                    }
                    value = listInfo.ToArray();
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
            return value;
        }

        /// <summary>
        /// Creates path and subkey if needed and stores the encrypted name as a value name with
        /// data true, so the name itself carries the device. A blank subkey writes directly under
        /// path.
        /// </summary>
        public static void AddRegisteryDevice(string path, string subkey, string name)
        {
            string fingerPrint = default(string);
            try
            {
                RegistryKey openPath = MyLocalMachine.CreateSubKey(path);
                if (openPath != null)
                {
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        openPath = openPath.CreateSubKey(subkey);

                    }
                    if (openPath != null)
                    {
                        fingerPrint = ConvertHelper.AesEncrypt(name, key, iv);
                        openPath.SetValue(fingerPrint, true);
                        LogHelper.WriteLog("AddRegisteryDevice fingerPrint:" + fingerPrint);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
        }

        /// <summary>
        /// Deletion finds the value only when AesEncrypt turns name into the same text it produced
        /// in AddRegisteryDevice. CreateSubKey is used even here, so a missing path is created
        /// before the delete is tried.
        /// </summary>
        public static void RemoveRegistryDevices(string path, string subkey, string name)
        {
            string fingerPrint = default(string);
            try
            {
                RegistryKey privateKey = MyLocalMachine.CreateSubKey(path);
                if (privateKey != null)
                {
                    fingerPrint = ConvertHelper.AesEncrypt(name, key, iv);

                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        privateKey = privateKey.CreateSubKey(subkey);
                    }
                    // Without the throwOnMissing flag, a value that is not present raises an
                    // exception, which the catch logs.
                    privateKey.DeleteValue(fingerPrint);
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
        }

        /// <summary>
        /// Writes value under path, or under path\subkey when subkey is not blank, creating both
        /// keys as needed. The registry value kind is inferred from the runtime type of value.
        /// </summary>
        public static void SetRegistryData(string path, string name, object value, string subkey = "")
        {
            try
            {
                RegistryKey privateKey = MyLocalMachine.CreateSubKey(path);
                if (privateKey != null)
                {
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        privateKey = privateKey.CreateSubKey(subkey);
                    }
                    if (privateKey != null)
                    {
                        privateKey.SetValue(name, value);
                        LogHelper.WriteLog("name:" + name + "value:" + value);
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
        }

        /// <summary>
        /// Deletes each listed value and passes over names that are not present. An exception stops
        /// the loop and is logged, so any names after it are left in place; a null names sequence
        /// also ends up in the catch.
        /// </summary>
        public static void DeleteRegistryData(string path, IEnumerable<string> names, string subkey = "")
        {
            try
            {
                RegistryKey privateKey = MyLocalMachine.CreateSubKey(path);
                if (privateKey != null)
                {
                    if (!string.IsNullOrWhiteSpace(subkey))
                    {
                        privateKey = privateKey.CreateSubKey(subkey);

                    }
                    foreach (var name in names)
                    {
                        privateKey.DeleteValue(name, false);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog(RegEditHelper.ReginfoKey, e);
            }
        }

        /// <summary>
        /// Passed as the first argument of every WriteExceptionLog call in this class.
        /// </summary>
        internal static readonly string ReginfoKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent\\Post Platform";
    }
}
