/*
 * Moves a note toward the player each frame at speed units per second after FindPlayer sets the
 * target, until LoseSightOfPlayer or its death.
 */
using UnityEngine;

public class MusicNoteManager : MonoBehaviour {

	private bool 		isFindPlayer ;// プレイヤーを認識したかどうかのフラグ
	private Transform 	m_Player ;
	private bool		 isDeath;

	public float 		speed = 1.0f;	//移動スピード

	public void FindPlayer( Transform _Player ){
		m_Player = _Player ;
		isFindPlayer = true ;
	}

	public void LoseSightOfPlayer(){
		isFindPlayer = false ;
	}


	void Update () {
		if ( isFindPlayer && m_Player != null && !isDeath) {
			Vector3 pos = transform.position;
			Vector3 dir = (m_Player.position - pos).normalized;
			pos += dir * Time.deltaTime * speed;
			transform.position = pos;
		} 

	}


	void OnTriggerStay2D (Collider2D other)
	{

		if (isDeath) {
			return;
		}


		// Touching the player or an attack collider marks it dead once, turns off its collider and
		// starts a TweenAlpha fade. Death then destroys the object.
		if ( other.tag== "Player" || other.tag=="AttackCollider" ) {
			Debug.Log ("Death:tag:" + other.tag);
				isDeath = true ;
			GetComponent<BoxCollider2D> ().enabled=false;
			
			
			GetComponent<TweenAlpha>().enabled =true;
		}
		
		
	}

	public void Death(){
		Destroy( this.gameObject) ;
	}



}
