/*
 * Turns an object's public properties into a URL-safe token and back. Properties become a
 * "?"-prefixed query string, each byte is XORed with a repeating key from app settings, and the
 * result is Base64-encoded twice, then URL-encoded. DecryptQueryString reverses these steps with
 * the same key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Transactions;
using System.Web;

public class UrlEncryptor
{ 
    // Llave de las ligas, de Web.config
    static readonly string llave = System.Configuration.ConfigurationManager.AppSettings["LlaveLigas"];

    public string EncryptedQueryString { get; set; }

    public UrlEncryptor(object parameters)
    {
        // Null parameters give an empty dictionary, so the token encodes just "?".
        var dictionaryParameters = ObjectToDictionary(parameters);

        EncryptedQueryString = EncryptQueryString(dictionaryParameters);
    }

    private Dictionary<string, string> ObjectToDictionary(object parameters)
    {
        var dictionary = new Dictionary<string, string>();

        if (parameters != null)
        {
            foreach (var prop in parameters.GetType().GetProperties())
            {
                string key = prop.Name;
                // Null property values become empty strings, so "a=" is still emitted.
                string value = prop.GetValue(parameters)?.ToString() ?? string.Empty;
                dictionary[key] = value;
            }
        }
        return dictionary;
    }

    public static string EncryptQueryString(Dictionary<string, string> parameters)
    {
        StringBuilder queryString = new StringBuilder("?");

        foreach (var param in parameters)
        {
            queryString.Append(
           HttpUtility.UrlEncode(param.Key) + "=" + HttpUtility.UrlEncode(param.Value) + "&");
        }

        // Only the final separator is trimmed, e.g. {a:1,b:2} gives "?a=1&b=2".
        var rawQueryString = queryString.ToString().TrimEnd('&');
        var key = llave;

        var encryptedString = SimpleXOREncryption.Encrypt(rawQueryString, key);

        // Encrypt already returns Base64; encoding that text again, then URL-encoding, escapes
        // '+', '/' and '='.
        var encryptedUrlString = HttpUtility.UrlEncode(Convert.ToBase64String(Encoding.UTF8.GetBytes(encryptedString)));

        return encryptedUrlString;
    }

    public static string DecryptQueryString(string encryptedQueryString)
    {
        var key = llave;

        // Mirrors EncryptQueryString in reverse, yielding the inner Base64 text that Decrypt
        // expects.
        string encryptedBase64String = Encoding.UTF8.GetString(Convert.FromBase64String(HttpUtility.UrlDecode(encryptedQueryString)));

        var decryptedString = SimpleXOREncryption.Decrypt(encryptedBase64String, key);

        return decryptedString;
    }
}

public class SimpleXOREncryption
{
    public static string Encrypt(string text, string key)
    {
        byte[] textBytes = Encoding.UTF8.GetBytes(text);
        byte[] keyStream = Encoding.UTF8.GetBytes(key);

        byte[] encrypted = new byte[textBytes.Length];
        for (int i = 0; i < textBytes.Length; i++)
        {
            // The key repeats, e.g. with a 3-byte key, byte index 3 uses key index 0; XORing again
            // restores the input, so Decrypt repeats this loop.
            encrypted[i] = (byte)(textBytes[i] ^ keyStream[i % keyStream.Length]);
        }

        return Convert.ToBase64String(encrypted);
    }

    public static string Decrypt(string encryptedText, string key)
    {
        byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
        byte[] keyStream = Encoding.UTF8.GetBytes(key);

        byte[] decrypted = new byte[encryptedBytes.Length];
        for (int i = 0; i < encryptedBytes.Length; i++)
        {
            decrypted[i] = (byte)(encryptedBytes[i] ^ keyStream[i % keyStream.Length]);
        }

        // With a different key, invalid UTF-8 decodes to replacement characters rather than
        // throwing.
        return Encoding.UTF8.GetString(decrypted);
    }
}
