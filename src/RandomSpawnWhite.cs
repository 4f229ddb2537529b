/*
 * Periodically clones the assigned object at a random x on this spawner's row, keeping at least
 * spawnRate seconds between clones.
 */
using UnityEngine;

//спавн облаков
public class RandomSpawnWhite : MonoBehaviour
{
    [SerializeField]
    private GameObject obj;
    [SerializeField]
    private float spawnRate = 2f;
    private float RandX;
    private float RandY;
    private Vector2 whereToSpawn;
    private float nextSpawn;

    void Start()
    {

    }

    void Update()
    {
        // спавн не чаще одного раза за spawnRate секунд
        if (Time.time > nextSpawn)
        {
            // nextSpawn starts at zero, so spawning begins on the first frame past time zero.
            nextSpawn = Time.time + spawnRate;

            RandX = Random.Range(-7f, 7f);
            whereToSpawn = new Vector2(RandX, transform.position.y);
            Instantiate(obj, whereToSpawn, Quaternion.identity);
        }
    }
}
