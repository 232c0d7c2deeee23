using UnityEngine;
using System.Collections;

//some useful var for all zombie
[System.Serializable]
public class ZombieController : MonoBehaviour
{
     /// <summary>
     /// Found by the "Player" tag in Start, so a scene with no object carrying that tag fails there
     /// before any zombie logic runs.
     /// </summary>
     public Transform target; //target is a player
     public float activate = 30f;//dictance to aggress
     public int moveSpeed = 3; //moveSpeed is a speed-not rotation
     public int rotationSpeed = 3; //rotation speed, set from moveSpeed in Start
     public float delayHitTime = 2.0f; //delay after hit
     public float damage = 1; //zombie damage for player
     public float kills = 0; //kills. not used now
     public bool one_attack = true; // check how is time for attack
     public GameObject ExplosionObject; //explosion if hit bomb
     public int health = 4; //quantity of hit before zombie give up...lol to die:-)
     public int health_was = 0; //reserve var for health
     public bool can_move = true; //check if zombie can move
     public AudioClip zombie_sound; // zombies sound on attack
     public AudioClip zombie_sound_sometimes; //sound after hit
     public AudioClip walk_sound_zombie; //sounds when he walks
     public AudioClip walk_to_attack; //sound when he walks to attack
     public bool walk_to_attack_time = true; //check sound walk_to_attack
     public bool zombie_sound_sometimes_time = true; //check sound zombie_sound_sometimes
     public bool walk_sound_zombie_time = true; // check walk_sound_zombie
     public bool anim = true; //check only for hit animation because the animation interrupt another and we got rotational die zombies
     public int distance = 0; //to distance to palyer
     public float distance_attack = 1.5f; //attack distance
     public int hit_me = 0; // check when zombie hit somthing, for example bomb
     public RaycastHit hit; // like a flashlight to you:-)
     public bool ghost = false; //create like a trash
     public int cores = 0; // number of cores, on a single core some sounds are skipped
     public bool can_alive = true; //check if zombie can alive like a cat:-)
     //but realy zombie can rezurect if player forgot to kill them
     public Transform myTransform; //just transform
     
     
    public void Awake ()
    {
    }
     
