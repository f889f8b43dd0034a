/// <summary>
/// Index of a car's tunable values in Car.carStats.
/// </summary>
public enum CarStatEnum
{
	FrontGrip,
	RearGrip,
	Brakes,
	NegativeComber,
	SteerMax,
	Motor
}
