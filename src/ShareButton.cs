using UnityEngine;

/// <summary>
/// Shares the game, or posts a screenshot, through FacebookController and shows how it went.
/// </summary>
public class ShareButton : MenuButton
{
	public bool screenshot;
	public TextMesh result;

	public override void OnTouch()
	{
		result.text = "...";
		if (screenshot)
			SingletonBehaviour<FacebookController>.Instance.PostScreenshot(OnResult);
		else
			SingletonBehaviour<FacebookController>.Instance.ShareApplication(OnResult);
	}

	void OnResult(bool success)
	{
		result.text = success ? "DONE" : "FAILED";
	}
}
