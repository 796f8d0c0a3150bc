using UnityEngine;

public class TimeManager : MonoBehaviour
{
    float timeToSpawn = 120;
    int maxSpawn = 10;
    GameObject TimeBar;
    float barTime;
    public GameObject Zombie;
    public GameObject[] SpawnPoints;

    bool stopSpawning;

    // Use this for initialization
    void Start ()
    {
        TimeBar = GameObject.Find("TimeBar");
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(timeToSpawn >= 0)
        {
            
            timeToSpawn -= Time.deltaTime;
            // The countdown starts at 120 and is divided by 120, so the bar begins at full width.
            barTime = timeToSpawn / 120;
            TimeBar.transform.localScale = new Vector3(barTime, TimeBar.transform.localScale.y, TimeBar.transform.localScale.z);
            

        }

        else if(!stopSpawning)
        {
            // The inclusive bound spawns maxSpawn + 1 zombies, which is 11 with maxSpawn 10, all
            // in one frame.
            for (int i = 0; i <= maxSpawn; i++)
            {
                SpawnZombie();

                if (i >= maxSpawn)
                {
                    
                    // stopSpawning stops the wave from repeating each frame until ResetSpawn clears it.
                    stopSpawning = true;
                    
                }
            }
        }
	}

    public void ResetSpawn()
    {
        timeToSpawn = 120;
        stopSpawning = false;
    }

    void SpawnZombie()
    {
        // The integer Range excludes 6, so points 0 to 5 are picked and SpawnPoints needs at least
        // six entries.
        int randomPoint = Random.Range(0, 6);
        Instantiate(Zombie, SpawnPoints[randomPoint].transform.position, SpawnPoints[randomPoint].transform.rotation);
    }
}
