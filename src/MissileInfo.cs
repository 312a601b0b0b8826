/*
 * Plain data record of a missile's name, damage and area of effect.
 */
using UnityEngine;

public class MissileInfo {
	
	public string name;
	public float damage;
	public float areaOfEffect;
	
	public MissileInfo(string name,float damage, float areaOfEffect){
		this.name = name;
		this.damage = damage;
		this.areaOfEffect = areaOfEffect;
	}
 }
