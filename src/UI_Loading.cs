/*
 * Loading screen that initializes itself, then after a very short Invoke delay switches the game
 * state to Login and closes itself.
 */
using UnityEngine;

public class UI_Loading : UI_Base {
    public UILabel u_pLabel;

    public UISprite u_p1;
    public UISprite u_p2;

    int pv;
    int maxW;


    void Start() {
        this.Init();
        maxW = u_p1.width;
        Invoke("IntoGame", 0.01f);
    }



    void IntoGame() {
        GameManager.Instance.ChangeGameState(GameState.StateType.Login);
        Close();
    }
}
