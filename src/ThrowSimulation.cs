/*
 * After a 1.5 second wait, a coroutine moves Projectile from this object's position toward Target.
 * It turns Projectile to face the target and translates it in its own local space each frame.
 */
using UnityEngine;
using System.Collections;




public class ThrowSimulation : MonoBehaviour {

	public Transform Target ;
	public Transform Projectile ;
	Transform myTransform ;
	
	public float firingAngle = 45.0f ;
	public float gravity = 9.8f ;
	
	
	void Awake()
	{
		myTransform = transform ;
	}
	
	void Start()
	{
		StartCoroutine(SimulateProjectile());
	}
	
	IEnumerator SimulateProjectile()
	{
		
		yield return new WaitForSeconds(1.5f);
		Projectile.position = myTransform.position + new Vector3 ( 0, 0, 0);
		
		
		
		
		float target_Distance = Vector3.Distance(Projectile.position, Target.position);
		
		float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		
		
		
		
		
		float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad) ;
		float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad) ;
		
		Vx = target_Distance / 0.1f;
		
		// With Vx set to distance / 0.1, the flight always lasts 0.1 seconds, whatever the
		// distance.
		float flightDuration = target_Distance / Vx ;
		
		
		Projectile.rotation = Quaternion.LookRotation(Target.position - Projectile.position);
		
		float elapse_time = 0;
		
		
		while(elapse_time < flightDuration)
		{
			
			// Local z carries the forward motion; local y rises by Vy and is pulled down as
			// gravity times elapsed time grows.
			Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx *  Time.deltaTime);
			
			
			elapse_time += Time.deltaTime ;
			yield return null ;
		}
		
	}
	
}
