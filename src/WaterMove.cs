/*
 * Scrolls the main texture vertically, moving Offset from -1 toward 0 at 0.1 per second.
 */
using UnityEngine;

public class WaterMove : MonoBehaviour
{
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 0.0f, 0.0f );
	public string textureName = "_MainTex";
	Vector2 uvOffset = Vector2.zero;
    Color colr;
    public float Offset;


	void Update() 
    {
        Offset += 0.1f * Time.deltaTime;

        // A start value of 0 or above wraps to -1 on the first frame, so the texture offset runs
        // from 1 down to 0.
        if (Offset >= 0.0f)
        {
            Offset = -1f;
        }

		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, -Offset);
	}
}
