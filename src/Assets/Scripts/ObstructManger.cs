/*
 * Spawns obstacle cars ahead of the motorcycle in three lanes, reusing disabled cars from a pool
 * of ObstacleCar-tagged objects. Update waits until MotoControl.currentPosition passes
 * carDistanceForMoto, then calls ProduceObstacles once per frame while a batch is pending. It
 * starts a new batch when the farthest car is less than half that distance ahead. Each call picks
 * a type, lane, speed, colour and turn choice, and GetCarPosition places the car beyond the
 * farthest car's z but never closer than carDistanceForMoto ahead of the motorcycle. Batch size
 * and turning odds depend on GlobalVariable.currentLevel, and nothing is produced while
 * GlobalVariable.isCrash is set.
 */
using UnityEngine;

public class ObstructManger : MonoBehaviour
{
	//障碍物所在的路道x坐标：第一个为最左边，依次排序
	private float[] carStandardPositionX = new float[] {-2.4f, 0.1f, 2.6f};
	public Transform smallCar;
	public Transform smallCar2;
	public Transform middleCar;
	public Transform middleCar2;
	public Transform bus;
	private Vector3 initPosition;
	private Quaternion initRotation;
	//障碍车的长度
	private float[] carLength = new float[] {4, 5, 9, 2.5f};
	/// <summary>
	/// Pool of the objects tagged ObstacleCar, found in Start and searched again after each new
	/// instance so that instance can be reused later.
	/// </summary>
	private GameObject[] cars;
	/// <summary>
	/// Running negative z offset so each new instance appears at its own spot behind the start:
	/// -60, then -70, and so on from initPosition's -50.
	/// </summary>
	private int initZCount;
	//第一辆车的距离, 此参数用来控制障碍物的难易程度，距离越远越容易，反之，越难，难易程度与角色职业对应调整
	private float carDistanceForMoto = 70f;
	//是否刚刚开始
	private bool isFirstProduce;
	//生产车辆数量
	private int produceCarCount;
	//车子的初始高度
	private float initCarY;
	
	
	void Start ()
	{
		initCarY = 0;
		// Resets the shared motorcycle position, so the first-batch threshold is measured from
		// zero.
		MotoControl.currentPosition = 0;
		initPosition = new Vector3(0, initCarY, -50);
		initRotation = new Quaternion(0, 0, 0, 0);
		produceCarCount = 0;
		isFirstProduce = true;
		cars = GameObject.FindGameObjectsWithTag("ObstacleCar");
	}
	
	void Update ()
	{
		if (GlobalVariable.isCrash) 
		{
			return;
		}
		if (isFirstProduce && MotoControl.currentPosition > carDistanceForMoto) 
		{
			isFirstProduce = false;
			ProduceObstacles();
		}
		else if (!isFirstProduce) 
		{
			//如果已经进入当前的循环，那么就判断当前摩托车的z轴经过的距离与最后一辆车在z的距离小于某个值时，生成新的车辆数组
			if (produceCarCount != 0) 
			{//如果一次生成多辆车，当produceCarCount为0时再继续生成
				ProduceObstacles();
			}
			else 
			{
				// GetObstaclesOfMaxZ returns null when no car has a positive z, which leads
				// straight to ProduceObstacles.
				GameObject car = GetObstaclesOfMaxZ();
				if (car == null) 
				{
					ProduceObstacles();
				}
				else 
				{
					float allowProduceMin = car.transform.position.z;
					// With the default 70, a new batch starts once the farthest car is less than
					// 35 ahead of the motorcycle.
					if (allowProduceMin - MotoControl.currentPosition < carDistanceForMoto * 0.5f) 
					{
						ProduceObstacles();
					}
				}
			}
		}
	}

	private void ProduceObstacles()
	{
		bool isFirstCar = false;
		// A count of zero means the previous batch is finished, and the first car of the new batch
		// gets the larger gap in GetCarDistanceShift.
		if (produceCarCount == 0) 
		{//一辆新车
			isFirstCar = true;
			produceCarCount = GetProduceCarCount();//并且重新随机确定将要生成的车辆的数量
		}
		else 
		{ 
			isFirstCar = false;
		}
		// Decremented after the check, so a batch of 3 takes three calls, leaving counts of 2, 1
		// and 0.
		produceCarCount --;
		ObstacleCarType carTypeForUse = GetCarSize();
		Transform carForUse = GetCar(carTypeForUse);
		ObstacleCarAI ai = carForUse.GetComponent<ObstacleCarAI>();
		ai.speed = GetObstacleSpeed();
		ai.roadway = GetRoadway();
		if (ai.carMaterColor != null && ai.carColor.Length > 0) 
		{
			//设置随机颜色
			ai.carMaterColor.materials[0].mainTexture = ai.carColor[Random.Range(0, ai.carColor.Length)];
		}
		// This must follow the lane choice, because GetCarPosition reads ai.roadway.
		carForUse.position = GetCarPosition(ai, isFirstCar, carTypeForUse, carForUse.position.y);
		ai.isTurn = GetCarBehavior();
		carForUse.rotation = initRotation;
		// Marks the car as in use, so GetCar skips it until the flag is cleared.
		ai.isEnable = true;
		ai.turnCompleted = false;
		ai.changeMaterialsFinished = false;
		// The int overload returns 20 to 44 inclusive.
		ai.startToTurnDistance = Random.Range(20, 45);
		ai.Run();
		BoxCollider boxCollider = carForUse.GetComponent<BoxCollider>();
		boxCollider.enabled = true;
		boxCollider.isTrigger = false;
		//如果该车要转向，那么就设置变道方向，这里只做簡单处理，如果小车在第一车道，那么就向右拐，如果小车在第三车道，那么则就向左拐，在第二车道则随机。
		if (ai.isTurn) 
		{
			if (ai.roadway == 1) 
			{
				ai.turnDirection = 1;
			}
			else if (ai.roadway == 3) 
			{
				ai.turnDirection = 0;
			}
			else 
			{
				ai.turnDirection = Random.Range(0, 2);
			}
		}
	}
	
