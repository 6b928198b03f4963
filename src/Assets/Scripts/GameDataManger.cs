/*
 * Keeps saved player data in PlayerPrefs under fixed keys, with first-run defaults: sound on, moto
 * 0, and zero score, overtakes and mileage. Several setters read GlobalVariable instead of taking
 * an argument, so GlobalVariable must be updated before they are called.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataManger
{
	//每个MotoModel对应的摩托车序号
	private static Dictionary<MotoModel, int> motoModelIndex = new Dictionary<MotoModel, int>();

	public static bool GetSoundStatus()
	{
		return PlayerPrefs.GetInt("SoundStatus", 1) == 1;
	}
	public static void SetSoundStatus(bool isSound)
	{
		PlayerPrefs.SetInt("SoundStatus", isSound ? 1 : 0);
	}
	public static int GetCurrentMoto()
	{
		return PlayerPrefs.GetInt("CurrentMoto", 0);
	}
	public static void SetCurrentMoto()
	{
		PlayerPrefs.SetInt("CurrentMoto", GlobalVariable.motoIndex);
	}
	//status 0：未解锁 1：已解锁，第一辆默认解锁
	public static MotoModel GetCurrentMotoModel(int index)
	{
		// Each moto has its own key, for example "MotoStatus2" with a default of 0; only index 0
		// defaults to 1, so the first moto is unlocked.
		MotoModel model = new MotoModel(PlayerPrefs.GetInt("MotoStatus" + index, index == 0 ? 1 : 0));
		// Remembers the index so that SetCurrentMotoModel can find the key of
		// GlobalVariable.currentMotoModel; that model therefore has to come from this method.
		motoModelIndex[model] = index;
		return model;
	}
	public static void SetCurrentMotoModel()
	{
		PlayerPrefs.SetInt("MotoStatus" + motoModelIndex[GlobalVariable.currentMotoModel], GlobalVariable.currentMotoModel.status);
	}
	public static int GetBestScore()
	{
		return PlayerPrefs.GetInt("BestScore", 0);
	}
	public static void SetBestScore(int score)
	{
		PlayerPrefs.SetInt("BestScore", score);
	}
	public static int GetOverTake()
	{
		return PlayerPrefs.GetInt("OverTake", 0);
	}
	public static void SetOverTake()
	{
		PlayerPrefs.SetInt("OverTake", GlobalVariable.overTake);
	}
	public static float GetTotalMileage()
	{
		return PlayerPrefs.GetFloat("TotalMileage", 0);
	}
	public static void SetTotalMileage()
	{
		PlayerPrefs.SetFloat("TotalMileage", GlobalVariable.totalMileage);
	}
}
