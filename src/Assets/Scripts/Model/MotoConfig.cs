/*
 * Fixed stats for each moto, in index order; that index is GlobalVariable.motoIndex, the saved
 * CurrentMoto and the position of the moto prefab.
 */
using System.Collections.Generic;

public class MotoProperty
{
	public string name;
	public float maxSpeed;
	public float acceleration;
	//分数加成，0.1为10%
	public float scoreAddition;
	//是否需要付费解锁
	public bool isMoney;
	public string productId;
	public string defaultPrice;
	//解锁条件：总里程(km)与极限超车数
	public int unlockMileage;
	public int overTakeCar;
}

public class MotoConfig
{
	/// <summary>
	/// Top speed rises by 5 from one entry to the next. The first entry has no unlock condition
	/// because it starts unlocked. Entries with isMoney have no mileage or overtake condition.
	/// Score addition scales the overtake points: Viper's 0.25 turns 10 into (int)12.5, which is
	/// 12.
	/// </summary>
	public static readonly List<MotoProperty> motoPropertys = new List<MotoProperty>
	{
		new MotoProperty { name = "Scout", maxSpeed = 35, acceleration = 1.25f, scoreAddition = 0f },
		new MotoProperty { name = "Hornet", maxSpeed = 40, acceleration = 1.5f, scoreAddition = 0.1f, unlockMileage = 5, overTakeCar = 10 },
		new MotoProperty { name = "Falcon", maxSpeed = 45, acceleration = 1.75f, scoreAddition = 0.2f, unlockMileage = 20, overTakeCar = 50 },
		new MotoProperty { name = "Viper", maxSpeed = 50, acceleration = 2f, scoreAddition = 0.25f, unlockMileage = 50, overTakeCar = 150 },
		new MotoProperty { name = "Thunder", maxSpeed = 55, acceleration = 2.5f, scoreAddition = 0.4f, isMoney = true, productId = "moto_5", defaultPrice = "$0.99" },
		new MotoProperty { name = "Phantom", maxSpeed = 60, acceleration = 3f, scoreAddition = 0.5f, isMoney = true, productId = "moto_6", defaultPrice = "$1.99" },
	};
}
