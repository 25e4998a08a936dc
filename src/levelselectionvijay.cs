using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelselectionvijay : MonoBehaviour
{

    public int selectinglevel;


    public Sprite Green;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Animator>().speed = 0;
        gameObject.transform.GetChild(0).GetComponent<Text>().text = selectinglevel.ToString();
        // A missing key reads as 0. Storing 1 means level 1 is always playable.
        if (PlayerPrefs.GetInt("unlockLevels") == 0)
        {
            PlayerPrefs.SetInt("unlockLevels", 1);
        }

        // Unlocked levels get the green sprite.
        if (selectinglevel <= PlayerPrefs.GetInt("unlockLevels"))
        {
            gameObject.GetComponent<Image>().sprite = Green;
        }
        // Uses ==, so the newest unlocked level is both green and animated. The others stay
        // frozen.
        if(selectinglevel== PlayerPrefs.GetInt("unlockLevels"))
        {
            gameObject.GetComponent<Animator>().speed = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ButtonLevel()
    {
        if (selectinglevel <= PlayerPrefs.GetInt("unlockLevels"))
        {
            // Static hand-off that the Loading scene reads to know which level to start.
            LevelSelection1.level = selectinglevel;
            Application.LoadLevel("Loading");
        }

    }
}
