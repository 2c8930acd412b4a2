using UnityEngine;

/// <summary>
/// The level's state: shock counts a hit into collshock only while wind (the level won) is false.
/// </summary>
public class levcontroll : MonoBehaviour { // скрипт контроля уровня
	public bool wind; // уровень пройден
	public int collshock; // число ударов за уровень
}
