using UnityEngine;
using System.Collections;

/// <summary>
/// Flips the sprite renderer on and off every trel seconds, optionally destroying the object after
/// dest seconds.
/// </summary>
public class BlinkingSprite : MonoBehaviour { // скрипт мигающего объекта
	public float trel; // время перезарядки моргания
	public int SpareCounter; // счетчик 
	public float dest; // время, через которое объект уничтожается
	public int VisibilityToggle=1; // индикатор моргания, чтоб попеременно включать и выключать объект

	void Start ()
	{ // начальное значение
		// Zero or a negative dest means the object is never destroyed by this script.
		if (dest > 0) { // включается таймер уничтожения
			Destroy (gameObject, dest);
		}
		StartCoroutine (blink(trel));//включается корутина моргания объекта 
	}
	/// <summary>
	/// Each pass starts a fresh coroutine rather than looping; with trel of zero it waits one frame
	/// per pass, so it blinks every frame.
	/// </summary>
	IEnumerator blink(float trel)
	{ // объект затухает на время, равное времени перезарядки
		// Starting from 1, the first flip gives -1, so the sprite is shown first and hidden on the
		// next pass.
		VisibilityToggle = VisibilityToggle * -1;
		if (VisibilityToggle == 1) {
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		}
		if (VisibilityToggle == -1) {
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		}
		yield return new WaitForSeconds (trel);
		// после прохождения конкретного количества времени корутина включается с начала
		StartCoroutine (blink (trel));
	}
	void Update () 
	{
		
	}

}
