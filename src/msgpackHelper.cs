/*
 * Wraps MsgPack ObjectPacker to turn objects into bytes and back, and to write or read those bytes
 * as a file under the persistent data path. UserData uses only Pack and UnPack and stores the
 * bytes through its own serializer file; Save and Load here write straight to disk.
 */
using System;
using System.IO;
using UnityEngine;
using System.Security.Cryptography;

public class MsgPackHelper
{
    static byte[] DesKey;
    static byte[] DesIV;

    /// <summary>
    /// Key and IV come from a new TripleDES provider, so they are random for each process and are
    /// not stored anywhere.
    /// </summary>
    static MsgPackHelper ()
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider ();
        DesKey = des.Key;
        DesIV = des.IV;
    }

    public static byte[] Pack (object value)
    {
        MsgPack.ObjectPacker packer = new MsgPack.ObjectPacker ();
        return packer.Pack (value);
    }

    public static void Save (string path, object value)
    {
        byte[] _packdata = Pack (value);

        File.WriteAllBytes (Application.persistentDataPath + "/" + path, _packdata);
        Debug.Log ("Saved MsgPack " + Application.persistentDataPath + "/" + path);
    }

    public static object UnPack (byte[] bytes, Type type)
    {
        MsgPack.ObjectPacker packer = new MsgPack.ObjectPacker ();
        // Unpack takes the target type first and the bytes second.
        return packer.Unpack (type, bytes);

    }

    public static object Load (string path, Type type)
    {
        // データへのフルパスを生成
        // データが存在しない場合はなにもしない
        if (!File.Exists(Application.persistentDataPath + "/" + path))
        {
            // A missing file gives null, so callers have to cast the result and check it for null.
            return null;
        }
        byte[] _packdata = File.ReadAllBytes(Application.persistentDataPath + "/" + path);
        Debug.Log ("Loaded MsgPack " + Application.persistentDataPath + "/" + path);
        return UnPack (_packdata, type);

    }
}
