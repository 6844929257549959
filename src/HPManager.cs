/*
 * Tracks the player's hit points and runs the game-over sequence. Each Damage call plays a hit
 * sound, lowers hp and hides life icons under m_HpParentTransform. When hp reaches 0 it calls
 * GameOver, which runs once thanks to isGameOver. GameOver mutes the eye audio, disables
 * PlayerController, kills the player, shows the death background and loads the game-over clip,
 * which GameOverGBMPlay starts 6 seconds later.
 */
using UnityEngine;

public class HPManager : MonoBehaviour {



	public Transform m_HpParentTransform;
	public int hp = 3;
	public GameObject DeathBackground;
	public GameObject PauseButton;

	public bool isGameOver = false;
	public Player player;

	private GameObject PlayerGameobject;

	public AudioSource _BGM;
	public AudioClip _GameOverBGM;

	public AudioSource _EyeBGM;

	public AudioSource _DamageSE;
	public AudioClip _DamageClip;


	void Start () {
		PlayerGameobject = GameObject.Find ("Player");
		player = PlayerGameobject.GetComponent<Player> ();
	}
	

	//hpを減らす
	public void Damage(){

		_DamageSE.PlayOneShot (_DamageClip);

		hp -= 1 ;
		
		// Example: from 3, the first hit gives 2 and hides child 0, and the third gives 0, hides
		// children 0 to 2 and ends the game. Values below 0 change nothing.
		switch (hp) {
			
			
		case 2:
			m_HpParentTransform.GetChild(0).gameObject.SetActive(false);
			break;
		case 1:
			m_HpParentTransform.GetChild(0).gameObject.SetActive(false);
			m_HpParentTransform.GetChild(1).gameObject.SetActive(false);
			break;
		case 0:
			m_HpParentTransform.GetChild(0).gameObject.SetActive(false);
			m_HpParentTransform.GetChild(1).gameObject.SetActive(false);

			m_HpParentTransform.GetChild(2).gameObject.SetActive(false);
			GameOver();
			break;
			
		default:
			break;
		}
		
	}

	public void FadeIN() {

	}

	public void GameOver()
	{

		if (isGameOver) {
			return;
		}

		_EyeBGM.volume = 0f;

		isGameOver = true;

		_BGM.Stop();
		_BGM.clip = _GameOverBGM;

		GetComponent<PlayerController>().enabled =false;
		Invoke("GameOverGBMPlay",6f);
		PauseButton.SetActive(false);

		player.Dead();

		DeathBackground.SetActive(true);
		DeathBackground.GetComponent<AudioSource>().Play();
		Debug.Log ("GameOver");


	}



	public void GameOverGBMPlay(){
		_BGM.Play();
	}

	public void GameOverEnd()
	{
		Application.LoadLevel("HomeScene");
	}




}
