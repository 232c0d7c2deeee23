using UnityEngine;
using System.Collections;

[System.Serializable]
public class AI_Attack : MonoBehaviour {
	public Transform target;				//The transform that we are heading toward
	public float activate = 20;					//how far the object should be away from the target to start moving
	public bool activate_pref_on = true;
	public int activate_pref;
	public float moveSpeed = 3f;				//how fast it should be moving.

	public int speed;					//how fast it should be moving.

	public float rotationSpeed = 3f;			//how fast the object sould be turning
	public float delayHitTime = 5f;				//how fast the object can attack
	public float damage = 1f;
	public float kills = 0f;
	public Transform ExplosionObject;
	public int live = 1;
	public int live_player = 3;
	public Transform myTransform; 			//cached transform of the object this script is attached to

	public bool isNotDead = true;					// track if object still alive
	public float health = 100;					// the health of the enemy
	public bool oneSoundAttack = true;

	public AudioClip attackSound;			// the sound to play while attacking 
	public bool attack_on = true;
	public string message_receive = "null";
	public bool one_vibre = false;

	//Caches ref to our transform
	public void Awake () {
		myTransform = transform;	//"cache" this transform - ie reference to the transform component is faster than "GetComponent(Transform)", this is because “this.transform” is faster than “transform”
	}

	//automatically find player
	public void Start () {
		target = GameObject.FindWithTag("Player").transform;
		speed = PlayerPrefs.GetInt("Speed");
        	// PlayerPrefs.GetInt returns 0 for a missing key, so an unset or zero speed falls back
        	// to 3.
        	if (speed==0) speed=3;
    	moveSpeed=speed;
    	if (activate_pref_on)
    	{
    		activate_pref = PlayerPrefs.GetInt("activate_pref");
    		if (activate_pref==0) activate_pref=3;
    	}
	}

	public IEnumerator Attack () 
	{  
	    // Update starts this coroutine every frame while in range; the flag lets only one run
	    // proceed, so hits land about 0.3 + 4.7 = 5 seconds apart.
	    if(attack_on)
	    {
	        attack_on=false;
	
			target.SendMessage("PlayerDamage", damage);
			
			one_vibre = true;
			yield return new WaitForSeconds(0.3f);
			one_vibre = false;
			
			GetComponent<AudioSource>().PlayOneShot (attackSound, 1.0F/audio.volume);
	
		    //introduce a short delay before attacking again (this make the zombies look like they are chewing on the player)
		    yield return new WaitForSeconds(4.7f);
		    attack_on = true;
		}
	}

	public void Update () {
		// Vibrates every frame during the 0.3 second window that Attack holds this flag.
		if (one_vibre)   Handheld.Vibrate(); 
		//dont move the enemy less than "this distance away" from target
		float distance = Vector3.Distance(target.position, myTransform.position);
		// Chase range is the sum of both values; with defaults that is 20 + 3 = 23 units.
		if (distance < activate+activate_pref)
		{
			//if gameobject is not dead then look at target (if dead do no tun to face target)
			if (live==1)	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime);
			//stop the enemy running through target - NOTE change this per your requirements
			if (distance < 3)
			{
				//when at target then Attack
				StartCoroutine(Attack());		
			}
			else
			{
				// Moves along its facing, so it closes on the target only as it turns.
				myTransform.position += myTransform.forward * moveSpeed * UnityEngine.Time.deltaTime;
			}
		}
	}

		public void ApplyDamage (float damage)
	{
		// The result is truncated to an int, so 3 - 1.5 gives 1.
		live_player = (int)(live_player - damage);

	}

	public void ApplyMessage (string message_send) 
	{
		message_receive = message_send;
		if (message_receive=="invisible")
		{
			StartCoroutine(invisible());		
		}
	}

	public IEnumerator invisible()
	{
	    // While live is 0, Update no longer turns the enemy toward the target, for 30 seconds.
	    live=0;
	    yield return new WaitForSeconds(30);
		GameObject.Find("GUI_Invisible").guiTexture.enabled = false;
		GameObject.Find("GUI_Message").SendMessage("ApplyMessage", "VISIBLE");
			    live=1;
			    message_receive="none";
		}

	public void OnCollisionEnter(Collision other){
		if (other.gameObject.tag == "kostka")
		{
			live=0;
			Instantiate (ExplosionObject, transform.position, Quaternion.identity);
			Destroy(gameObject,.2f);
		}
	}
}
