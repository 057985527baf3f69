using UnityEngine;

public class spawner : MonoBehaviour
{
    //Koin
    public Transform[] spawnPoints; //Titik Buat Pindah spawnpoint koin
    public float spawnTime; //Delay pindah pop up koin
    public GameObject[] coins; 

    // Start is called before the first frame update
    void Start()
    {
        // Found by name; renaming spawnCoins stops spawning. The first coin waits one spawnTime.
        InvokeRepeating("spawnCoins", spawnTime, spawnTime);
    }

    void spawnCoins()
    {
        // Integer Range excludes the max, so both arrays need at least one entry.
        int randSpawnPoint = Random.Range(0, spawnPoints.Length);
        int randCoin = Random.Range(0, coins.Length);
        Instantiate(coins[randCoin], spawnPoints[randSpawnPoint].position, spawnPoints[randSpawnPoint].rotation);
    }
}
