/*
 * Gives bullets a skin ID, read as BulletSkinID.Regime, which Bullet uses to choose its explosion
 * prefab.
 */
using UnityEngine;

public class BulletSkin : MonoBehaviour {
    public int SkinID
    {
        get {
            return (int)BulletSkinID.Regime;
        }
        set {
        }
    }
}
