using UnityEngine;

/// <summary>
/// Turn handlers set yon on the object tagged "kafa", and SnakeMove applies it on its next Update.
/// </summary>
public class butonclick : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	public void SolaDonder() {
		if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 0) {		// A turn is only allowed when the head is not already moving along this axis, so it can never turn straight back
			if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 180) {
				GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 2;
			}
		}
	}

	public void SagaDonder() {
		// Left or right is only allowed while the heading is neither 0 nor 180.
		if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 0) {
			if  ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 180) {
								GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 1;
			}
		}
	}

	public void YukariDonder() {
		// The int cast truncates, so a heading of 89.9 reads as 89 and passes this check.
		if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 90) {
			if((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 270){
				GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 3;
			}
		}
	}

	public void AsagiDonder() {
		if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 90) {
					if ((int)GameObject.FindGameObjectWithTag("kafa").transform.rotation.eulerAngles.y != 270) {
						GameObject.FindGameObjectWithTag("kafa").GetComponent<SnakeMove>().yon = 4;
					}
			}
	}
}
