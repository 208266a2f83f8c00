using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the object named "Manager" and holds the items the player has collected.
/// </summary>
public class ItemManager : MonoBehaviour {

	[SerializeField] private List<string> collectedItems = new List<string>();

	public int getItemCount() {
		return collectedItems.Count;
	}
}
