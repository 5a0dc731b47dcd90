/*
 * Provides change-notifying base types and a helper that decides whether the application runs in a
 * test environment. ThreadSafeCollection bulk-adds items to an observable collection and raises a
 * single Reset notification. ContextBase raises PropertyChanged with the calling member's name.
 * ContextHelper.IsTestEnv reads a marker file beside the application and compares its text with
 * the AES-CBC, Base64 encryption of a library's file version, which AesEncrypt produces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Text;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;

namespace IxdeNia.Helpers.Context
{
    public class ThreadSafeCollection<T> : ObservableCollection<T>
    {
        private static object lockobj = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("AddRange collection exception: collection is null!");
            }
            foreach (var v in collection)
            {
                // Adding to Items directly skips ObservableCollection's per-item CollectionChanged
                // events, so listeners receive only the one Reset below; an empty input still
                // raises that Reset.
                this.Items.Add(v);
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public class ContextBase : INotifyPropertyChanged
    {
        /// <summary>
        /// occurred when value change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// invoke when value changed
        /// </summary>
        /// <param name="propertyName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    internal class ContextHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTestEnv()
        {
            try
            {
                // The marker file is looked up in the application base directory; if it is absent
                // the method returns false.
                string pathtest = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "0654A2A8-FF78-4D20-9B66-02D6B9D08CF9");
                if (File.Exists(pathtest))
                {
                    string info = File.ReadAllText(pathtest);
                    string verinfo = AesEncrypt(FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TS.Base.dll")).FileVersion, "bac@Dotc@n>?ssss", "jkleMdcl(*%$#@!x");
                    // The comparison is exact and case-sensitive, so a trailing newline in the
                    // file makes the check fail.
                    if (info == verinfo)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                // Any exception, such as a missing version library, is treated as not being a test
                // environment.
                return false;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AesEncrypt(string value, string key = "YOUR_AES_KEY_16B", string iv = "YOUR_AES_IV_16B!")
        {
            try
            {
                // Null or empty input returns an empty string before any key validation.
                if (string.IsNullOrEmpty(value))
                {
                    return string.Empty;
                }
                if (key == null)
                {
                    throw new Exception("key can not be null");
                }
                // Length is counted in characters; 16, 24 or 32 select AES-128, -192 or -256 only
                // when every character encodes to one UTF-8 byte.
                if (key.Length != 16 && key.Length != 24 && key.Length != 32)
                {
                    throw new Exception("key length need be 16,24 or 32");
                }
                // A null or empty IV is allowed and is replaced below by the key's first 16
                // characters.
                if (string.IsNullOrEmpty(iv) == false && iv.Length < 16)
                {
                    throw new Exception("iv length need ge 16");
                }
                byte[] keyArray = UTF8Encoding.UTF8.GetBytes(key);
                byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(value);
                using (RijndaelManaged rDel = new RijndaelManaged())
                {
                    rDel.IV = string.IsNullOrEmpty(iv) ? UTF8Encoding.UTF8.GetBytes(key.Substring(0, 16)) : UTF8Encoding.UTF8.GetBytes(iv);
                    rDel.Key = keyArray;
                    rDel.Mode = System.Security.Cryptography.CipherMode.CBC;
                    rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                    ICryptoTransform cTransform = rDel.CreateEncryptor();
                    // PKCS7 always adds 1 to 16 padding bytes, so a 10-byte value encrypts to 16
                    // bytes (24 Base64 characters) and a 16-byte value to 32 bytes (44
                    // characters).
                    byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }
            catch
            {
                // Any failure, including the validation exceptions above, returns the input text
                // unchanged instead of propagating.
                return value;
            }
        }
    }
}
