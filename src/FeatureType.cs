/// <summary>
/// The values of FeatureControllerScript.feature; 0 means none is running.
/// </summary>
public static class FeatureType {
	public const int SlowMotion = 1;
	public const int HalfSpawn = 2;
}
