/// <summary>
/// Food kinds, used as ints and as keys of MapManager's food count table.
/// </summary>
public enum FoodType {
	// GameData.FoodType_Normal
	WeightAdd = 1,
	// The pieces a hit tank drops, the "+N" pickup (GameData.FoodType_TankPiece).
	SpeedUp = 2,
	// Dropped behind a boosting tank.
	VolumeReduce = 3,
}
