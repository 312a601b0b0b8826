/*
 * Holds a gun's name, damage and fire rate, set together by the constructor.
 */
using UnityEngine;

public class GunInfo {
	
	public string name;
	public float damage;
	public float fireRate;
	
	public GunInfo(string name, float damage, float fireRate){
		this.name = name;
		this.damage = damage;
		this.fireRate = fireRate;
	}
}
