/*
 * Hashes the UTF-8 bytes of a string with MD5 and returns the hash as lowercase hex.
 */
using System;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class StringHelper : ScriptableObject
{
    public static string MD5(string strToEncrypt)
    {
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        // ハッシュ値を計算する
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // 文字列
        string hashString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte is padded to two digits, for example 0x0a becomes 0a, so 16 bytes always
            // make 32 characters.
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }

}
