/*
 * Drives a repeating blink. Start calls Move, which, while isGoal is false, starts the
 * EyeCloseAndOpen coroutine and schedules itself again 10 seconds later. That coroutine plays the
 * tweens on OpenEye's first and third children forward with a sound, waits half a second, then
 * calls MabutaOpen to hide CloseEye and play the same tweens in reverse.
 */
using UnityEngine;
using System.Collections;

public class EyeManager : MonoBehaviour {


	public GameObject OpenEye;
	public GameObject CloseEye;
	public bool isGoal;

	private int count;
	private bool isOpen = true;

	public AudioSource _EyeSE;


	// ------------------------------------------------------
	// Start / Update ( Called once / once per Frame )
	// ------------------------------------------------------
	void Start () {

		Move ();
	}

	void Update () {


	}

	public IEnumerator EyeCloseAndOpen() {
		OpenEye.transform.GetChild(0).GetComponent<TweenRotation>().Play ();
		OpenEye.transform.GetChild(0).GetComponent<TweenPosition>().Play () ;
		OpenEye.transform.GetChild(2).GetComponent<TweenRotation>().Play ();
		Debug.Log ("moveEye");
		_EyeSE.Play ();
		yield return new WaitForSeconds(0.5f) ;
		Debug.Log ("moveEyeEND");
		MabutaOpen ();
	}

	public IEnumerator MabutaClose(){
		OpenEye.transform.GetChild(0).GetComponent<TweenRotation>().Play ();
		OpenEye.transform.GetChild(0).GetComponent<TweenPosition>().Play () ;
		OpenEye.transform.GetChild(2).GetComponent<TweenRotation>().Play ();
		yield return new WaitForSeconds(1.3f);
	}

	public void MabutaOpen(){
		CloseEye.SetActive (false);
		OpenEye.transform.GetChild(0).gameObject.SetActive(true);
		OpenEye.transform.GetChild(0).GetComponent<TweenRotation>().PlayReverse();
		OpenEye.transform.GetChild(0).GetComponent<TweenPosition>().PlayReverse() ;
		OpenEye.transform.GetChild(2).GetComponent<TweenRotation>().PlayReverse();
	}

	public void Move(){
		
		// isGoal is only read here, so setting it ends the loop at the next scheduled call, up to
		// 10 seconds later, and CancelInvoke then clears pending invokes on this component.
		if (isGoal != true) {
			StartCoroutine ("EyeCloseAndOpen");
			Debug.Log ("Move");
			Invoke ("Move", 10f);
		} else {
			CancelInvoke();
		}
	}
}
