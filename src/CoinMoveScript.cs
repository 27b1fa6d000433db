using UnityEngine;

public class CoinMoveScript : MonoBehaviour
{
    public float moveSpeed = 5;
    public float deadZone = -45;
    public int value = 0;
    public AudioClip otherClip;
    private AudioSource audioSource;
    

    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(true);
        audioSource = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

        // Moves left at moveSpeed units per second regardless of frame rate.
        transform.position = transform.position + (Vector3.left * moveSpeed) * Time.deltaTime;
        

        if (transform.position.x < deadZone)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Sloth"))
        {

            audioSource.Play();
            if (!audioSource.isPlaying)
            {
                gameObject.SetActive(false);

            }
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<Collider2D>().enabled = false;
            // Credits value coins, which defaults to 0, so the prefab must set it. The coin is
            // hidden first, so it cannot trigger a second time. It stays active, so its sound plays.
            CoinCounterScript.instance.IncreaseCoins(value);
            
        }
    }
}
