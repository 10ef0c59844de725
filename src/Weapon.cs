using UnityEngine;

/// <summary>
/// The player's weapon: while shoot is set it fires at a steady rate, and each shot kills the nearest
/// "Boss" through easy.
/// </summary>
public class Weapon : MonoBehaviour {
	
	public bool shoot;
	public float rate=0.25f; // Seconds between shots
	private float next_shot;
	
	void Update () {
		if(shoot && Time.time>=next_shot){
			next_shot=Time.time+rate;
			GameObject target=easy.me.proche(GameObject.FindGameObjectsWithTag("Boss"),transform.position);
			if(target!=null){
				easy.me.animaux_dead(target);
			}
		}
	}
}
