/*
 * Moves one obstacle car along z each frame after Run, changing one lane when it comes within
 * startToTurnDistance ahead of the moto. Once the car is 15 behind the moto it is parked at z -50
 * and stops, and it stays still during a crash.
 */
using UnityEngine;

public class ObstacleCarAI : MonoBehaviour
{
	public float speed;
	//所在车道：1到3，从左到右
	public int roadway;
	public Renderer carMaterColor;
	public Texture[] carColor;
	public bool isTurn;
	//变道方向：0向左，1向右
	public int turnDirection;
	//摩托车在车后此距离内时开始变道
	public float startToTurnDistance;
	public bool isEnable;
	public bool turnCompleted;
	//已打转向灯
	public bool changeMaterialsFinished;
	//已被摩托车超过，出了镜头后回收
	public bool startToRestore;
	private float[] carStandardPositionX = new float[] {-2.4f, 0.1f, 2.6f};
	private float turnSpeed = 2f;
	//摄像机在摩托车后7米，车子在摩托车后超过此距离即看不见
	private float restoreDistance = 15f;
	//回收后停放的位置
	private float restoreZ = -50f;
	private bool isRun;

	public void Run()
	{
		isRun = true;
	}

	void Update()
	{
		if (!isRun || !isEnable || GlobalVariable.isCrash)
		{
			return;
		}
		Vector3 position = transform.position;
		position.z += speed * Time.deltaTime;
		// Once a turn starts, changeMaterialsFinished keeps it going even if the distance grows
		// again.
		if (isTurn && !turnCompleted && (changeMaterialsFinished || position.z - MotoControl.currentPosition < startToTurnDistance))
		{
			changeMaterialsFinished = true;
			int targetRoadway = turnDirection == 0 ? roadway - 1 : roadway + 1;
			// Lanes 1 to 3 map to x through roadway−1: a lane 2 car turning right moves from 0.1
			// to 2.6 at 2 per second, taking 1.25 s.
			position.x = Mathf.MoveTowards(position.x, carStandardPositionX[targetRoadway - 1], turnSpeed * Time.deltaTime);
			// MoveTowards lands exactly on the target, so this equality test finishes the turn.
			if (position.x == carStandardPositionX[targetRoadway - 1])
			{
				roadway = targetRoadway;
				turnCompleted = true;
			}
		}
		if (position.z < MotoControl.currentPosition - restoreDistance)
		{
			// Both isEnable and isRun are cleared, so the car moves again only after both are set
			// back.
			isEnable = false;
			isRun = false;
			position.z = restoreZ;
		}
		transform.position = position;
	}
}
