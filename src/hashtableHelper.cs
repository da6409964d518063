/*
 * Parses flat text of key/value pairs into a Hashtable. Line breaks and tabs are removed, then the
 * text is split into records on delimline and each record is split on delimval.
 */
using System;
using UnityEngine;
using System.Collections;

public class HashtableHelper : ScriptableObject
{
    public static Hashtable ParseStrToTable(string text, char delimline = '}', char delimval = '{')
    {
        Hashtable retval = new Hashtable();

        //渡された文字列の改行やタブを取り除きます
        text = text.Replace("\r", string.Empty)
                .Replace("\n", string.Empty)
                .Replace("\t", string.Empty);

        //さらに、渡された文字列をキーと値のペアごとに区切ります
        string[] linesarray = text.Split(delimline);
        //1行も入っていない場合はなにもしません
        if (linesarray.Length == 0)
        {
            return retval;
        }

        foreach (string line in linesarray)
        {
            string[] pair = line.Split(delimval);
            // Records that do not split into exactly two parts, such as an empty trailing piece,
            // are skipped; a repeated key keeps its last value.
            if (pair.Length == 2)
            {
                retval[pair[0]] = pair[1];
            }
        }
        return retval;
    }
}
