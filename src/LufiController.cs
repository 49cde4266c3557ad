using UnityEngine;

/// <summary>
/// Lufi on the target: TargetAI tells it the direction, a turn and a stop at a bound; a caught
/// Kaboom takes from its Health.
/// </summary>
public class LufiController : MonoBehaviour {
	public int Health = 100;
	public bool direction;
	public bool changed;
	public bool stopped;
}
