/*
 * Bends a grass clump's shader when rabbit-tagged objects pass through it, and swaps in a burning
 * material while on fire. Trigger callbacks set the bend and its direction on every material.
 * Update eases the bend while its flags are set. StartFire, EndFire and Reset move the materials
 * between the normal, burning and burnt looks.
 */
using UnityEngine;
using System.Collections;

public class grassScript : MonoBehaviour {

	float currentAmount;
	bool left;
	bool enter;
	bool onfire;
	Vector2 prevDirection;
	public Material burningMat;
	public float bendAmount = 5;
	Material[] originalMat; 
	float burnAmount;
	// Use this for initialization
	void Start () {
		// Caches the first two material slots so Reset can restore them. The renderer must hold at
		// least two materials.
		originalMat = new Material[2]; 

		foreach(Material mat in renderer.materials){
			mat.SetFloat("_bendAmount", currentAmount);
		}
		for (var i = 0; i < 2; i++)
		{
			originalMat[i] = renderer.materials[i];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(left){
			// Easing back runs at 2 units per second, while bending in runs at 30. A bend of 5 is
			// reached in about 0.17 s but takes 2.5 s to relax.
			currentAmount -= Time.deltaTime * 2;
			if(currentAmount <= 0){
				currentAmount = 0;
				left = false;
			}
			foreach(Material mat in renderer.materials){
				mat.SetFloat("_bendAmount", currentAmount);
			}
		}
		if(enter){
			currentAmount += Time.deltaTime * 30;
			if(currentAmount >= bendAmount){
				currentAmount = bendAmount;
				enter = false;
			}
			foreach(Material mat in renderer.materials){
				mat.SetFloat("_bendAmount", currentAmount);
			}
		}
		if(onfire){
			foreach(Material mat in renderer.materials){

				mat.SetFloat("_SliceAmount", 0);

			}
		}
	}

	/// <summary>
	/// Raises the slice amount by deltaTime * 5 every half second, until it reaches 0.8 or the fire
	/// ends.
	/// </summary>
	IEnumerator IncreaseAmount()
	{
		while(burnAmount< 0.8 && onfire)
		{
			print(burnAmount);
			burnAmount += Time.deltaTime * 5;
			foreach(Material mat in renderer.materials){
				mat.SetFloat("_SliceAmount", burnAmount);
				
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	public void StartFire(){
		onfire = true;
		// Disabling the collider stops trigger callbacks, so rabbits no longer bend burning grass.
		collider.enabled = false;
		Material[] mats = renderer.materials;
		mats[0] = burningMat;
		mats[1] = burningMat;
		// The materials getter returns a copy of the array, so the edited array must be assigned
		// back for the swap to take effect.
		renderer.materials = mats;
	}
	public void EndFire(){
		onfire = false;
		foreach(Material mat in renderer.materials){
			mat.SetColor("colorA", Color.grey);
			mat.SetColor("colorB", Color.grey);
			mat.SetColor("colorC", Color.black);
			mat.SetFloat("_SliceAmount", 0.75f);

		}
	}

	public void Reset(){
		onfire = false;
		foreach(Material mat in renderer.materials){
			mat.SetColor("colorA", Color.yellow);
			mat.SetColor("colorB", Color.red);
			mat.SetColor("colorC", Color.black);
			mat.SetFloat("_SliceAmount", 0.5f);
		}
		Material[] mats = renderer.materials;
		mats[0] = originalMat[0];
		mats[1] = originalMat[1];
		renderer.materials = mats;
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag == "rabbit"){
			foreach(Material mat in renderer.materials){
				mat.SetFloat("_bendAmount", bendAmount);
			}
		}
	}

	void OnTriggerStay(Collider other) {
		if(other.tag == "rabbit"){
			// Each axis flips sign depending on which side of the grass the rabbit is on. A rabbit
			// on the +x side facing +z gives x = 1 × -1 = -1.
			Vector2 direction = new Vector2(other.transform.forward.z * (other.transform.position.x - transform.position.x > 0 ? -1 : 1), other.transform.forward.x * (other.transform.position.z - transform.position.z > 0 ? -1 : 1));
			if(prevDirection != direction){
				foreach(Material mat in renderer.materials){
					mat.SetVector("_direction", direction);
					
				}
			}
			prevDirection = direction;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.tag == "rabbit"){
			foreach(Material mat in renderer.materials){
				mat.SetFloat("_bendAmount", 0);
			}
		}
	}
}
