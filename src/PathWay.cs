/*
 * Builds an ordered waypoint list from this object's descendant transforms and, every frame, draws
 * magenta debug lines joining them, closing the loop when circular.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	public Transform[] nodes;
	public bool isCircular;

	// Use this for initialization
	void Start () {
		Transform[] allTransforms = GetComponentsInChildren<Transform>();
		
		// Index 0 is this object's own transform, so it is skipped.
		nodes = new Transform[allTransforms.Length-1];
		
		for(var i =0; i < nodes.Length; i++){
			nodes[i] = allTransforms[i + 1];
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0; i < nodes.Length-1; i++){
			Debug.DrawLine(nodes[i].position - Vector3.down, nodes[i+1].position - Vector3.down, Color.magenta);
		}
		if(isCircular && nodes.Length > 1)
			Debug.DrawLine(nodes[nodes.Length-1].position - Vector3.down, nodes[0].position - Vector3.down, Color.magenta);
	}
}
