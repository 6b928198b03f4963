/*
 * Moves the player's moto on each fixed step and keeps the run's counters; position and speed are
 * static so ObstacleCarAI and Program can read them. Start begins a new run, or, when
 * GlobalVariable.reviveModel is set, resumes the saved run and clears the snapshot. A first crash
 * saves a snapshot and dispatches SAVE_ME, while a crash in a revived run dispatches GAME_OVER and
 * RESULT. Each step moves the moto, then checks for a level-up and scores the cars it has passed.
 */
using System.Collections;
using UnityEngine;

public class MotoControl : GameEventBase
{
	public static float currentPosition;
	public static float currentSpeed;
	public static float minSpeed;
	public static float maxSpeed;
	//摩托车可到达的最左、最右车道x坐标，与ObstructManger的车道一致
	private float leftLimit = -2.4f;
	private float rightLimit = 2.6f;
	//车道宽度，超车时横向距离小于此值为极限超车
	private float roadwayWidth = 2.5f;
	private float turnSpeed = 5f;
	//初始最低速度，每升一级增加speedStep
	private float startMinSpeed = 20f;
	/// <summary>
	/// Also keeps the minimum speed at least one step below the moto's top speed.
	/// </summary>
	private float speedStep = 2f;
	//与TipsUI的ReadyGo动画时长一致
	private float readyGoTime = 2.5f;
	private int overTakeScore = 10;
	private int limitOverTakeScore = 20;
	private float acceleration;
	private float scoreAddition;
	private int speedLevel;
	//复活后的这一局，再次撞车直接结束
	private bool isRevived;
	private EffectSound effectSound;

	protected override void Init()
	{
		GameEventListener.Add(GameEventType.GAME_OVER, GameOver);
	}

