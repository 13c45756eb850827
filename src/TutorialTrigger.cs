/*
 * Entering starts this trigger's tutorial on the player's tutorial manager; leaving resets its tip
 * box.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour {
    public Tutorial.TutorialType tutorialType = Tutorial.TutorialType.TYPE_ENTER_DOOR;

    void OnTriggerEnter()
    {
        Player.self.tutorialManager.EnterTutoral(tutorialType);
    }

    void OnTriggerExit()
    {
        Player.self.tutorialManager.ResetTipBox();
    }
}
