/*
 * Builds a jar:file URL to the assets folder inside Application.dataPath.
 */
using UnityEngine;

public class PathUtils
{
    public static string StreamingAssetsPath =
        "jar:file://" + Application.dataPath + "!/assets/";
}
