/*
 * Sits on the wall objects and reacts when the puck hits. The wall's own name, and for side walls
 * the contact's height, pick a colour and a highlight object to show. A particle burst and a shock
 * wave in that colour are then spawned at the contact point. The colour is written into both
 * material fields before each spawn, so the prefabs carry the latest hit's colour. A coroutine
 * hides every highlight half a second later.
 */
using UnityEngine;
using System.Collections;

public class ParticleEffectsManger : MonoBehaviour {
	public ParticleSystem ParticlesOnCollision;
	public ParticleSystem ShockWave;
	public Material Particlematerial,ShockWaveMaterial;
	Color green = Color.green;
	Color blue = Color.blue;
	Color red = Color.red;
	public GameObject redW,redWB,greenW,greenWB,violetW,violetWF,blueW,blueWF;
	ParticleSystem ps,sw;
	int noOfCollisions;
	Color particlesColor ;

	/// <summary>
	/// Highlights start hidden, and Awake runs before any collision can show one.
	/// </summary>
	void Awake(){
		redW.SetActive(false);
		redWB.SetActive(false);
		greenW.SetActive(false);
		greenWB.SetActive(false);
		violetW.SetActive(false);
		violetWF.SetActive(false);
		blueW.SetActive(false);
		blueWF.SetActive(false);
	}
	// Use this for initialization
	void Start () {

		noOfCollisions=0;
	}
	
	// Update is called once per frame
	void Update () {


		// noOfCollisions only counts hits and wraps at 3; nothing in this class reads it.
		if(noOfCollisions >= 3){
			noOfCollisions=0;
		}
		// This targets the ParticleSystem component of the latest burst, not its GameObject, which
		// WaitASec removes.
		Destroy(ps, 0.5f);
	}
	void OnCollisionEnter2D(Collision2D col) {
		noOfCollisions ++;
		
		if (col.gameObject.name == "puck") {
				switch (gameObject.name) {
						case "LeftWall":
								// A contact exactly at y = 0 matches neither branch, so the colour
								// from the previous hit is reused and no highlight shows.
								if (col.contacts[0].point.y > 0) {
										particlesColor = Color.blue;
										blueW.SetActive(true);
								}
								if (col.contacts[0].point.y < 0) {
										greenW.SetActive(true);
										particlesColor = Color.green;
								}
								InstantiateParticles (col);

								break;

						case "RightWall":
								if (col.contacts[0].point.y > 0) {
										particlesColor = Color.blue;
										violetW.SetActive(true);
								}
								if (col.contacts[0].point.y < 0) {
										particlesColor = Color.magenta;
										redW.SetActive(true);
								}
								InstantiateParticles (col);
				
								break;
						case "FrontLeftwalls":
								particlesColor = Color.grey;
								InstantiateParticles (col);
								greenWB.SetActive(true);
								break;
						case "FrontRightwalls":
								particlesColor = Color.red;
								redWB.SetActive(true);
				InstantiateParticles (col);
				                break;
				case "BackLeft":
					particlesColor = Color.blue;
					blueWF.SetActive(true);
					InstantiateParticles (col);
					break;
				case "BackRight":
					particlesColor = Color.magenta;
					violetWF.SetActive(true);
					InstantiateParticles (col);
					break;	

						}
				}
	}
	void InstantiateParticles(Collision2D col){	
		
		Particlematerial.color = particlesColor;
		ParticlesOnCollision.renderer.material = Particlematerial;
		
		ShockWaveMaterial.color = particlesColor;
		ShockWave.renderer.material = ShockWaveMaterial;
		// A z of 5 puts the effects at a fixed depth, whatever the wall's own z is.
		Vector3 position = new Vector3 (col.contacts[0].point.x, col.contacts[0].point.y, 5f);
		ps = Instantiate (ParticlesOnCollision, position, Quaternion.identity);
		sw = Instantiate (ShockWave, position, Quaternion.identity);
		Destroy(sw.gameObject, 1f);
		
		StartCoroutine(WaitASec(0.5f,ps));
	}


	IEnumerator WaitASec(float waitTime,ParticleSystem ps){
	yield return new WaitForSeconds(waitTime);
	// The burst object is removed waitTime after this point, which is about 1 s after the hit for
	// 0.5.
	Destroy(ps.gameObject, waitTime);
	redW.SetActive(false);
	redWB.SetActive(false);
	greenW.SetActive(false);
	greenWB.SetActive(false);
	violetW.SetActive(false);
	violetWF.SetActive(false);
	blueW.SetActive(false);
	blueWF.SetActive(false);
	StopCoroutine(WaitASec(waitTime,ps));
	
	}
}
