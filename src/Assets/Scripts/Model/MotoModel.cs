/*
 * Holds a bike's status; GarageUI treats 0 as locked and sets 1 once the bike is unlocked.
 */
using UnityEngine;

public class MotoModel {
	public MotoModel(){}
	public MotoModel(int status){
		this.status=status;
	}
    public int status{get;set;}
}
