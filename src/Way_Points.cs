using UnityEngine;

/// <summary>
/// While enabled, walks this animal from node to node of its PathWay, back to the first node when
/// the path is circular.
/// </summary>
public class Way_Points : MonoBehaviour {

	public PathWay pathWay;
	public float speed = 2.0f;
	private int currentNode;
	
	void Update () {
		if(currentNode >= pathWay.nodes.Length)
		{
			return;
		}
		
		Vector3 target = pathWay.nodes[currentNode].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed*Time.deltaTime);
		
		if(Vector3.Distance(transform.position, target) < 0.01f)
		{
			currentNode++;
			if(pathWay.isCircular && currentNode == pathWay.nodes.Length)
			{
				currentNode = 0;
			}
		}
	}
}
