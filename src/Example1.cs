/*
 * Draws the fishing line as a thin yellow-to-red LineRenderer whose first vertex follows this
 * object and whose other vertices follow the _point transforms. A static instance lets other
 * scripts switch it between a 2-vertex and a 6-vertex line.
 */
using UnityEngine;
using System.Collections;

public class Example1 : MonoBehaviour {
	
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 1;
	public Transform _secondPos;
	public GameObject _target;
	public GameObject _cu;
	public Transform[] _point;
	public	static	Example1	_instances;
	public int _currentLengthReduce;
	public bool _move;
	
	void Start() {
		_instances = this;
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.025F, 0.025F);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	
	void Update() {
		if(_move)
		{
			LineRenderer lineRenderer = GetComponent<LineRenderer>();
			// Needs at least lengthOfLineRenderer entries in _point. Entry 0 is not read, because
			// the first vertex takes this object's world position; the others take each point's
			// localPosition as it stands.
			for (int i = 0; i < lengthOfLineRenderer; i++)
			{
				if(i ==0)
				lineRenderer.SetPosition(i,transform.position);
				else
				lineRenderer.SetPosition(i,_point[i].localPosition);
			}
		}
	}
	
	public	void	DisableRender()
	{
		gameObject.layer		= 14;
	}
	
	public	void	EnableRender()
	{
		gameObject.layer		= 0;
	}
	
	public	void	changeVertix()
	{
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetVertexCount(2);
		lengthOfLineRenderer = 2;
	}
	
	public	void	ResetchangeVertix()
	{
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		// The old material is destroyed before a new one is made, so repeated resets do not pile
		// up materials.
		Destroy(lineRenderer.sharedMaterial);
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.025F, 0.025F);
		lengthOfLineRenderer = 6;
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.1f);
		
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.enabled = true;
		
	}
	
	public	void	ChangePos()
	{
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		// Writes six vertices, so both the vertex count and _point must hold at least six; it then
		// turns on the per-frame updates.
		for (int i = 0; i < 6; i++)
		{
			lineRenderer.SetPosition(i,_point[i].localPosition);
		}
		_move	=	true;
	}
}
