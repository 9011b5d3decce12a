/*
 * ScriptableObject asset holding resource type names; GetResourceTypes returns them copied into a
 * new array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[CreateAssetMenu]
public class InventoryResources : ScriptableObject
{
	[SerializeField]
	public List<String> resourcesTypes;

	public String[] GetResourceTypes(){
		String[] returnArray = new String[resourcesTypes.Count];
		for(int i=0 ; i < resourcesTypes.Count ; i++){
			returnArray[i] = resourcesTypes[i];
		}
		return returnArray;
	}
}
