/*
 * Depth-first search that tries tf.Find first, then recurses into each child in order, returning
 * the first match or null.
 */
using UnityEngine;

public class TransformUtil
{
    public static Transform AdvancedFind(Transform tf, string childName)
    {
        Transform chidleTf = tf.Find(childName);

        if (!chidleTf)
        {
            for (int i = 0, len = tf.childCount; i < len; i++)
            {
                chidleTf = AdvancedFind(tf.GetChild(i), childName);
                if (chidleTf)
                    break;
            }
        }
        return chidleTf;
    }
}
