using UnityEngine;

/// <summary>
/// Sits on the GUI_Message object and shows each text sent to it with ApplyMessage in its GUIText.
/// </summary>
[System.Serializable]
public class GUIMessage : MonoBehaviour {

	public virtual void ApplyMessage (string message_send) {
		guiText.text = message_send;
	}
}
