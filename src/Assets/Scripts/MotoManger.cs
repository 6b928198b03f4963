using UnityEngine;

/// <summary>
/// Spawns the selected motorbike prefab once when the scene starts.
/// </summary>
public class MotoManger : MonoBehaviour
{
	//省心，直接手动加入要螺纶的摩托车
	public GameObject[] moto;
	
	// Use this for initialization
	void Start ()
	{
		InitMoto();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void InitMoto()
	{
		GlobalVariable.isFirst = true;
		// motoIndex must be a valid index into moto.
		Instantiate(moto[GlobalVariable.motoIndex]);
	}
}
