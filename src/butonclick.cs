using UnityEngine;

/// <summary>
/// Turn handlers set yon on the object tagged "kafa", and SnakeMove applies it on its next Update.
/// </summary>
public class butonclick : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	public void SolaDonder() {
		if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 0) {		// A turn is only allowed when the head is not already moving along this axis, so it can never turn straight back
			if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 180) {
				GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 2;
			}
		}
	}

	public void SagaDonder() {
		// Left or right is only allowed while the heading is neither 0 nor 180.
		if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 0) {
			if  (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 180) {
								GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 1;
			}
		}
	}

	public void YukariDonder() {
		// The heading is rounded, so one read back as 89.99 counts as 90 and cannot turn straight back.
		if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 90) {
			if(Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 270){
				GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 3;
			}
		}
	}

	public void AsagiDonder() {
		if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 90) {
					if (Mathf.RoundToInt(GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y) != 270) {
						GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 4;
					}
			}
	}
}
