using UnityEngine;

/// <summary>
/// A button whose click hands itself to availableActionButton, and whose finished reward video
/// calls finishWatchAdAction.
/// </summary>
public class RewardWatchAdButton : ZallalinComponent
{
    public System.Action finishWatchAdAction;
    public System.Action<RewardWatchAdButton> availableActionButton;

    public void OnClick()
    {
        if (availableActionButton != null)
        {
            availableActionButton(this);
        }
    }

    public override void OnUnityVideoAdCompleted()
    {
        if (finishWatchAdAction != null)
        {
            finishWatchAdAction();
        }
    }
}
