/*
 * Flashes lightning near the player in bursts: after SetNextStrikeTimer sets a positive delay,
 * Update counts it down and calls CreateNewLighting, which places and animates the strike, whitens
 * the skybox tint and schedules the next strike.
 */
using UnityEngine;

public class LightningStrike : MonoBehaviour {
	public GameObject playerObj;
	public GameObject mainLight;
	public float minY;
	public float maxY;
	public float minZ;
	public float maxZ;
	public float minX;
	public float maxX;
	private float nextStrikeTimer;
	private float skyboxLightTimer;
	/// <summary>
	/// Counts strikes left in a burst: ten strikes come 0.1–0.3 s apart, then a 40.4 s pause and a
	/// reset to 10.
	/// </summary>
	private int flashTime = 10;
	
	public virtual void SetNextStrikeTimer() {
		nextStrikeTimer = Random.Range(2.0f, 5.0f);
	}
	
	public virtual void Update() {
		if (nextStrikeTimer > 0) {
			nextStrikeTimer -= Time.deltaTime;
			if (nextStrikeTimer <= 0) {
				CreateNewLighting();
			}
		}
		
		if (skyboxLightTimer > 0) {
			skyboxLightTimer -= Time.deltaTime;
			// Restores the grey tint once the 0.1 s flash has run out.
			if (skyboxLightTimer <= 0) {
				skyboxLightTimer = 0;
				RenderSettings.skybox.SetColor("_Tint", new Color(0.5f, 0.5f, 0.5f));
			}
		}
	}
	
	public virtual void CreateNewLighting() {
		transform.rotation = playerObj.transform.rotation;
		// The random height, distance ahead and sideways offset are measured in the player's
		// frame.
		transform.position = playerObj.transform.position + new Vector3(0, Random.Range(minY, maxY), 0) + playerObj.transform.forward * Random.Range(minZ, maxZ) + playerObj.transform.right * Random.Range(minX, maxX);
		
		mainLight.GetComponent<Animation>().Rewind("light_intensity");
		mainLight.GetComponent<Animation>().Play("light_intensity");
		GetComponent<Animation>().Rewind("lighting");
		GetComponent<Animation>().Play("lighting");
		skyboxLightTimer = 0.1f;
		RenderSettings.skybox.SetColor("_Tint", new Color(1, 1, 1));

		int rand = Random.Range(0, 100);
		flashTime--;
		if (flashTime > 0) {
			nextStrikeTimer = Random.Range(0.1f, 0.3f);
		} else {
			nextStrikeTimer = 40.4f;
			flashTime = 10;
		}
	}
}
