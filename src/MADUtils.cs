using System;
using UnityEngine;

public static class MADUtils
{
    // Calls add_ once per data row of a comma separated table; the first line is the column header.
    public static void CSVLoad(TextAsset csv_, Action<string[]> add_)
    {
        CSVLoad_Text(csv_.text, add_);
    }

    public static void CSVLoad_Text(string text_, Action<string[]> add_)
    {
        string[] lines = text_.Split('\n');

        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Length == 0)
            {
                continue;
            }
            add_(line.Split(','));
        }
    }
}
