/*
 * Holds an armor's display name and description for menu labels.
 */
using UnityEngine;

public class ArmorInfo {

	public string name;
	public string desc;
	
	public ArmorInfo(string name, string desc){
		this.name = name;
		this.desc = desc;
	}
}
