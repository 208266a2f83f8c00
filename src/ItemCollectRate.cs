/*
 * Each time this object is enabled, it shows the item count as a whole-number percentage of 32,
 * clamped to 0–100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCollectRate : MonoBehaviour {

	[SerializeField] private Text itemRatio;
	private ItemManager itemManager;

	void Awake() {
		if(itemManager == null) {
			itemManager = GameObject.Find("Manager").GetComponent<ItemManager>();
		}
	}

	void OnEnable() {
		// For example, 8 items gives 25 and shows "25%"; the cast below drops any fraction.
		float rate = (itemManager.getItemCount() / 32.0f) * 100;

		int intRate = (int)rate;

		if(intRate > 100)
			intRate = 100;
		if(intRate < 0)
			intRate = 0;

		itemRatio.text = intRate + "%";
	}

	void Start () {
	}

	void Update () {
	}
}