	private GameObject GetObstaclesOfMaxZ()
	{

		GameObject result = null;
		// Starting at 0 means cars at z <= 0, such as fresh instances parked behind the start, are
		// never chosen, and null comes back if every car is there.
		float currentMaxZ = 0;
		foreach (GameObject car in cars) 
		{
			if (currentMaxZ < car.transform.position.z) 
			{
				currentMaxZ = car.transform.position.z;
				result = car;
			}
		}
		return result;
	}

	private Vector3 GetCarPosition(ObstacleCarAI current, bool isFirstCar, ObstacleCarType type, float carY)
	{
		Vector3 result;
		GameObject carForPreCompare = GetObstaclesOfMaxZ();
		if (carForPreCompare == null) 
		{
			// Lane number 1..3 indexes carStandardPositionX 0..2.
			result = new Vector3(carStandardPositionX[current.roadway - 1], carY, MotoControl.currentPosition + carDistanceForMoto);
		}
		else 
		{
			ObstacleCarAI preCarAI = carForPreCompare.GetComponent<ObstacleCarAI>();
			float distanceShift = 0;
			// Twice the current car's length, so a bus (length index 3) gives 9 + 9 = 18.
			float standardDistance = carLength[GetLength(type) - 1] + carLength[GetLength(type) - 1];
			if (preCarAI.roadway == current.roadway) 
			{
				//说明是同一车道的车，那么需要计算上一辆车的长度以及当前车辆被定义好的长度来确定
				distanceShift = carForPreCompare.transform.position.z + GetCarDistanceShift(true, isFirstCar, standardDistance);
				//当Shift后的距离小于moto的position.z + carDistanceForMoto时，需要重置为moto的position.z + carDistanceForMoto
				if (distanceShift - MotoControl.currentPosition < carDistanceForMoto) 
				{
					distanceShift = MotoControl.currentPosition + carDistanceForMoto;
				}
				result = new Vector3(carStandardPositionX[current.roadway - 1], carY, distanceShift);
					
			}
			else 
			{//说明不是同一车道的车
				// Example: farthest car at z 200, motorcycle at 150, bus not first in its batch.
				// The shift lies in [14.4, 36) and is raised to at least 18, giving z from 218 to
				// 236. Then 218 - 150 = 68 < 70, so z resets to 220.
				distanceShift = carForPreCompare.transform.position.z + GetCarDistanceShift(false, isFirstCar, standardDistance);
				//当Shift后的距离小于moto的position.z + carDistanceForMoto时，需要重置为moto的position.z + carDistanceForMoto
				if (distanceShift - MotoControl.currentPosition < carDistanceForMoto) 
				{
					distanceShift = MotoControl.currentPosition + carDistanceForMoto;
				}
				result = new Vector3(carStandardPositionX[current.roadway - 1], carY, distanceShift);
			}
		}
		return result;
	}

	private int GetLength(ObstacleCarType type)
	{
		// Maps a type to a 1-based index into carLength, and any type not listed keeps 1.
		int result = 1;
		switch (type) 
		{
		case ObstacleCarType.MiddleCar:
			result = 2;
			break;
		case ObstacleCarType.SmallCar:
			result = 1;
			break;
		case ObstacleCarType.Bus:
			result = 3;
			break;
		case ObstacleCarType.SmallCar2:
			result = 1;
			break;
		case ObstacleCarType.MiddleCar2:
			result = 2;
			break;
		}
		return result;
	}

	private float GetCarDistanceShift(bool isOnSameWay, bool isFirstCar, float standardDistance)
	{
		float result = 0;
		if (isFirstCar) 
		{
			// The first car of a batch gets a gap of 35 to 56 with the default distance, which
			// already exceeds the largest standardDistance of 18.
			result = Random.Range(carDistanceForMoto * 0.5f, carDistanceForMoto * 0.8f);
		}
		else 
		{
			result = Random.Range(standardDistance * 0.8f, standardDistance * 2);
		}
		// Floors the gap, so later cars sit at least twice their own length beyond the farthest
		// car.
		if (result < standardDistance) 
		{
			result = standardDistance;
		}
		return result;
	}

