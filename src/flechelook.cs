/*
 * Each LateUpdate moves the root to the main camera's pose and turns this object level toward a
 * Finish-tagged object, searching again while none is found.
 */
using UnityEngine;

public class flechelook : MonoBehaviour {
	
	public GameObject obj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(obj == null){
			obj=GameObject.FindGameObjectWithTag("Finish");
		}
		if(obj != null){
			transform.root.position=Camera.main.transform.position;
			transform.root.rotation=Camera.main.transform.rotation;
			Vector3 relativePos = new Vector3(obj.transform.position.x,transform.position.y,obj.transform.position.z);
			
			transform.LookAt(relativePos);
		}
	}
}
