using UnityEngine;

/// <summary>
/// The flip panel's switch: FlipScorer counts flips in mode 1 only while game is true.
/// </summary>
public class commonbt : MonoBehaviour { // скрипт панели трюков
	public bool game; // идет ли игра
}
