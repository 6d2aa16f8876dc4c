/// <summary>
/// Bullet skins, keys of MapManager's bullet effect table.
/// </summary>
public enum BulletSkinID {
	Regime = 1,
}
