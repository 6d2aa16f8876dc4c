/*
 * readLines splits on newline and trims each line, which also drops carriage returns. splitLine
 * returns null for one character or less, e.g. "a,b" gives [a, b].
 */
using UnityEngine;
using System.Collections.Generic;

public class TxtParser
{
    public static string[] readLines(string content)
    {
        string[] lines = content.Split('\n');

        for (int i = 0; i < lines.Length; i++)
            lines[i] = lines[i].Trim();

        return lines;
    }

    public static List<string> splitLine(string content)
    {
        if (content.Length > 1)
        {
            return new List<string>(content.Split(','));
        }

        return null;
    }

    public static List<string> readArray(string content)
    {
        List<string> list = new List<string>(content.Split(';'));
        return list;
    }
}
