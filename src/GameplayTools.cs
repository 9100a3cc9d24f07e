/*
 * Converts between 3D positions and a 2D ground plane, and searches a Transform's direct children
 * or its ancestors by tag or name.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameplayTools
{
	
	/// <summary>
	/// Drops height and maps x,z to x,y. ToVector3 restores height as 0, so (1,5,2) gives (1,2) and
	/// then (1,0,2).
	/// </summary>
	public static Vector2 ToVector2(Vector3 vector)
	{
		return new Vector2(vector.x, vector.z);
	}
	
	public static Vector3 ToVector3(Vector2 vector)
	{
		return new Vector3(vector.x, 0, vector.y);
	}

	/// <summary>
	/// Only direct children are checked. With no match the list is empty, and callers that index
	/// [0] then throw.
	/// </summary>
	public static List<Transform> FindChildrenWithTag(Transform parent, string tag)
	{
		List<Transform> list = new List<Transform>();

		for(int i=0;i<parent.childCount;i++)
		{
			if(parent.GetChild(i).tag == tag)
			{
				list.Add(parent.transform.GetChild(i));
			}
		}

		return list;
	}
	public static List<Transform> FindChildrenByName(Transform parent, string name)
	{
		List<Transform> list = new List<Transform>();
		
		for(int i=0;i<parent.childCount;i++)
		{
			if(parent.GetChild(i).name == name)
			{
				list.Add(parent.transform.GetChild(i));
			}
		}
		
		return list;
	}

	public static List<Transform> FindChildren(Transform parent)
	{
		List<Transform> list = new List<Transform>();
		
		for(int i=0;i<parent.childCount;i++)
		{
			list.Add(parent.transform.GetChild(i));
		}
		
		return list;
	}
	
	/// <summary>
	/// Returns the first matching direct child in index order, or null.
	/// </summary>
	public static Transform FindChildByName(Transform parent, string name)
	{
		
		for (int i=0; i<parent.childCount; i++) {
			if (parent.GetChild (i).name == name) {
				return parent.transform.GetChild (i);
			}
		}
		
		return null;
	}
	
	public static Transform findParentWithTag(string tagToFind, Transform startingObject )
	{
		// startingObject itself is never tested; the walk starts at its parent and stops after the
		// root.
		for (Transform parent = startingObject.transform.parent; parent != null; parent = parent.transform.parent )
		{
			if (parent.tag == tagToFind){
				return parent.transform;
			}
		}
		return null;
	}
}
