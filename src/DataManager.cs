using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// only lets the game's own types and plain values and lists of them be read back from the save file
sealed class GameStateBinder : SerializationBinder
{
	/// <summary>
	/// Any type outside the allowed set throws, which aborts the whole load.
	/// </summary>
	public override Type BindToType (string assemblyName, string typeName)
	{
		Type type = Type.GetType (typeName + ", " + assemblyName);
		if (type == null || !IsAllowed (type))
			throw new SerializationException ("Unexpected type in game state: " + typeName);
		return type;
	}

	/// <summary>
	/// Arrays and List&lt;&gt; are checked by element type, e.g. List&lt;int&gt; passes because int
	/// is primitive.
	/// </summary>
	static bool IsAllowed (Type type)
	{
		if (type.IsPrimitive || type == typeof(string))
			return true;
		if (type.IsArray)
			return IsAllowed (type.GetElementType ());
		if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof(List<>))
			return IsAllowed (type.GetGenericArguments () [0]);
		// Anything else is allowed only when it comes from the same assembly as GameState.
		return type.Assembly == typeof(GameState).Assembly;
	}
}

public class DataManager : MonoBehaviour
{

	//variables to be serialized as part of game state
	//These would typically be positions of objects, inventory contents, etc.

	//these are private
	private List <ListOfVectors> _ls = new List <ListOfVectors> ();
	private List <ListOfVectors> _newLs = new List <ListOfVectors> ();

	[Header ("Game State Attributes")]
	public List <Vector3> posOfBricks = new List<Vector3> ();
	public List <Vector3> posOfPowerUp = new List<Vector3> ();

	public List <int> healthOfBricks = new List<int> ();

	public List <int> brickType = new List<int> ();
	public List <int> powerUpType = new List<int> ();


	//this object holds the game state during runtime
	public GameState _gs;

	public Vector3 parentBrickPosition;

	public int ballCount;

	public int levelCount;

	//make this object a singleton
	public static DataManager instance = null;

	/// <summary>
	/// Only the first instance survives scene loads; later copies destroy themselves.
	/// </summary>
	void Awake ()
	{

		//Uses Singleton DP
		if (instance == null) {

			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else if (instance != this) {
			//if dataManagerExists already, then destroy this new one

			Destroy (this.gameObject);
		}

		// On first launch a default save file is written so later loads always find one.
		if (!PlayerPrefs.HasKey ("playedOnce")) {
			SaveGameState ();
			PlayerPrefs.SetInt ("playedOnce", 1);
		}
	}


	void Start ()
	{
		LoadGameState ();
	}

	//eg. of how to save the state
	public void SaveGameState ()
	{
		//serializing with a BinaryFormatter
		BinaryFormatter bf = new BinaryFormatter ();

		// File.Create overwrites any existing save.
		using FileStream fs = File.Create (Application.persistentDataPath + "/gamestate.dat");


		//casting the position of the parent brick Vector3 into an array
		float[] parentPos = new float[3] { parentBrickPosition.x, parentBrickPosition.y, parentBrickPosition.z };

		GameState gs = new GameState ();

		gs.parentBrickPosition = parentPos; //assigning the game states position

		gs.brickType = brickType;
		gs.powerUpType = powerUpType;
		//adding positions of the bricks to the respective lists
		for (int i = 0; i < posOfBricks.Count; i++) {

			ListOfVectors temp = new ListOfVectors ();
			temp.xPos = posOfBricks [i].x;
			temp.yPos = posOfBricks [i].y;
			temp.zPos = posOfBricks [i].z;

			// Entries are stored in the same order as posOfBricks, so they stay lined up with
			// healthOfBricks and brickType by index.
			gs.posOfBricks.Insert (i, temp);
		}


		for (int i = 0; i < posOfPowerUp.Count; i++) {

			ListOfVectors temp = new ListOfVectors ();
			temp.xPos = posOfPowerUp [i].x;
			temp.yPos = posOfPowerUp [i].y;
			temp.zPos = posOfPowerUp [i].z;

			gs.posOfPowerUp.Insert (i, temp);
		}
		//list of health of bricks
		gs.healthOfBricks = healthOfBricks;

		//others
		gs.ballCount = ballCount;
		gs.levelCount = levelCount;

		_gs = gs;

		bf.Serialize (fs, gs);
		fs.Close ();
	}


	//eg. of how to load the state
	public void LoadGameState ()
	{
		if (File.Exists (Application.persistentDataPath + "/gamestate.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new GameStateBinder ();
			using FileStream fs = File.Open (Application.persistentDataPath + "/gamestate.dat", FileMode.Open);

			GameState gs = (GameState)bf.Deserialize (fs);
			fs.Close ();
			
			// A save must hold three parent position values, or this indexing throws.
			parentBrickPosition = new Vector3 (gs.parentBrickPosition [0], gs.parentBrickPosition [1], gs.parentBrickPosition [2]);

			brickType = gs.brickType;
			powerUpType = gs.powerUpType;
			//adding the positions of vectors stored in game state, to the global list of the dataManager
			for (int i = 0; i < gs.posOfBricks.Count; i++) {
				Vector3 temp = new Vector3 (gs.posOfBricks [i].xPos, gs.posOfBricks [i].yPos, gs.posOfBricks [i].zPos);
				// Loaded positions are inserted at the front, ahead of anything already in the
				// lists.
				posOfBricks.Insert (i, temp);
			}
			for (int i = 0; i < gs.posOfPowerUp.Count; i++) {
				Vector3 temp = new Vector3 (gs.posOfPowerUp [i].xPos, gs.posOfPowerUp [i].yPos, gs.posOfPowerUp [i].zPos);
				posOfPowerUp.Insert (i, temp);
			}

			// The lists are used directly as stored, so later changes alter _gs-free fields only
			// through these references.
			healthOfBricks = gs.healthOfBricks;

			ballCount = gs.ballCount;
			levelCount = gs.levelCount;


		}
	}
	/// <summary>
	/// Does nothing when no save file exists; otherwise it resets to level 1 with one ball and
	/// writes a fresh save.
	/// </summary>
	public void ClearGameState ()
	{
		//analogous to deleting a file. In the editor this will not 'really' delete the file
		//since it's in the Application.persistentDataPath directory. Outside the assets folder.
		if (File.Exists (Application.persistentDataPath + "/gamestate.dat")) {
			File.Delete (Application.persistentDataPath + "/gamestate.dat");

			parentBrickPosition = Vector3.zero;
			posOfBricks.Clear ();
			posOfPowerUp.Clear ();
			brickType.Clear ();
			powerUpType.Clear ();
			healthOfBricks.Clear ();
			ballCount = 1;
			levelCount = 1;

			SaveGameState ();
		}
	}
}
