/*
 * Round-trips DataManager's saved field through SaveGameState and LoadGameState. The test fills
 * each saved list and value, saves, wipes them, loads and compares. It then overwrites
 * gamestate.dat with a BinaryFormatter stream of an unrelated type and expects loading to throw
 * SerializationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
    [Fact]
    public void SaveThenLoadBringsBackTheFieldAndAForeignTypeIsRefused()
    {
        var dm = DataManager.instance;
        dm.posOfBricks = new List<Vector3> { new Vector3(1, 2), new Vector3(-1.6f, 0.8f) };
        dm.healthOfBricks = new List<int> { 3, 7 };
        dm.brickType = new List<int> { 1, 4 };
        dm.posOfPowerUp = new List<Vector3> { new Vector3(0.8f, 3.4f) };
        dm.powerUpType = new List<int> { 2 };
        dm.parentBrickPosition = new Vector3(0, -1.6f);
        dm.ballCount = 4;
        dm.levelCount = 3;
        dm.SaveGameState();
        // Setting the fields to empty lists, null and zero means only loading can restore the
        // expected values.
        dm.posOfBricks = new List<Vector3>();
        dm.posOfPowerUp = new List<Vector3>();
        dm.healthOfBricks = dm.brickType = dm.powerUpType = null;
        dm.parentBrickPosition = Vector3.zero;
        dm.ballCount = dm.levelCount = 0;

        dm.LoadGameState();

        Assert.Equal(new[] { new Vector3(1, 2), new Vector3(-1.6f, 0.8f) }, dm.posOfBricks);
        Assert.Equal(new[] { 3, 7 }, dm.healthOfBricks);
        Assert.Equal(new[] { 1, 4 }, dm.brickType);
        Assert.Equal(new[] { new Vector3(0.8f, 3.4f) }, dm.posOfPowerUp);
        Assert.Equal(new[] { 2 }, dm.powerUpType);
        Assert.Equal(new Vector3(0, -1.6f), dm.parentBrickPosition);
        Assert.Equal((4, 3), (dm.ballCount, dm.levelCount));

        // The file sits in persistentDataPath, where the pause test also expects gamestate.dat.
        using (var fs = File.Create(Path.Combine(Application.persistentDataPath, "gamestate.dat")))
            new BinaryFormatter().Serialize(fs, new Foreign());
        Assert.Throws<SerializationException>(() => dm.LoadGameState());
    }

    [Serializable]
    public class Foreign
    {
        public int value = 1;
    }
}
