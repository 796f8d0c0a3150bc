/*
 * Tracks the player's health, shows it as the width of a health bar, and runs the game-over
 * sequence once health drops below zero. Zombie collisions lower health through damagePlayer. Once
 * health is negative, Update hides the controls, shows the game-over canvas and requests an ad.
 * ResetPlayer restores health, controls and the canvases.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Health : MonoBehaviour
{
    float health = 100;
    GameObject HealthBar;

    public bool damage;

    bool gameOver;
	// Use this for initialization
	void Start ()
    {
        
        HealthBar = GameObject.Find("HealthBar");
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        
        // Zero still counts as alive, and only a negative value ends the game.
        if(health >= 0)
        {
            // A health of 100 gives a full bar at scale 1, and 50 gives a bar at 0.5.
            float barValue = health / 100;
            HealthBar.transform.localScale = new Vector3(barValue, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        }
        else
        {
            gameOver = true;
            ShowController(false);
            ShowGameOverCanvas(true);
            ShowAdvertisement();
            
            
        }
        
	}
    
    public void ResetPlayer()
    {
        ResetHealth();
        ShowController(true);

        ShowGameOverCanvas(false);
    }
    private void ResetHealth()
    {
        health = 100;
        damage = false;
    }

    private void ShowController(bool show)
    {
        GameObject.Find("Controller").GetComponent<Canvas>().enabled = show;
        GameObject.Find("Bar").GetComponent<Canvas>().enabled = show;
    }
    private void ShowGameOverCanvas(bool show)
    {
        GameObject.Find("GameOver").GetComponent<Canvas>().enabled = show;
    }
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Finish")
        {
            Application.LoadLevel(0);
        }
    }
    private void ShowAdvertisement()
    {
        if(gameOver)
        {
            // Health is refilled here so the game-over branch of Update runs for one frame only.
            // The game-over canvas stays visible until ResetPlayer hides it.
            health = 100;
            gameOver = false;
            GameObject.Find("AdManager").GetComponent<AdManager>().ShowAd();
        }
    }

    public void damagePlayer()
    {
        health -= 0.2f;
    }

    
}
