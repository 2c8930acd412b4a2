using UnityEngine;
using System.Collections;

/// <summary>
/// A charge that explodes on a hard hit or a tap, pushing tagged players and cars within range with
/// an impulse that shrinks with distance.
/// </summary>
public class ExplosiveCharge : MonoBehaviour { // скрипт объекта-динамита

	//файл, описывающий поведение динамита

	public float sill2; // чувствительность динамита к силе соударения
	public float ImpactThreshold; // минимальная сила, при которой взрывается объект
	public bool expl; // индикатор взрыва
	public bool IsReloaded; // индикатор перезарядки на "обонятельном" детекторе
	public float trel; // время возврата динамита
	public Transform EffectPrefab; // префаб взрыва
	public AudioClip boomsound; // звук взрыва
	public GameObject[] obj; // массив машин
	public GameObject[] PlayerObjects; // массив игроков
	public float ksil; // сила взрыва для игрока
	public float ksilm; // сила взрыва для машины
	public float minr; // параметр, определяющий радиус взрыва
	public float distance; // дистанция от текущего объекта до игрока/машины
	public float radiuse; // макс дистанция для "обонятельного" детектора

	void Start () {
	}
	/// <summary>
	/// Destroying the object also stops this coroutine, so the step after Destroy is not reached.
	/// </summary>
	IEnumerator reload(float trel){ // процес перезарядки динамитной шашки после касания с игроком или машиной
		AudioSource.PlayClipAtPoint (boomsound, transform.position,1e13f);
		IsReloaded = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.transform.GetChild(0).gameObject.GetComponent<PointEffector2D>().enabled = true;
		gameObject.transform.GetChild(0).gameObject.GetComponent<CircleCollider2D>().enabled = true;
		// The effect is spawned at ten times the charge's scale, e.g. a scale of 0.5 gives 5.
		Transform effect = Instantiate (EffectPrefab, gameObject.transform.position, transform.rotation);
		effect.gameObject.transform.localScale =gameObject.transform.localScale*10;
		yield return new WaitForSeconds (trel); 
		Destroy (gameObject);
		IsReloaded = true;
	}

	void OnCollisionEnter2D(Collision2D tnt){ // взрыв при соударении с разогнаным объектом
		// Explodes when relative speed times sill2 reaches ImpactThreshold, e.g. a speed of 8 with
		// sill2 0.5 against a threshold of 4 explodes.
		if (tnt.relativeVelocity.magnitude * sill2 >= ImpactThreshold) {
			AudioSource.PlayClipAtPoint (boomsound, transform.position,1e13f);
			Transform effect = Instantiate (EffectPrefab, gameObject.transform.position, transform.rotation);
			effect.gameObject.transform.localScale =gameObject.transform.localScale*10; // эффект взрыва
			// Targets are searched again on every explosion, so objects spawned after Start are
			// included.
			obj = GameObject.FindGameObjectsWithTag ("car"); // машины
			PlayerObjects = GameObject.FindGameObjectsWithTag ("Player"); // игроки
			for (int i = 0; i < PlayerObjects.Length; i++) { // взаимодействие взрыва с игроком
				if (PlayerObjects [i].GetComponent<Rigidbody2D> ()) {
					float distance = Vector2.Distance (gameObject.transform.position, PlayerObjects [i].transform.position);
					// The radius is minr times radiuse, e.g. 2 and 3 give 6 units.
					if (Vector2.Distance (gameObject.transform.position, PlayerObjects [i].transform.position) < minr * radiuse) {
						// The offset has length equal to distance, so dividing by distance leaves
						// an impulse of about ksil wherever the target lies inside the radius; a
						// target exactly at the charge gives a zero offset divided by zero.
						PlayerObjects [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2 (PlayerObjects [i].transform.position.x - gameObject.transform.position.x, PlayerObjects [i].transform.position.y - gameObject.transform.position.y) * ksil / distance, ForceMode2D.Impulse);
					}
				}
			}
			for (int i = 0; i < obj.Length; i++) { // взаимодействие взрыва с машиной
				if (obj [i].GetComponent<Rigidbody2D> ()) {
					float distance = Vector2.Distance (gameObject.transform.position, obj [i].transform.position);
					if (Vector2.Distance (gameObject.transform.position, obj [i].transform.position) < minr * radiuse) {
						obj [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2 (obj [i].transform.position.x - gameObject.transform.position.x, obj [i].transform.position.y - gameObject.transform.position.y) * ksilm / distance, ForceMode2D.Impulse);
					}
				}
			}
			Destroy (gameObject);
		}
	}


	/// <summary>
	/// A tap gives the same blast as a hard impact, with no speed check.
	/// </summary>
	void OnMouseDown(){ // взрыв при нажатии на динамитную кнопку
		AudioSource.PlayClipAtPoint (boomsound, transform.position,1e13f);
		Transform effect = Instantiate (EffectPrefab, gameObject.transform.position, transform.rotation);
		effect.gameObject.transform.localScale =gameObject.transform.localScale*10; // вызов эффкта взрыва
		obj = GameObject.FindGameObjectsWithTag ("car"); // создание массива машин
		PlayerObjects = GameObject.FindGameObjectsWithTag ("Player"); // создание массива игроков
		for (int i = 0; i < PlayerObjects.Length; i++) { // взаимодействие взрыва с игроком
			if (PlayerObjects [i].GetComponent<Rigidbody2D> ()) {
				float distance = Vector2.Distance (gameObject.transform.position, PlayerObjects [i].transform.position);
				if (Vector2.Distance (gameObject.transform.position, PlayerObjects [i].transform.position) < minr * radiuse) {
					PlayerObjects [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2 (PlayerObjects [i].transform.position.x - gameObject.transform.position.x, PlayerObjects [i].transform.position.y - gameObject.transform.position.y) * ksil / distance, ForceMode2D.Impulse);
				}
			}
		}
		for (int i = 0; i < obj.Length; i++) { // взаимодействие взрыва с машиной
			if (obj [i].GetComponent<Rigidbody2D> ()) {
				float distance = Vector2.Distance (gameObject.transform.position, obj [i].transform.position);
				if (Vector2.Distance (gameObject.transform.position, obj [i].transform.position) < minr * radiuse) {
					obj [i].GetComponent<Rigidbody2D> ().AddForce (new Vector2 (obj [i].transform.position.x - gameObject.transform.position.x, obj [i].transform.position.y - gameObject.transform.position.y) * ksilm / distance, ForceMode2D.Impulse);
				}
			}
		}
		Destroy (gameObject);}

	void Update () {
		// Looks up "head" by name every frame and throws if no such object exists.
		distance = Vector2.Distance (gameObject.transform.position,GameObject.Find("head").transform.position); // дистанция до игрока
}
}
