/*
 * When the player enters this trigger, tells the RoadManger-tagged object to move segment index
 * forward.
 */
using UnityEngine;

public class RoadMove : MonoBehaviour
{
	public int index;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			GameObject.FindGameObjectWithTag("RoadManger").SendMessage("MoveRoadForNewRoad", index); 
		}
	}
}
