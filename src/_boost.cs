using UnityEngine;

public class _boost : MonoBehaviour {
	public float FadeTime=2f;
	private float FadeMax;
	private bool fadein;
	private bool fadeout;
	public float Timerepeat ;

	// Use this for initialization
	void Start () {
		FadeMax=FadeTime;
		fadein=true;
	}
	
	// Update is called once per frame
	void Update () {

		fadeIn();
	}
	
	void fadeIn(){
		Color col = GetComponent<Renderer>().material.color; //get color from item
		// FadeTime swings between 1 and 4.9 at 10 per second. With FadeMax 2 and Timerepeat 2, the
		// alpha runs from 0.25 up to 1, clamped.
		float alpha = Mathf.InverseLerp(0.0f, Timerepeat, FadeTime/FadeMax); //get alpha value based on time
		col.a = alpha; //apply alpha value
		GetComponent<Renderer>().material.color = col;
		
		if(fadein){
			FadeTime-=Time.deltaTime*10;
			if(FadeTime<=1){
				fadein=false;
			}
		}else{
			FadeTime+=Time.deltaTime*10;
			if(FadeTime>=4.9){
				fadein=true;
			}
		}
	}
}
