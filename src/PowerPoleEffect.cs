/*
 * Makes a pole that, when hit by an object tagged Player, plays a fire effect, removes itself,
 * adds 100 to the saved level score and counts one more finished target.
 */
using UnityEngine;

public class PowerPoleEffect : MonoBehaviour
{
	public ParticleSystem FireEffect1;
	public ParticleSystem FireEffect2;
	
	void Start ()
	{
		// If no object named this exists, the effect set in the Inspector is kept.
		if (GameObject.Find ("Magma Burst")) {
			FireEffect1 = GameObject.Find ("Magma Burst").particleSystem;
		}

	}
	
	void Update ()
	{

		if (transform.rotation.z >= 20.0f)
		{
			transform.localRotation = Quaternion.Euler(0,0,0);
		}

	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Player") {


			// A zero-delay Invoke runs DestroyMe later rather than at once, so the effect lines
			// below still run.
			Invoke ("DestroyMe", 0.0f);
			FireEffect1.Play ();
			FireEffect1.gameObject.SetActive (true);
			Debug.Log("dinohitpowerpole");
		}
	}

	void DestroyMe ()
	{
		Destroy (gameObject);
		PlayerPrefs.SetInt ("LevelScore", PlayerPrefs.GetInt ("LevelScore") + 100);
		GameManager.TargetsFinished += 1;
	}
}
