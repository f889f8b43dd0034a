/// <summary>
/// Four level kinds: DriftBurner, DriftParking, Track and Tutorial, numbered zero to three.
/// </summary>
public enum LevelType
{
	DriftBurner,
	DriftParking,
	Track,
	Tutorial
}