	private int GetProduceCarCount()
	{
		int produceNum = 0;
		// Int ranges exclude the max. Levels 0-2 give 1-3 cars, levels above 15 give 1 to
		// currentLevel, even levels 3-14 give 1-7, and odd ones give 1-5.
		if (GlobalVariable.currentLevel < 3) 
		{
			produceNum = Random.Range(1, 4);
		}
		else if (GlobalVariable.currentLevel > 15) 
		{
			produceNum = Random.Range(1, GlobalVariable.currentLevel + 1);
		}
		else if (GlobalVariable.currentLevel % 2 == 0) 
		{
			produceNum = Random.Range(1, 8);
		}
		else 
		{
			produceNum = Random.Range(1, 6);
		}
		return produceNum;
	}

	private int GetRoadway()
	{
		// Returns lane 1, 2 or 3.
		return Random.Range(1, 4);
	}

	private float GetObstacleSpeed()
	{
		// Obstacles move at 65% of the motorcycle's minimum speed.
		return MotoControl.minSpeed * 0.65f;
	}

	private ObstacleCarType GetCarSize()
	{
		ObstacleCarType result ;
		// Rolls 1..18, so the odds are small 6/18, small2 5/18, middle 4/18, middle2 2/18 and bus
		// 1/18.
		int index = Random.Range(1, 19);
		if (index <= 6) 
		{
			result = ObstacleCarType.SmallCar;
		}
		else if (index >= 7 && index <= 11) 
		{
			result = ObstacleCarType.SmallCar2;
		}
		else if (index >= 12 && index <= 15) 
		{
			result = ObstacleCarType.MiddleCar;
		}
		else if (index >= 16 && index <= 17) 
		{
			result = ObstacleCarType.MiddleCar2;
		}
		else 
		{
			result = ObstacleCarType.Bus;
		}
		return result;
	}
	
	private bool GetCarBehavior()
	{
		bool isTurn = false;
		int random = 0;
		int firstLevelMax  = 5;
		int maxValue = firstLevelMax + GlobalVariable.currentLevel;
		// The car turns when the roll reaches 5. Level 0 rolls 1-4 and never turns, and level 3
		// rolls 1-7 and turns 3/7. Even levels above 5 roll 1-7 (3/7), and odd ones roll 1-10
		// (6/10).
		if (GlobalVariable.currentLevel <= firstLevelMax) 
		{
			random = Random.Range(1, maxValue);
		}
		else if (GlobalVariable.currentLevel % 2 == 0) 
		{
			random = Random.Range(1, firstLevelMax + 3);
		}
		else 
		{
			random = Random.Range(1, 11);
		}
		if (random >= firstLevelMax) 
		{
			isTurn = true;
		}
		return isTurn;
	}

	private Transform GetCar(ObstacleCarType carType)
	{
		Transform result = null;
		//从现有的汽车数组中，寻找是否有可用的车，找到则返回，否则创建新车并且返回
		if (cars != null && cars.Length > 0) 
		{
			foreach (GameObject car in cars) 
			{
				if (car.GetComponent<ObstacleCarAI>()) 
				{
					ObstacleCarAI ai = car.GetComponent<ObstacleCarAI>();
					if (!ai.isEnable) 
					{
						result = car.transform;
						result.rotation = initRotation;
						ai.turnCompleted = false;
						ai.changeMaterialsFinished = false;
						ai.startToRestore = false;
						break;
					}
				}
			}
		}
		if (result == null) 
		{
			initZCount -= 10;
			switch (carType) 
			{
			case ObstacleCarType.SmallCar:
				result = Instantiate(smallCar, new Vector3(initPosition.x, smallCar.transform.position.y, initPosition.z + initZCount), initRotation) as Transform;
				break;
			case ObstacleCarType.SmallCar2:
				result = Instantiate(smallCar2, new Vector3(initPosition.x, smallCar2.transform.position.y, initPosition.z + initZCount), initRotation) as Transform;
				break;
			case ObstacleCarType.MiddleCar:
				result = Instantiate(middleCar, new Vector3(initPosition.x, middleCar.transform.position.y, initPosition.z + initZCount), initRotation) as Transform;
				break;
			case ObstacleCarType.MiddleCar2:
				result = Instantiate(middleCar2, new Vector3(initPosition.x, middleCar2.transform.position.y, initPosition.z + initZCount), initRotation) as Transform;
				break;
			case ObstacleCarType.Bus:
				result = Instantiate(bus, new Vector3(initPosition.x, bus.transform.position.y, initPosition.z + initZCount), initRotation) as Transform;
				break;
			}
			// Re-scans so the new instance joins the pool, if its prefab carries the ObstacleCar
			// tag.
			cars = GameObject.FindGameObjectsWithTag("ObstacleCar");
		}
		return result;
	}
}
