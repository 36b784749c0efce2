// Stand-in for the ZPlayerPrefs library (encrypted PlayerPrefs), a small working replacement: key
// and value are stored AES-encrypted in PlayerPrefs under a key made from the password and salt,
// so a value reads back only under the password and salt it was written with.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    static byte[] key, iv;

    public static void Initialize(string password, string salt)
    {
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes(salt), 1000, HashAlgorithmName.SHA256, 48);
        key = derived[..32];
        iv = derived[32..];
    }

    public static void SetInt(string name, int value) { PlayerPrefs.SetString(Encrypt(name), Encrypt(value.ToString())); }

    public static int GetInt(string name, int defaultValue, bool isDecrypt)
    {
        string stored = PlayerPrefs.GetString(Encrypt(name), null);
        return stored == null ? defaultValue : int.Parse(Encoding.UTF8.GetString(Aes(a => a.DecryptCbc(Convert.FromBase64String(stored), iv))));
    }

    static string Encrypt(string plain) { return Convert.ToBase64String(Aes(a => a.EncryptCbc(Encoding.UTF8.GetBytes(plain), iv))); }

    static byte[] Aes(Func<Aes, byte[]> transform)
    {
        using (Aes aes = System.Security.Cryptography.Aes.Create())
        {
            aes.Key = key;
            return transform(aes);
        }
    }
}
