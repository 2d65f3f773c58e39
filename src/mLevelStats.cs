/*
 * A serializable record of a level's box count range and power-up probability. The empty
 * constructor allows creating it without arguments.
 */
using UnityEngine;

[System.Serializable]
public class mLevelStats {

	public int totalBoxMin;
	public int totalBoxMax;
	public float powerUpProbablity;

	public mLevelStats(int _totaleBoxMin, int _totalBoxMax, float _powerUpProbabllity){
		this.totalBoxMin = _totaleBoxMin;
		this.totalBoxMax = _totalBoxMax;
		this.powerUpProbablity = _powerUpProbabllity;
	}

	public mLevelStats(){}
}
