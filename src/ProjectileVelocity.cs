using UnityEngine;
public class ProjectileVelocity : MonoBehaviour {
	
	



	
	public ProjectileVelocity(){}
	
	/// <summary>
	/// Turns objectToMove to face the target on the horizontal plane, tilts it up by angle degrees,
	/// and returns the launch speed that should reach targetPoint.
	/// </summary>
	public static float projectile_speed(  Vector3 targetPoint, //Point to hit
	                                     	  Transform objectToMove,	// Point where to start the object
	                                      float angle)
	{
		// Calculate the Angle between the Object to Move and the Point to hit
		
   
		Vector3 destinationRotation = new Vector3(targetPoint.x, objectToMove.position.y, targetPoint.z); 
		objectToMove.LookAt(destinationRotation);
		
		Vector3 dir= (targetPoint- objectToMove.position).normalized;
		// fa is the angle between the flat facing and the true line to the target, i.e. the
		// target's elevation seen from the start.
		float fa = Vector3.Angle(dir,objectToMove.forward);
		
		// Rotate the object to follow a parabolic curve
		
		objectToMove.Rotate(-angle, 0, 0);
		
		// Find the Velocity needed to throw the object to the point
		
		float a = 2 * angle;
		float d = Vector3.Distance(targetPoint, objectToMove.position); 
		
		float Sa = Mathf.Cos(fa * Mathf.Deg2Rad) * Mathf.Cos(fa * Mathf.Deg2Rad);
	
	 // The target above or below the start changes the sign of fa in the formula, hence the two
	 // branches.
	 if ( targetPoint.y > objectToMove.position.y )
	{
		float Ma = a - fa;
		float Ta = Mathf.Sin(Ma * Mathf.Deg2Rad);
		float Ua = Mathf.Sin(fa * Mathf.Deg2Rad);
		float Va = (d * Mathf.Abs(Physics.gravity.y)) * Sa;
		float Wa = Ta - Ua;
		float Xa = Va / Wa;
		
		// Abs keeps Sqrt from returning NaN when the denominator goes negative; it does not turn
		// that case into a reachable shot.
		float vf = Mathf.Sqrt(Mathf.Abs(Xa));
		
		return vf;
	}
	else
	{
		float Ma = a + fa;
		float Ta = Mathf.Sin(Ma * Mathf.Deg2Rad);
		float Ua = Mathf.Sin(fa * Mathf.Deg2Rad);
		float Va = (d * Mathf.Abs(Physics.gravity.y)) * Sa;
		float Wa = Ta + Ua;
		float Xa = Va / Wa;
		
		float vf = Mathf.Sqrt(Mathf.Abs(Xa));
		return vf;
	}
 
 }
}
