/*
 * Prints the library's URL parameter string, then for each command-line argument prints the key
 * and the cipher text the library extracts from it.
 */
#:project ../Encrypt_Decrypt_CSharp
using System;

public class Example
{
    public static void Main(string[] args)
    {
        Console.WriteLine(Encryption_DecryptionCS.SetUrlParams());
        foreach (string text in args)
        {
            Console.WriteLine("key: " + Encryption_DecryptionCS.GetKey(text));
            Console.WriteLine("cipher text: " + Encryption_DecryptionCS.GetCipertext(text));
        }
    }
}
