using UnityEngine;

public class AudioMangerScript : MonoBehaviour
{

    public AudioSource coinSoundz;
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    /// <summary>
    /// Plays whatever clip is on coinSoundz, which must be assigned.
    /// </summary>
    public void playCoinSound()
    {
        coinSoundz.Play();
    }
} 
