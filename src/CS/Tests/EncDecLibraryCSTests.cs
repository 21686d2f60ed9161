/*
 * xUnit tests of the library's static methods. One checks that c_result is rebuilt from c_param,
 * the salt string and today's MMdd date. The other checks that a length-prefixed, twice
 * Base64-encoded key is split from the trailing cipher text.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class EncDecLibraryCSTests
{
    [Fact]
    public void SetUrlParamsChecksParamWithSaltAndDate()
    {
        Match m = Regex.Match(Encryption_DecryptionCS.SetUrlParams(), "^&c_param=(\\d+)&c_result=(\\w+)$");
        Assert.True(m.Success);
        Assert.InRange(int.Parse(m.Groups[1].Value), 0, 998);
        string date = DateTime.Now.ToString("MMdd");
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(m.Groups[1].Value + "SALT_PLACEHOLDER" + date));
        Assert.Equal(Convert.ToHexStringLower(hash).Substring(6, 16) + date, m.Groups[2].Value);
    }

    [Fact]
    public void GetKeyAndGetCipertextSplitReceivedText()
    {
        string key = Convert.ToBase64String(Encoding.UTF8.GetBytes("secret"));
        key = Convert.ToBase64String(Encoding.UTF8.GetBytes(key));
        // The prefix is the key length as two hex digits: twice-encoded "secret" is 12 characters,
        // so the text starts with "0c".
        string text = key.Length.ToString("x2") + key + "CIPHER";
        Assert.Equal("secret", Encryption_DecryptionCS.GetKey(text));
        Assert.Equal("CIPHER", Encryption_DecryptionCS.GetCipertext(text));
    }
}
