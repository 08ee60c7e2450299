/*
 * Passes each door-finished call on to the shared AchievementsManager.instance; Start and Update
 * are empty.
 */
using UnityEngine;

public class CabinetController : MonoBehaviour {

    void Start() {
    }

    void Update() {
    }

    public void OnFinishedClosingDoors() {
        AchievementsManager.instance.ClosingDoorsFinished();
    }

    public void OnFinishedOpeningDoors() {
        AchievementsManager.instance.OpeningDoorsFinished();
    }
}
