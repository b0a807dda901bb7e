/*
 * Lazily created singleton that keeps the saved board, score factor, last score, new-cubes flag
 * and jewel total as one fixed-length byte record. Construction loads and parses the record. A
 * missing or wrongly sized record is reset to defaults and written back at once. Every public
 * setter rewrites the whole record through Flush. Board cells are stored row-major and converted
 * to and from the engine's [row, column] array using colum.
 */
using System;
using UnityEngine;

public class RecordManager  {
	private static RecordManager _instance;
	private const string RECORD_NAME = "CubeDataRecord";
	/// <summary>
	/// 640 bytes hold 160 four-byte cube values, followed by three ints and two one-byte bools, for
	/// 654 bytes in all. The fixed offsets in ParseRecord and Flush (640, 641, 645, 649, 650)
	/// follow this layout.
	/// </summary>
	private const int RECORD_LEN = 640 + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(bool) + sizeof(bool);

	/// <summary>
	/// Read from the engine on every use. colum * row must stay at or below 160 so the cube values
	/// fit in the first 640 bytes.
	/// </summary>
	private int TOTAL_CUBE_NUM {
		get {
			return GameEngine.GetInstance().colum * GameEngine.GetInstance().row;
		}
	}
	
	private bool hasRecord;
	private int _scoreFactor;
	private int lastScore;
	private bool newCubes;
	private int totalJewels;

	private int[] _cubes;

	private RecordManager () {
		// The array is sized when the singleton is first created, so the engine's row and colum
		// must already be set by then.
		_cubes = new int[TOTAL_CUBE_NUM];
		Init ();
	}

	public static RecordManager GetInstance () {
		if (_instance == null) {
			_instance = new RecordManager ();
		}
		
		return _instance;
	}
	
	void InitDefault() {
		hasRecord = false;
		
		_scoreFactor = 1;
		lastScore = 0;
		newCubes = false;
		totalJewels = 0;

		for (int i = 0; i < TOTAL_CUBE_NUM; i ++) {
			_cubes[i] = GameEngine.CubeType.Undefined;
		}
	}

	void Init () {
		ParseRecord(DataManager.loadRecord(RECORD_NAME));
	}

	void ParseRecord (byte[] data) {
		// A record of any other length, including an empty one, falls back to defaults and is
		// saved at once, so the next load parses cleanly.
		if (data.Length == 0 ||
		    data.Length != RECORD_LEN) {
			Debug.Log("Record cube data parse failed.");
			InitDefault();
			Flush ();
			return;
		}
		
		Debug.Log("User data parse record succeed.");

		for (int i = 0; i < TOTAL_CUBE_NUM; i ++) {
			// Cell i is read from byte 4 * i, matching the order Flush writes.
			_cubes[i] = BitConverter.ToInt32(data, sizeof(int) * i);
		}
		
		hasRecord = BitConverter.ToBoolean(data, 640);
		_scoreFactor = BitConverter.ToInt32(data, 641);
		lastScore = BitConverter.ToInt32(data, 645);
		newCubes = BitConverter.ToBoolean(data, 649);
		totalJewels = BitConverter.ToInt32(data, 650);
	}

	public void Flush () {	
		byte[] data = new byte[RECORD_LEN];

		for (int i = 0; i < TOTAL_CUBE_NUM; i ++) {
			BufferTool.CopyMemory(data, sizeof(int) * i, BitConverter.GetBytes(_cubes[i]), 0, sizeof(int));
		}
		
		BufferTool.CopyMemory(data, 640, BitConverter.GetBytes(hasRecord), 0, sizeof(bool));
		BufferTool.CopyMemory(data, 641, BitConverter.GetBytes(_scoreFactor), 0, sizeof(int));
		BufferTool.CopyMemory(data, 645, BitConverter.GetBytes(lastScore), 0, sizeof(int));
		BufferTool.CopyMemory(data, 649, BitConverter.GetBytes(newCubes), 0, sizeof(bool));
		BufferTool.CopyMemory(data, 650, BitConverter.GetBytes(totalJewels), 0, sizeof(int));

		DataManager.saveRecord(RECORD_NAME, data);
	}
	
	public void SaveGame(int sf, int tj, int score, int[,] cubeData, bool newC = false) {
		hasRecord = true;

		_scoreFactor = sf;
		lastScore = score;
		newCubes = newC;
		totalJewels = tj;

		for (int i = 0; i < TOTAL_CUBE_NUM; i ++) {
			// Row-major flattening: with colum 8, index 10 maps to cubeData[1, 2].
			_cubes[i] = cubeData[i / GameEngine.GetInstance().colum, i % GameEngine.GetInstance().colum];
		}
		
		Flush ();
	}
	
	public void SaveScore(int score) {
		lastScore = score;
		Flush ();
	}

	
	public void RemoveSavedGame() {
		Debug.Log("RecordManager RemoveSavedGame() enter");
		
		// Only the flag is cleared; the cube values and scores stay in the record.
		hasRecord = false;
		
		Flush ();
	}

	
	public bool HasRecord() {
		return hasRecord;
	}
	
	public int ScoreFactor {
		get {
			Debug.Log("RecordManager  _scoreFactor=" + _scoreFactor);
			
			return _scoreFactor;
		}
	}
	
	public int Score {
		get {
			return lastScore;
		}
	}
	
	public bool CubesAllNew {
		get {
			return newCubes;
		}
	}
	
	public int TotalJewels {
		get {
			return totalJewels;
		}
	}

	public void ReadCubeDataFromRecord(int[,] cubeData)	{
		for (int i = 0; i < TOTAL_CUBE_NUM; i ++) {
			Debug.Log("[" + i + "]=" + _cubes[i]);
			cubeData[i / GameEngine.GetInstance().colum, i % GameEngine.GetInstance().colum] = _cubes[i];
		}
	}

}
