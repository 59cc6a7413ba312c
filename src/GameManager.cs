/*
 * Publishes the last-woken manager as Instance, through which others reach the car and the
 * cameras; the Login state opens the login screen, and Restart only zeroes the score.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager Instance;
    public GameMain main;
    public Car myCar;

    void Awake() {
        Instance = this;
    }

    public void ChangeGameState(GameState.StateType state) {
        if (state == GameState.StateType.Login) {
            UIManager.ShowUI("UI/UI_LoginUI");
        }
    }

    /// <summary>Starts a new round.</summary>
    public void Restart() {
        myCar.CurrentScore = 0;
    }
}

public class GameState {
    public enum StateType { Login }
}
