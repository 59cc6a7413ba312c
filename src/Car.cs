/*
 * Carries the round's score, read for the game-over coins and zeroed by GameManager.Restart.
 */
using UnityEngine;

public class Car : MonoBehaviour {
    public int CurrentScore;
}
