/*
 * Drives the train's rigidbody each physics step with torque about its local X axis, taken from
 * the static slider speed value. Braking at a slider value of 1 or less removes torque and raises
 * mass and drag. Otherwise drag is cleared and the slider value is applied.
 */
using UnityEngine;

public class MoveTrain : MonoBehaviour {
	
	public float TrainSpeed;
	public bool TempBoolForSpeed;
	public bool TempBoolForSpeed2;
	public bool TempBoolForSpeed3;
		
	private Rigidbody rb;
	
	void Start () {
 		rb = GetComponent<Rigidbody>();
		TempBoolForSpeed = true;
		TempBoolForSpeed2 = false;
		TempBoolForSpeed3 = false;
		// Raises the spin cap above Unity's default of 7 rad/s so the applied torque can turn the
		// body faster.
		GetComponent<Rigidbody>().maxAngularVelocity = 50f;
		// Stops layers 0 and 8 from colliding while keeping collisions within layer 8.
		Physics.IgnoreLayerCollision( 0, 8, true);
		Physics.IgnoreLayerCollision( 8, 8, false);
		vSliderRam.TrainSpeedValue = 0f;
		Invoke("WheelActive", 5f);
		}
	
	void WheelActive () {
	    if(transform.childCount != 0){
		transform.FindChild("Wheel").GetComponent<MeshRenderer>().enabled = true;
		}
	}

   void FixedUpdate () {
   

       if(vSliderRam.TrainSpeedValue <= 1 && vSliderRam.isBraking == true){
	   TrainSpeed = 0;
       GetComponent<Rigidbody>().AddRelativeTorque(0f, 0f, 0f);
	    if(GetComponent<Rigidbody>().drag < 10){
        GetComponent<Rigidbody>().mass = 10;
        // Drag grows by 2 per second, so from 0 it passes 10 after about 5 seconds and then stops
        // growing.
        GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().drag  + 2*Time.deltaTime;
		TempBoolForSpeed = true;
		TempBoolForSpeed2 = false;
		TempBoolForSpeed3 = false;
		}
		}
		else{
		TrainSpeed = vSliderRam.TrainSpeedValue;
		GetComponent<Rigidbody>().drag = 0f;
        GetComponent<Rigidbody>().mass = 0.5f;
		}
        GetComponent<Rigidbody>().AddRelativeTorque(TrainSpeed, 0f, 0f);
		}
		
	/// <summary>
	/// Sets the second flag and, 5 seconds later, MakeSpeedIncreace2 swaps it for the third;
	/// braking resets all three.
	/// </summary>
	void MakeSpeedIncreace1(){
	       Debug.Log("IncreaseSpeed");
	       TempBoolForSpeed2 = true;
	       Invoke ("MakeSpeedIncreace2", 5f);
		}
		
	void MakeSpeedIncreace2(){
	       Debug.Log("IncreaseSpeed2");
	       TempBoolForSpeed3 = true;
	       TempBoolForSpeed2 = false;
		}
   }
