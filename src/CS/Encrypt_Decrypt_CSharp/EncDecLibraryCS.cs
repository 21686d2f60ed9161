/*
 * Builds a query-string fragment holding a random number and a check value hashed from it, and
 * splits a string with a two-hex-digit length prefix into its embedded key and remaining text.
 * GetKey and GetCipertext read the same prefix.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class Encryption_DecryptionCS
{
    public static string SetUrlParams()
    {
        int val;
        using (RandomNumberGenerator rd = RandomNumberGenerator.Create())
        {
            byte[] bytes = new byte[4];
            rd.GetBytes(bytes);
            // Remainder by 999 keeps the value in 0 to 998.
            val = (int)(BitConverter.ToUInt32(bytes, 0) % 999);
        }
        string clearTextValue = val + "SALT_PLACEHOLDER" + DateTime.Now.ToString("MMdd");
        string checkValue = MD5Encryption(clearTextValue);
        return "&c_param=" + val.ToString() + "&c_result=" + checkValue;
    }

    private static string MD5Encryption(string cleartext)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(cleartext));
        md5.Clear();
        string str = "";
        for (int x = 0; x < hash.Length; x++)
        {
            str += Convert.ToString(hash[x], 16).PadLeft(2, '0');
        }
        // Takes 16 of the 32 hex characters, starting at index 6, then appends month and day,
        // giving 20 characters.
        return str.PadLeft(32, '0').Substring(6, 16) + DateTime.Now.ToString("MMdd");
    }

    public static string GetKey(string cipertext)
    {
        // A prefix "0C" gives keylen 12, so the key is characters 2 to 13.
        int keylen = System.Convert.ToInt32(cipertext.Substring(0, 2), 16);
        String key = cipertext.Substring(2, keylen);
        byte[] bKey = System.Convert.FromBase64String(key);
        key = Encoding.Default.GetString(bKey);
        // The key is Base64-decoded a second time.
        bKey = System.Convert.FromBase64String(key);
        key = Encoding.Default.GetString(bKey);
        return key;
    }

    public static string GetCipertext(string text)
    {
        int keylen = System.Convert.ToInt32(text.Substring(0, 2), 16);
        // Skips the two prefix characters plus the key.
        return text.Substring(keylen + 2);
    }
}
