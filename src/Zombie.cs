/*
 * Moves a zombie across the navigation mesh toward the object tagged Player, sets its animation
 * and sound volume by distance, and damages the player on contact. The destination is set again
 * every frame, so the zombie follows a moving player. Damage is applied on first contact and again
 * on every physics step while contact lasts, so total damage grows with contact time. Touching a
 * Finish trigger removes the zombie.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
    NavMeshAgent navMeshComponent;
    Transform player;
    Animation anim;
    AudioSource audioSource;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        navMeshComponent = gameObject.GetComponent<NavMeshAgent>();
        anim = GetComponent<Animation>();
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update ()
    {
        Transform target;
        // Without a player, the zombie targets its own position and stays where it is.
        if (player) target = player;
        else target = transform;
        navMeshComponent.SetDestination(target.position);

        float distance = Vector3.Distance(transform.position, target.position);

        

        // At 10 units or more the sound is silenced through its volume, and closer in it is
        // unmuted and plays at 0.6.
        if (distance >= 10)
        {
            audioSource.volume = 0;
        }
        else
        {
            audioSource.mute = false;
            audioSource.volume = 0.6f;
        }



        if (distance <= 2)
        {
            anim.Play("attack");
        }
        else
        {
            anim.Play("walk");
        }
        

    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<Health>().damagePlayer();
        }
    }

    void OnCollisionStay(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<Health>().damagePlayer();
        }
    }

    void OnCollisionExit(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<Health>().damage = false;
        }
    }

    void DamageOponent()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Finish")
        {
            Destroy(gameObject);
        }
    }
}
