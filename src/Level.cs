/*
 * Serializable group of level settings: distance, speed increase, difficulty and a Range.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
    public float distance;
    public float speedIncrease;
    public GameManager.Difficulty difficulty;
    public Range           howDifficult;
}
