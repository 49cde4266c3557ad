/// <summary>
/// The Kaboom popup; probe works as in PointScript.
/// </summary>
public class KaboomScript : PointScript {
}
