using UnityEngine;

/// <summary>
/// The collider of "Cube1", where the line starts. The line hides "Cube1" when the hook lands
/// (Example.Dis); each cast shows it and turns its collider on again.
/// </summary>
public class cubeCollider : MonoBehaviour
{
	public static cubeCollider _instances;

	void Awake()
	{
		_instances = this;
	}

	public void Enable()
	{
		gameObject.SetActive(true);
		GetComponent<Collider>().enabled = true;
	}
}
