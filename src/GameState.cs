/*
 * Serializable snapshot of a game in progress: brick and power-up positions, brick health and type
 * ids, level, ball count and parent position.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameState {
    public List<ListOfVectors> posOfBricks = new List<ListOfVectors>();
    public List<int> healthOfBricks;
    public List<int> brickType;
    public List<ListOfVectors> posOfPowerUp = new List<ListOfVectors>();
    public List<int> powerUpType;
    public int levelCount;
    public int ballCount;
    public float[] parentBrickPosition = new float[3];
}