	void Start()
	{
		// Every per-run static is reset here, because statics keep their values across scene
		// loads.
		Time.timeScale = 1;
		GlobalVariable.isCrash = false;
		GlobalVariable.currentLevel = 1;
		GlobalVariable.currentScore = 0;
		currentPosition = 0;
		currentSpeed = 0;
		speedLevel = 0;
		maxSpeed = MotoConfig.motoPropertys[GlobalVariable.motoIndex].maxSpeed;
		acceleration = MotoConfig.motoPropertys[GlobalVariable.motoIndex].acceleration;
		scoreAddition = MotoConfig.motoPropertys[GlobalVariable.motoIndex].scoreAddition;
		if (GlobalVariable.reviveModel != null)
		{
			currentPosition = GlobalVariable.reviveModel.motoCurrentPosition;
			GlobalVariable.currentScore = GlobalVariable.reviveModel.gameCurrentScore;
			GlobalVariable.overTake = GlobalVariable.reviveModel.gameCurrentOvertake;
			GlobalVariable.totalMileage = GlobalVariable.reviveModel.gameCurrentTotalMileage;
			GlobalVariable.currentLevel = GlobalVariable.reviveModel.gameLevel;
			speedLevel = GlobalVariable.reviveModel.speedLevel;
			// The snapshot is cleared once it has been used, so the next load starts fresh unless
			// another crash saves a new one.
			GlobalVariable.reviveModel = null;
			isRevived = true;
		}
		SetMinSpeed();
		// Only z is restored; x and y keep the prefab's values.
		transform.position = new Vector3(transform.position.x, transform.position.y, currentPosition);
		effectSound = GameObject.FindGameObjectWithTag("Sound").GetComponent<EffectSound>();
		// Lets listeners show level 1, or the restored level, from the first frame.
		GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.LEVEL_UP, null), this);
		if (GlobalVariable.isFirst)
		{
			// FixedUpdate does nothing while isFirst is set, so the moto stays still until this
			// coroutine clears it after 2.5 scaled seconds.
			StartCoroutine(ReadyGo());
		}
	}

	IEnumerator ReadyGo()
	{
		GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.TIPS, "ReadyGo"), this);
		yield return new WaitForSeconds(readyGoTime);
		GlobalVariable.isFirst = false;
	}

	void FixedUpdate()
	{
		if (GlobalVariable.isFirst || GlobalVariable.isCrash)
		{
			return;
		}
		float targetSpeed = Input.GetKey(KeyCode.UpArrow) ? maxSpeed : minSpeed;
		// Changes speed by acceleration×5 per second: Scout's 1.25 gives 6.25, so it goes from 0
		// to the minimum of 20 in 3.2 s, and releasing Up slows it back to the minimum at the same
		// rate.
		currentSpeed = Mathf.MoveTowards(currentSpeed, targetSpeed, acceleration * 5 * Time.deltaTime);
		currentPosition += currentSpeed * Time.deltaTime;
		float x = transform.position.x;
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			x -= turnSpeed * Time.deltaTime;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			x += turnSpeed * Time.deltaTime;
		}
		// Holding Left and Right together cancels out; x is clamped to the outer lanes.
		transform.position = new Vector3(Mathf.Clamp(x, leftLimit, rightLimit), transform.position.y, currentPosition);
		effectSound.EngineRun();
		LevelUp();
		OverTake();
	}

	//每一公里升一级
	void LevelUp()
	{
		// Level n ends at n×1000, so level 1 becomes 2 at 1000; this is an if, not a loop, so at
		// most one level is gained per step.
		if (currentPosition >= GlobalVariable.currentLevel * 1000)
		{
			GlobalVariable.currentLevel++;
			speedLevel++;
			SetMinSpeed();
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.LEVEL_UP, null), this);
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.TIPS, "SpeedUp"), this);
		}
	}

	void SetMinSpeed()
	{
		// For example, Scout (max 35) gets 20, 22 and so on, until 20+7×2=34 is capped at 35−2=33.
		minSpeed = Mathf.Min(startMinSpeed + speedLevel * speedStep, maxSpeed - speedStep);
	}

	//每辆被超过的车只计一次分
	void OverTake()
	{
		foreach (GameObject car in GameObject.FindGameObjectsWithTag("ObstacleCar"))
		{
			ObstacleCarAI ai = car.GetComponent<ObstacleCarAI>();
			// Skips parked cars, cars already counted, and cars whose z is not yet behind the
			// moto's.
			if (!ai.isEnable || ai.startToRestore || car.transform.position.z >= currentPosition)
			{
				continue;
			}
			// Marks the car so the next steps do not count it again.
			ai.startToRestore = true;
			// The cast truncates: Viper gives (int)(10×1.25)=12 and a bonus of (int)(20×1.25)=25.
			int score = (int)(overTakeScore * (1 + scoreAddition));
			int bonus = 0;
			// Adjacent lane centres are exactly 2.5 apart (-2.4 and 0.1), so a car in the next
			// lane counts as a close pass only when the moto is off its own lane centre.
			if (Mathf.Abs(car.transform.position.x - transform.position.x) < roadwayWidth)
			{
				bonus = (int)(limitOverTakeScore * (1 + scoreAddition));
				GlobalVariable.overTake++;
				GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.TIPS, "Limit"), this);
				effectSound.LimitOverTake();
			}
			else
			{
				effectSound.AddScore();
			}
			// The payload is "score/bonus", for example "12/25" or "10/0", sent from the car's
			// transform.
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.SCORE_ANIM, score + "/" + bonus), car.transform);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// Only the first hit on an ObstacleCar counts; isCrash also halts FixedUpdate here and the
		// cars' movement.
		if (GlobalVariable.isCrash || collision.gameObject.tag != "ObstacleCar")
		{
			return;
		}
		GlobalVariable.isCrash = true;
		currentSpeed = 0;
		effectSound.Crash();
		GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.SHAKE, null), this);
		if (isRevived)
		{
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.GAME_OVER, null), this);
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.RESULT, null), this);
		}
		else
		{
			// Captures everything Start restores, plus the road index as gameRoad, which Start
			// does not read.
			GlobalVariable.reviveModel = new ReviveModel
			{
				motoCurrentPosition = currentPosition,
				gameCurrentScore = GlobalVariable.currentScore,
				gameCurrentOvertake = GlobalVariable.overTake,
				gameCurrentTotalMileage = GlobalVariable.totalMileage,
				gameLevel = GlobalVariable.currentLevel,
				speedLevel = speedLevel,
				gameRoad = GlobalVariable.sceneIndex
			};
			GameEventHelper.dispatcher.dispatchEvent(new GameEvent(GameEventType.SAVE_ME, null), this);
		}
	}

	private void GameOver(GameEvent gameEvent)
	{
		// A game over drops any pending snapshot, so the next GamePlay starts a new run.
		GlobalVariable.reviveModel = null;
	}
}