    /// <summary>
    /// Each bomb costs one health point. A zombie with health left falls and gets up, and it
    /// ignores the player until hit_me is cleared three seconds later.
    /// </summary>
    public IEnumerator OnCollisionEnter (Collision other)
    {
        if( other.gameObject.tag== "bomb") //if somthing hit to zomb
        {
                Instantiate(ExplosionObject, transform.position, Quaternion.identity); //show explosion
                // Ghost zombies are removed 0.1 s after any bomb, whatever their health.
                if (ghost==true)
                     Destroy(this.gameObject, 0.1f);//if ghost=true remove zombie
                hit_me=1; //check hit
                health--; // we have 1 liferday less
                // Checked with ==, so health that is already zero or less when a bomb lands goes
                // negative and never calls Die.
                if (health==0)
                    StartCoroutine(Die()); // if health==0 he will die
                else
                {
                    if(anim==true) //plat animation if he can and hit
                    {
                        animation.Play("falldown");
                        yield return new WaitForSeconds(1.5f);
                        animation.Play("getup1");
                    }
                    yield return new WaitForSeconds(1.5f);
                    hit_me=0;
                }      
         
         }
         
    }
     
     
    public void Start ()
    {
        // Read once here and used to skip some sounds on single core machines.
        cores = SystemInfo.processorCount;//num of cores
        target = GameObject.FindWithTag("Player").transform; //find player
        // health_was keeps the starting health; nothing shown reads it later.
        health_was = health; //give health to health_was
        // Turning rate always equals move speed, which overrides any rotationSpeed set in the
        // inspector.
        rotationSpeed = moveSpeed;
        myTransform = transform; //init transform
    }
     
     
    public IEnumerator Attack ()
    {
        if(one_attack==true) 
        {
            one_attack=false; 
            // SendMessage needs a "PlayerDamage" receiver on the player object, or Unity logs an
            // error.
            target.SendMessage("PlayerDamage", damage); //reduce player health/cash
            audio.PlayOneShot(zombie_sound); //player zombie sound and wait the delayHitTimes then he can attack again
            yield return new WaitForSeconds(delayHitTime);
            one_attack=true;
        }
    }
     
     
    /// <summary>
    /// Runs only once while can_move is true, so more bombs during the death animation do not
    /// restart it.
    /// </summary>
    public IEnumerator Die ()
    {
        if(can_move==true) //if zombie can move he needs to stop
        {
            can_move=false; //he is die and out of game
            // When anim is false another death is already playing, so the object is just removed.
            if(anim==true)
            {
                 animation.Play("die");
                 hit_me=1;
                 // Clearing anim stops walk and attack animations from cutting into the death
                 // pose.
                 anim=false;
                 yield return new WaitForSeconds(15);
                 anim=true;
                 // The first death waits 15 s and then revives with one health; can_alive is
                 // cleared afterwards, so a second death destroys the zombie.
                 if(!can_alive)
                 {
                     Destroy(this.gameObject, 0.1f); //if attribute can_be alive = NO removes object
                     yield break;
                 }
                 animation.Play("getup2");//play getup2 animation
                 yield return new WaitForSeconds(6.5f); 
                 health=1; //and give him a small health
                 hit_me=0;
                 can_move=true;                
                 can_alive=false;              
             }
             else
             {//else remove null object
                 Destroy(this.gameObject, 0.1f);
             }     
         }
     }
     
     
    public IEnumerator sound_zombie_sometimes ()
    {
         // Heard out to 1.5 times activate, so with activate 30 a zombie out of sight still groans
         // up to 45 units away.
         if(distance<activate*1.5f && can_move==true)
             if(zombie_sound_sometimes_time==true)
             {
                 zombie_sound_sometimes_time=false;
                 audio.PlayOneShot(zombie_sound_sometimes ,0.6f);
                 // Random.Range with ints excludes the upper bound, so the pause is 4 to 8 whole
                 // seconds.
                 yield return new WaitForSeconds(4 + Random.Range(0 , 5));//he will wait 4 + Random time from 0 and 5
                 zombie_sound_sometimes_time = true; //allow the sound again
             }
     }
     
    public IEnumerator walk_sound ()
    {
        // Single core machines skip the walking sound entirely.
        if(cores==1)
        {
        }
        else
        {
            if(walk_sound_zombie_time==true)
            {
                walk_sound_zombie_time=false;//config settings to false
                audio.PlayOneShot(walk_sound_zombie ,0.4f);// zombie sound while walk
                // Matches the clip length so that plays do not overlap.
                yield return new WaitForSeconds(3.044f);// wait while audio clip 
                walk_sound_zombie_time = true;
            }
         }
     }
     
