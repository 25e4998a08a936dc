using UnityEngine;

//Add to Billboardscript child Object
public class T4MBillBObjSC : MonoBehaviour {
	
	/// <summary>
	/// Hidden from the Inspector but still public and serialized.
	/// </summary>
	[HideInInspector]
	public Transform Transf;
	[HideInInspector]
	public Renderer Render;
}
