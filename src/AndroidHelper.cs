/*
 * Passes five ad outcomes (complete, skip, close, error and ready) straight to the matching
 * callback on the AndroidControl singleton, adding no logic of its own.
 */
using UnityEngine;

public class AndroidHelper : ViewBase<AndroidHelper> {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void AdCompleteCallback() {
		ControlsBase<AndroidControl>.Instance.CompleteCallback();
	}

	public void AdSkipCallback() {
		ControlsBase<AndroidControl>.Instance.SkipCallback();
	}

	public void AdCloseCallback() {
		ControlsBase<AndroidControl>.Instance.CloseCallback();
	}

	public void AdErrorCallback() {
		ControlsBase<AndroidControl>.Instance.ErrorCallback();
	}

	public void AdReadyCallback() {
		ControlsBase<AndroidControl>.Instance.ReadyCallback();
	}
}
