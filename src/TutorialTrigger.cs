/*
 * When an object named BodyT enters while a machine is connected and the spray tutorial is not
 * completed, this trigger moves the HUD's TutorialManager from MAP to the VEHICLECONFIG step.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour
{

    /// <summary>
    /// Per instance, so each trigger starts the tutorial step at most once in its lifetime.
    /// </summary>
    private bool isTutorialShown;

    // Use this for initialization
    void Start() {

    }
    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.name.Equals("BodyT") && HudMenuListnerNew.isMachineConnected && !isTutorialShown && !UserPrefs.isSprayTutorialCompleted)
        {
            isTutorialShown = true;
            TutorialManager tutorialManager = GameObject.FindWithTag("Hud").GetComponent<TutorialManager>();
            // Sets currentState to MAP just before calling SwitchState, so the switch to
            // VEHICLECONFIG starts from MAP.
            tutorialManager.currentState = TutorialManager.TutorialState.MAP;

            tutorialManager.SwitchState(TutorialManager.TutorialState.VEHICLECONFIG);

        }
    }
}
