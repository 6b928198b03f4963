/*
 * Static state that outlives scene loads, covering both the current run and the session. Sound,
 * moto index, mileage and overtakes start from saved values when the class is first used, and
 * changes reach storage only through the GameDataManger setters.
 */
using System.Collections.Generic;

public class GlobalVariable
{
	public static bool isCrash;
	public static bool isSound = GameDataManger.GetSoundStatus();
	public static bool isFirst;
	public static int motoIndex = GameDataManger.GetCurrentMoto();
	public static int currentLevel = 1;
	public static int sceneIndex;
	//复活时恢复的数据
	public static ReviveModel reviveModel;
	public static List<float> tempRoad = new List<float>();
	public static float tempRoadLength;
	public static MotoModel currentMotoModel;
	//商店返回的价格，格式为 productId;price
	public static List<string> productPrice = new List<string>();
	public static float totalMileage = GameDataManger.GetTotalMileage();
	public static int overTake = GameDataManger.GetOverTake();
	public static float currentScore;
	//1：从游戏结束返回车库
	public static int returnValue;
}