    public IEnumerator walk_to_attack_sound ()
    {

        if(walk_to_attack_time==true)
        {
            walk_to_attack_time=false;
            // On a single core the clip is skipped, but the 3 second lock still runs.
            if(cores==1)
            {
            }
            else
                 audio.PlayOneShot(walk_to_attack, 0.6f);
            yield return new WaitForSeconds(3);
            walk_to_attack_time = true;
         }          
     } 
     
     
     
     
    public void LateUpdate ()
    { //update zombie
         Zombie_Script ();
    }
     
     
    public void Zombie_Script ()
    {
        // Truncated to an int, so a true distance of 1.9 reads as 1 and falls under the default
        // distance_attack of 1.5; the attack range works in whole units.
        distance = (int) (Vector3.Distance (target.position, myTransform.position));//take and put distance beetween pl and zombie	
        if (distance < activate) //distance is enough. zombie cant see player all time
        {
	        // The offset start point means the ray aims from head height, not from the feet,
	        // toward the player's pivot.
	        Vector3 directionToPlayer = target.position - new Vector3(transform.position.x ,transform.position.y +2 ,transform.position.z); // creat line between p and z
	        Debug.DrawRay (new Vector3 (transform.position.x ,transform.position.y +2 ,transform.position.z), directionToPlayer, Color.blue); // cteate vector line,but in debug only. will have blue line  
	        // The ray starts 2 units above the zombie's pivot and reaches 60 units, so walls
	        // between them hide the player even inside activate range.
	        if (Physics.Raycast (new Vector3(transform.position.x ,transform.position.y +2 ,transform.position.z), directionToPlayer,out hit , 60) 
	        && can_move == true && hit_me == 0) //if has fizics and his can move and dont hit
                if(hit.transform.tag == "Player")
                {
                    // Called every frame; the walk_to_attack_time flag makes extra starts end at
                    // once, so the clip repeats at most every 3 seconds.
                    StartCoroutine (walk_to_attack_sound());
                    myTransform.rotation = Quaternion.Slerp
                    (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * UnityEngine.Time.deltaTime); // init turning zombie
                    //and move
                    if (distance < distance_attack ) //if zombie near to player
                    {
                        if(anim == true) //if animation is true 
                            animation.Play("attack1"); //play animation attack1
                        // Started every frame while in range, but one_attack lets only one
                        // coroutine deal damage per delayHitTime window.
                        StartCoroutine (Attack ()); //sart method attack
                    } 
                    else //move
                    {
                             myTransform.position += myTransform.forward * moveSpeed * UnityEngine.Time.deltaTime; //init dir and movspeed
                             StartCoroutine (walk_sound()); //eqauls walk_sound
                             if(anim == true)//if animation is true
                             {
                                    // Only move speeds 1 to 5 pick a tier; any other value keeps
                                    // the damage and delay set in the inspector. Slower tiers hit
                                    // harder: speed 1 deals 25 with a 4 second gap, speed 5 deals
                                    // 3 every 2 seconds.
                                    if(moveSpeed == 5) //if moveSpeed is 5 it meens that zombie fast=strong and very dengerous
                                    {
                                        animation["walk1"].speed = 8;//init speed for animation
                                        animation["attack1"].speed = 3;
                                        damage = 3; //this_damage_for_player
                                        delayHitTime = 2.0f;
                                    }
                        
                                    if(moveSpeed == 4) //if moveSpeed is 4 it meens that zombie can kill you if you sleep
                                    {
                                        animation["walk1"].speed = 4;
                                        animation["attack1"].speed = 3;
                                        damage = 5;
                                        delayHitTime = 2.2f;
                                    }
                                    
                                    if(moveSpeed == 3) //if moveSpeed is 3 it meens that zombie stay on 3 speed:-)
                                    {
                                        animation["walk1"].speed = 3;//init speed animattion
                                        animation["attack1"].speed = 3;
                                        damage = 10;
                                        delayHitTime = 2.3f;
                                    }
                                    
                                    if(moveSpeed == 2) //if moveSpeed is 2 it meens that zombie is slow!!!!!!!!!!!
                                    {
                                        animation["walk1"].speed = 2;
                                        animation["attack1"].speed = 2;
                                        damage = 15;
                                        delayHitTime = 3;
                                    }
                                    
                                    if(moveSpeed == 1) //if moveSpeed is 1 zombie is very very slow:-)
                                    {
                                        animation["walk1"].speed = 1;
                                        animation["attack1"].speed = 1;
                                        damage = 25;
                                        delayHitTime = 4;
                                    }
                                    animation.Play("walk1");// show animation walk1
                            }

                     }

                 }
                 else //then zombie lost player
                 {
                        StartCoroutine (sound_zombie_sometimes ());//zombie sound sometimes
                        animation.Stop(); // stop animation
                 }
         
        }//end-if
        else //dont attack if dono see player and he not moving
        {
              StartCoroutine (sound_zombie_sometimes ());
              if(can_move == true) //a death or get-up plays on
                  animation.Stop(); //stop animation

        }
    }
     
     
     
     
	public void Main ()
	{
	}
}
