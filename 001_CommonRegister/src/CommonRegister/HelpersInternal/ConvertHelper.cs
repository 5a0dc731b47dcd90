/*
 * Wraps Newtonsoft JSON, AES-CBC with PKCS7 padding over Base64 text, a WMI lookup of the machine
 * UUID, and a pass-through of result codes. Encrypt and Decrypt pin the key and IV to the class
 * constants. EncryptObject chains SerializeObject then Encrypt, and DecrypteObject chains Decrypt
 * then DeserializeObject. The AES helpers catch every exception: empty input gives an empty string
 * and any failure hands back the input unchanged. The account server stub decrypts login bodies
 * with the same key and IV.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 序列化、加解密与机器标识
    /// </summary>
    internal static class ConvertHelper
    {
        /// <summary>
        /// 与账号服务器约定的固定密钥
        /// </summary>
        private const string FixedKey = "Cr#2019@AcntSvr!";
        /// <summary>
        /// Key and IV are each 16 ASCII characters, so each becomes 16 UTF-8 bytes: an AES-128 key
        /// and one block-sized IV.
        /// </summary>
        private const string FixedIv = "Cr$Iv@AcntSvr#16";

        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// AES-CBC 加密，失败时返回原文
        /// </summary>
        public static string AesEncrypt(string value, string key, string iv)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return string.Empty;
                }
                // CreateAes runs inside the try, so a null key or a key of bad length also ends in
                // returning the input rather than an exception.
                using (Aes aes = CreateAes(key, iv))
                {
                    byte[] toEncryptArray = Encoding.UTF8.GetBytes(value);
                    byte[] resultArray = aes.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                    // The output covers whole 16-byte blocks. For example, a 5-byte UTF-8 text
                    // pads to 16 bytes, which gives 24 Base64 characters.
                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }
            catch
            {
                return value;
            }
        }

        /// <summary>
        /// AES-CBC 解密，失败时返回原文
        /// </summary>
        public static string AesDecrypt(string value, string key, string iv)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return string.Empty;
                }
                using (Aes aes = CreateAes(key, iv))
                {
                    // Text that is not Base64 throws here and comes back unchanged, which is how
                    // Decrypt passes plain text through. Bytes that are not whole 16-byte blocks
                    // fail in TransformFinalBlock and are returned the same way.
                    byte[] toDecryptArray = Convert.FromBase64String(value);
                    byte[] resultArray = aes.CreateDecryptor().TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
                    return Encoding.UTF8.GetString(resultArray);
                }
            }
            catch
            {
                return value;
            }
        }

        private static Aes CreateAes(string key, string iv)
        {
            if (key == null)
            {
                throw new Exception("key can not be null");
            }
            // Length is counted in characters, but the key is used as UTF-8 bytes. A 16-character
            // key with non-ASCII characters therefore yields more than 16 bytes, and the Key
            // setter throws.
            if (key.Length != 16 && key.Length != 24 && key.Length != 32)
            {
                throw new Exception("key length need be 16,24 or 32");
            }
            // Only the lower bound is checked here. The Aes IV setter accepts just one 16-byte
            // block, so a longer iv also ends in an exception, which the callers catch.
            if (string.IsNullOrEmpty(iv) == false && iv.Length < 16)
            {
                throw new Exception("iv length need ge 16");
            }
            Aes aes = Aes.Create();
            // With a null or empty iv the first 16 key characters serve as IV. For example, a
            // 32-character key gives its first half as IV.
            aes.IV = string.IsNullOrEmpty(iv) ? Encoding.UTF8.GetBytes(key.Substring(0, 16)) : Encoding.UTF8.GetBytes(iv);
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        /// <summary>
        /// 用固定密钥加密
        /// </summary>
        public static string Encrypt(string value)
        {
            return AesEncrypt(value, FixedKey, FixedIv);
        }

        /// <summary>
        /// 用固定密钥解密，不是密文时返回原文
        /// </summary>
        public static string Decrypt(string value)
        {
            return AesDecrypt(value, FixedKey, FixedIv);
        }

        public static string EncryptObject(object obj)
        {
            return Encrypt(SerializeObject(obj));
        }

        public static T DecrypteObject<T>(string value)
        {
            return DeserializeObject<T>(Decrypt(value));
        }

        /// <summary>
        /// Plain Base64 of the UTF-8 bytes, with no encryption. Null and empty input both give an
        /// empty string.
        /// </summary>
        public static string ToBase64String(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        /// <summary>
        /// 本机标识（主板 UUID）
        /// </summary>
        public static string GetComputerUUID()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // Returns on the first row WMI yields. A row with a null UUID gives an
                        // empty string.
                        return mo["UUID"]?.ToString() ?? string.Empty;
                    }
                }
            }
            catch
            {
            }
            // Reached when the query yields no rows or WMI throws.
            return string.Empty;
        }

        /// <summary>
        /// 服务器返回码转本库的结果码（两者一致）
        /// </summary>
        public static int ConvertHttpCode(int code)
        {
            // Returns the code unchanged, so server and library codes share one numbering.
            return code;
        }
    }
}
