/*
 * Spawns pipes and coins at this object's x position, each at a random height within heightOffset
 * of its y. Two separate timers, advanced by Time.deltaTime, space the pipes and the coins. One of
 * each is spawned at Start.
 */
using UnityEngine;

public class PipeSpawnScript : MonoBehaviour
{
    public float spawnRate = 2;
    public float heightOffset = 10;
    public GameObject pipe;
    private double timer;
    public GameObject cloud;
    public GameObject coin;
    public float coinSpawnRate;
    private double timer2;

    

    // Start is called before the first frame update
    void Start()
    {

        spawnCoin();
        spawnPipe();
        // A negative start adds 0.75 s to each gap. With spawnRate 2, a pipe appears about every
        // 2.75 s.
        timer = -0.75;
        // The first coin comes after coinSpawnRate seconds. Later resets use -0.75, so following
        // coins come about 0.75 s further apart.
        timer2 = 0;
        
    }

    // Update is called once per frame
    void Update()
    {
        // The timer does not advance on the frame that spawns, and any overshoot past spawnRate is
        // dropped, so the gaps are slightly longer than the nominal rate.
        if (timer < spawnRate)
        {
            timer = timer + Time.deltaTime;
        }
        else
        {
            spawnPipe();
            timer = -0.75;
        }
        
        if(timer2 < coinSpawnRate)
        {
            timer2 = timer2 + Time.deltaTime;
        }
        else
        {
            spawnCoin();
            timer2 = -0.75;
        }
           

       

    }

    void spawnPipe()
    {
        // For example, with y at 0 and heightOffset 10, the pipe's height is a random float in the
        // range -10 to 10, as returned by Random.Range.
        float lowestPoint = transform.position.y - heightOffset;
        float highestPoint = transform.position.y + heightOffset;

        Instantiate(pipe, new Vector3(transform.position.x, Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }



    void spawnCoin()
    {
        float lowestPoint = transform.position.y - heightOffset;
        float highestPoint = transform.position.y + heightOffset;

        Instantiate(coin, new Vector3(transform.position.x, Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }




}
