/*
 * At start, if this object has a Renderer and weatherConditionSet.Modenumber is 1, every material
 * on that Renderer is tinted colorEnd.
 */
using UnityEngine;

public class ModeChange : MonoBehaviour {
    public Renderer rend;
    public Material[] Mt;

    public Color colorStart = Color.white;
    public Color colorEnd = Color.gray;
    public float duration = 1.0f;

	// Use this for initialization
	void Start () {
        if (gameObject.GetComponent<Renderer>())
        {
            rend = GetComponent<Renderer>();
        }

        if (gameObject.GetComponent<Renderer>() && weatherConditionSet.Modenumber == 1)
        {

            // Reading rend.materials gives this renderer its own material instances, so other
            // objects sharing the materials keep their color.
            for (int i = 0; i < rend.materials.Length; i++)
            {
              
                rend.materials[i].color = colorEnd;
            }
        }
      
	}
	
	// Update is called once per frame
	void Update () {

   }
}
