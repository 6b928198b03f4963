/// <summary>
/// Names the five obstacle car kinds, matching the car prefabs Scenes builds.
/// </summary>
public enum ObstacleCarType
{
	SmallCar,
	SmallCar2,
	MiddleCar,
	MiddleCar2,
	Bus
}
