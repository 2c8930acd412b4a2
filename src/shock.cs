/*
 * Tints the sprite, plays a sound and counts a shock when a collision is hard enough, then ignores
 * further hits for trel seconds before restoring the colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shock : MonoBehaviour {

	public  bool shocktrue;
	public bool gamecompl;
	public Color shockcol;
	public Color normcol;
	public int colshock;
	public GameObject levcontrol;
	public AudioClip shocksoundl;
	public Transform crow;
	public float trel = 1f;
	public float sill2 = 7f;
	public float ImpactThreshold = 200f;


	IEnumerator reload(float trel)
	{
		// Cleared before the wait so collisions during it start no second coroutine.
		shocktrue = false;
		gameObject.GetComponent<SpriteRenderer>().color = shockcol;
		if (levcontrol.GetComponent<levcontroll>().wind == false) {
			levcontrol.GetComponent<levcontroll>().collshock += 1;
		}
		colshock += 1;
		AudioSource.PlayClipAtPoint(shocksoundl, transform.position, 100);
		yield return new WaitForSeconds(trel);
		gameObject.GetComponent<SpriteRenderer>().color = normcol;
		shocktrue = true;
	}
	void OnCollisionEnter2D (Collision2D tnt){
		// With sill2 7 and ImpactThreshold 200, the relative speed must reach about 28.6.
		if (tnt.relativeVelocity.magnitude * sill2 >= ImpactThreshold && shocktrue == true) {
			StartCoroutine(reload(trel));
		}

	}
	void Start () {
		levcontrol = GameObject.Find("levelcontrol");
	}
	
	void Update () {
	
	}
}
