/// <summary>
/// Calls WhilePressed from Unity's per-frame Update while the button is held down.
/// </summary>
public class DownstateButton : UnityEngine.UI.Button {
	public DownstateButton() {
	}
	public void Update() {
		// Checked every frame, so WhilePressed repeats for the whole hold.
		if (base.IsPressed()) {
			WhilePressed();
		}
	}
	public void WhilePressed() {
		UnityEngine.Debug.Log("asdf");
	}
}
