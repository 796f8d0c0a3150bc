/*
 * Builds the level when the scene starts and puts it back to its opening state on demand. Start
 * hides the game-over canvas, spawns the playground and records the Player's position. StartGame
 * and RestartGame clear tagged zombies, move the Player back, reset its Health and restart the
 * spawn countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public GameObject PlayGround;
    Vector3 startPosition;
    GameObject Player;


	// Use this for initialization
	void Start ()
    {
        
        GameObject.Find("GameOver").GetComponent<Canvas>().enabled = false;
        Instantiate(PlayGround,new Vector3(-32.68618f,0.3563528f,-15.86382f), transform.rotation);
        Player = GameObject.Find("Player");
        // This is captured only once, so every restart returns the Player to where it stood at
        // Start.
        startPosition = Player.transform.position;
	}
	
    public void StartGame()
    {
        RestartGame();
    }
    public void RestartGame()
    {
        DestroyAllZombies();
        Player.transform.position = startPosition;
        Player.GetComponent<Health>().ResetPlayer();
        GameObject.Find("SpawnManager").GetComponent<TimeManager>().ResetSpawn();
    }
    private void DestroyAllZombies()
    {
        GameObject[] zombieArray = GameObject.FindGameObjectsWithTag("Zombie");

        for (int i = 0; i < zombieArray.Length; i++)
        {
            Destroy(zombieArray[i]);
        }
    }
}
