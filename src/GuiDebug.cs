using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuiDebug : MonoBehaviour {

	[SerializeField] private GameObject debugPanel;
	[SerializeField] private Text debugText;

	private List<string> msgList = new List<string>();

	/// <summary>
	/// Toggles the panel; opening it shows every stored message once, in order.
	/// </summary>
	public void onPushDebug() {
		if(debugPanel.activeSelf == false) {
			debugPanel.SetActive(true);
			debugText.text = string.Empty;
			for(int i = 0; i < msgList.Count; ++i) {
				debugText.text += msgList[i];
			}
		} else {
			debugPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The trailing newline puts each message on its own line.
	/// </summary>
	public void Log(string msg) {
		msgList.Add(msg + "\n");
	}

	void Awake() {
	}
	
	void Start() {
	}

	void Update() {
	}
}
