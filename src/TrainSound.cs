/*
 * Plays a horn at one second and an announcement at 3.5 seconds at the main camera's position.
 * From eight seconds on, it loops an engine clip chosen by Checking.MappedSpeed. The static
 * MakeSound flag gates that loop, and while it is false any playing clip is stopped.
 */
using UnityEngine;

public class TrainSound : MonoBehaviour
{
   public AudioClip Slow;
    public AudioClip Medium;
    public AudioClip Fast;
    Rigidbody rb;
    public AudioSource Source;
    public static bool MakeSound;
    
	void Start () {
        rb = GetComponent<Rigidbody>();
        Source = GetComponent<AudioSource>();
        Invoke("MakeSomeNoise", 1.0f);
        Invoke("MakeSomeNoise1", 3.5f);
        // Cleared here so the engine loop stays silent until MakeSomeNoise2 sets the flag at eight
        // seconds.
        MakeSound = false;
        Invoke("MakeSomeNoise2", 8f);
        
	}
    void MakeSomeNoise()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("trainHorn") as AudioClip, Camera.main.transform.position);
    }
    void MakeSomeNoise1()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("train station announcement") as AudioClip, Camera.main.transform.position);
    }
    void MakeSomeNoise2()
    {
        MakeSound = true;
    }

    void Update() 
    {
        if (MakeSound == true)
        {
            
            // The speed bands are below 5 for Slow, 5 to 30 inclusive for Medium and above 30 for
            // Fast, so a speed of exactly 30 picks Medium.
            if (Checking.MappedSpeed < 5)
            {
                Source.clip = Slow;
                
            }
            if ((Checking.MappedSpeed >= 5) && (Checking.MappedSpeed <= 30))
            {
                Source.clip = Medium;
                
            }
            if (Checking.MappedSpeed > 30)
            {
                Source.clip = Fast;
                
            }
            // Play is only called when nothing is playing, so the clip is not restarted every
            // frame.
            if (!Source.isPlaying)
            {
                Source.Play();
                
            }
            
          
        }
        if ((MakeSound == false)&& (Source.isPlaying))
        {
            Source.Stop();
        }
    }
             

	}
