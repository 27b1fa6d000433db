/*
 * Drives the player character. At Start it picks its sprite from the shop's static selection
 * index. It flaps upward on a left click and reports game over to LogicScript when it leaves the
 * vertical play band or touches anything. birdIsAlive stops further flaps once the run has ended.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class BirdScript : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float flapStrength;
    public LogicScript logic;
    public bool birdIsAlive = true;
    public GameObject menuScreen;
    public Sprite sloth;
    public Sprite THsloth;

    public Sprite mSloth;
    public Sprite vSloth;
    public Sprite sSloth;
    public Sprite cSloth;


    // Start is called before the first frame update
    public void Start()
    {
        // The scene needs an object tagged "Logic" that carries a LogicScript, or this lookup
        // fails.
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();

        // slothnum is static, so a choice made in the shop scene lasts across scene loads. Values
        // 0 to 5 map to the six sprites. Any other value leaves the renderer's current sprite in
        // place.
        if (ShopLogicScript.slothnum == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sloth;
        }
        else if (ShopLogicScript.slothnum == 1)
        {

            gameObject.GetComponent<SpriteRenderer>().sprite = THsloth;

        }
        else if (ShopLogicScript.slothnum == 2)
        {

            gameObject.GetComponent<SpriteRenderer>().sprite = mSloth;

        }
        else if (ShopLogicScript.slothnum == 3)
        {

            gameObject.GetComponent<SpriteRenderer>().sprite = vSloth;

        }
        else if (ShopLogicScript.slothnum == 4)
        {

            gameObject.GetComponent<SpriteRenderer>().sprite = sSloth;
        }
        else if (ShopLogicScript.slothnum == 5)
        {

            gameObject.GetComponent<SpriteRenderer>().sprite = cSloth;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is set rather than added to, so every flap gives the same upward speed however
        // fast the bird was falling. Clicks are ignored after death and while the menu screen is
        // active in the hierarchy.
        if (Input.GetKeyDown(KeyCode.Mouse0) && birdIsAlive && !menuScreen.activeInHierarchy)
        {
            myRigidbody.velocity = Vector2.up * flapStrength;
        }

        // This check does not look at birdIsAlive, so gameOver is called on every frame the bird
        // stays beyond ±17.
        if (transform.position.y > 17 || transform.position.y < -17) {
            logic.gameOver();
            birdIsAlive = false;
        }

    }


    /// <summary>
    /// Any collision counts, with no tag or layer filter.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) {

        logic.gameOver();
        birdIsAlive = false;
        
    }
}
