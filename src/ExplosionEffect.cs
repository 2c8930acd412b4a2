/*
 * Adds no behaviour: the component's Start and Update hooks are both empty.
 */
using UnityEngine;

public class ExplosionEffect : MonoBehaviour { // скрипт взрыва

	void Start () {
	}
	void Update () {
	}
}
