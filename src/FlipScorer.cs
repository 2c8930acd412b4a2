/*
 * Counts full z-axis rotations into two tallies and shows them on two texts under the "flip"
 * object. Crossing the 50–120 or 240–300 band records a direction in FrontContact and BackContact.
 * Coming back near zero credits a flip when both agree, spawns znach and clears both. The
 * PlayerPrefs key "vd" chooses whether counting also needs the game flag of commonbt.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlipScorer : MonoBehaviour {

	public int backfl;
	public int FrontFlipCount;
	/// <summary>
	/// 0 means unset, 1 means the 50–120 band was reached first and -1 means the 240–300 band was
	/// reached first; BackContact uses the same values.
	/// </summary>
	public int FrontContact;
	public int BackContact;
	public float EulerZ;
	public Text FrontFlipLabel;
	public Text BackFlipLabel;
	public GameObject flip;
	public Transform znach;
	public AudioClip click;

	void Start () {
		flip = GameObject.Find("flip");
		// Expects the first child of "flip" to have two children with Text components, the front
		// count first.
		FrontFlipLabel = flip.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
		BackFlipLabel = flip.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();
	}
	void FixedUpdate () {
		if (PlayerPrefs.GetInt("vd") == 1) {
			FrontFlipLabel.text = FrontFlipCount.ToString();
			BackFlipLabel.text = backfl.ToString();
			EulerZ = transform.rotation.eulerAngles.z;

			// Example: z rises 0→80 (FrontContact 1), then 270 (BackContact copies 1), then 355
			// adds one to backfl; the reverse path leaves two -1 values and adds to
			// FrontFlipCount.
			if (gameObject.transform.rotation.eulerAngles.z < 10f || gameObject.transform.rotation.eulerAngles.z > 350f) {
				// While game is false the contacts are not cleared either, so a half-finished
				// rotation keeps its state.
				if (flip.GetComponent<commonbt>().game) {
					if (BackContact == 1 && FrontContact == 1) {
						backfl += 1;
						Instantiate(znach, gameObject.transform.position, transform.rotation);
					}
					if (BackContact == -1 && FrontContact == -1) {
						FrontFlipCount += 1;
						Instantiate(znach, gameObject.transform.position, transform.rotation);
					}
					FrontContact = 0;
					BackContact = 0;
				}
			}
			if (gameObject.transform.rotation.eulerAngles.z < 120f) {
				if (gameObject.transform.rotation.eulerAngles.z > 50f) {
					if (BackContact == 0) {
						FrontContact = 1;
					} else {
						FrontContact = BackContact;
					}
				}
			}		
			if (gameObject.transform.rotation.eulerAngles.z < 300f) {
				if (gameObject.transform.rotation.eulerAngles.z > 240f) {
					if (FrontContact == 0) {
						BackContact = -1;
					} else {
						BackContact = FrontContact;
					}
				}
			}
		}
		// Same logic as mode 1 but without the game check.
		if (PlayerPrefs.GetInt("vd") == 2) {
			FrontFlipLabel.text = FrontFlipCount.ToString();
			BackFlipLabel.text = backfl.ToString();
			EulerZ = transform.rotation.eulerAngles.z;

			if (gameObject.transform.rotation.eulerAngles.z < 10f || gameObject.transform.rotation.eulerAngles.z > 350f) {
				if (BackContact == 1 && FrontContact == 1) {
					backfl += 1;
					Instantiate(znach, gameObject.transform.position, transform.rotation);
				}
				if (BackContact == -1 && FrontContact == -1) {
					FrontFlipCount += 1;
					Instantiate(znach, gameObject.transform.position, transform.rotation);
				}
				FrontContact = 0;
				BackContact = 0;
			}
			if (gameObject.transform.rotation.eulerAngles.z < 120f) {
				if (gameObject.transform.rotation.eulerAngles.z > 50f) {
					if (BackContact == 0) {
						FrontContact = 1;
					} else {
						FrontContact = BackContact;
					}
				}
			}		
			if (gameObject.transform.rotation.eulerAngles.z < 300f) {
				if (gameObject.transform.rotation.eulerAngles.z > 240f) {
					if (FrontContact == 0) {
						BackContact = -1;
					} else {
						BackContact = FrontContact;
					}
				}
			}
		}
	}
}
