/*
 * Builds the road scenery and moves five segments ahead of the player one at a time. When a revive
 * model exists, InitRoad instantiates the saved scene and restores the saved segment positions.
 * Otherwise it picks scene 0 or 1 and spaces the segments moveOffset apart. MoveRoadForNewRoad,
 * sent by RoadMove triggers, moves one segment just past the current end, and SaveMe stores the
 * positions for a revive.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadManger : GameEventBase
{
	public GameObject[] roadObject;			//整个场景模型
	private float roadLength;
	private GameObject currentRoad;
	private List<Transform> road = new List<Transform>();	//每一个独立的路段
	private float moveOffset = 1210.8f;	//每一个路段的移动距离

	protected override void Init()
	{
		// Registers SaveMe, so the SAVE_ME event stores road state in GlobalVariable for the
		// revive branch of InitRoad.
		GameEventListener.Add(GameEventType.SAVE_ME, SaveMe);
	}
	
	void Start()
	{
		InitRoad();
	}
	
	private void InitRoad()
	{
		if (null == currentRoad)
		{
			//首次初始化
			if (GlobalVariable.reviveModel != null) 
			{
				GlobalVariable.sceneIndex = GlobalVariable.reviveModel.gameRoad;
				currentRoad = (GameObject)Instantiate(roadObject[GlobalVariable.sceneIndex]);
				road.Add(currentRoad.transform.FindChild("RoadA"));
				road.Add(currentRoad.transform.FindChild("RoadB"));
				road.Add(currentRoad.transform.FindChild("RoadC"));
				road.Add(currentRoad.transform.FindChild("RoadD"));
				road.Add(currentRoad.transform.FindChild("RoadE"));
				for (int i = 0; i < road.Count; i ++) 
				{
					// Restores each segment's saved z, so tempRoad needs at least five values in
					// RoadA..RoadE order.
					road[i].position = new Vector3 (0.3f, 15.45f, GlobalVariable.tempRoad[i]);
				}
				roadLength = GlobalVariable.tempRoadLength;
			}
			else 
            {
				GlobalVariable.sceneIndex = Random.Range(0, 2);
				currentRoad = (GameObject)Instantiate(roadObject[GlobalVariable.sceneIndex]);
				
				road.Add(currentRoad.transform.FindChild("RoadA"));
				road.Add(currentRoad.transform.FindChild("RoadB"));
				road.Add(currentRoad.transform.FindChild("RoadC"));
				road.Add(currentRoad.transform.FindChild("RoadD"));
				road.Add(currentRoad.transform.FindChild("RoadE"));
				for (int i = 0; i < road.Count; i ++) 
				{
					road[i].position = new Vector3 (0.3f, 15.45f, moveOffset * i);
				}
				// roadLength is the z of the furthest segment: 4 × 1210.8 = 4843.2.
				roadLength = moveOffset * 4;
			}
		}
	}
	
	void Update()
	{
		
	}

	private void MoveRoadForNewRoad(int index)
	{
		roadLength += moveOffset;
		// An index past the last segment wraps to segment 0.
		if (index >= road.Count) 
		{
			index = 0;
		}
		// On the first call, the segment moves to 4843.2 + 1210.8 = 6054, one segment past the
		// previous end.
		road[index].position = new Vector3(0.3f, 15.45f, roadLength);
	}

	private void SaveMe(GameEvent gameEvent)
	{
		GlobalVariable.tempRoad.Clear();
		GlobalVariable.tempRoadLength = 0;
		for (int i = 0; i < road.Count; i ++) 
		{
			GlobalVariable.tempRoad.Add(road[i].position.z);
		}
		GlobalVariable.tempRoadLength = roadLength;
	}
}
