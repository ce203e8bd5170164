/*
 * Holds a configurable opponent as a ScriptableObject asset: profile text, difficulty scaling
 * tables, build limits, results and a 28-slot parts list. SetDifficulty sets part-count limits
 * from a benchmark's difficulty and type. ScaleDifficulty picks this opponent's own difficulty
 * from the per-level tables.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Opponent", menuName = "Opponent")]
[System.Serializable]
public class Opponent : ScriptableObject
{
	[Header("General Info")]
	public string name = "New Opponent";
	public string spawn_dict;
	public Sprite logo;
	public string description;
	public string message;
	[Header("Difficulty")]
	public int difficulty;
	[Header("Difficulty Scaling")]
	public int[] oppDiff_Scaler;
	public int[] oppDiff_Scaler_RandomiserRange;
	[Header("Additional Difficulty Settings")]
	public bool GPUCooler = false;
	public int MaxSLI;
	public int MaxRAM;
	public int MaxDATA;
	public int MaxCaseCoolers;
	public int OCDifficulty;

	public int index = 1;
	[Header("Opponent Info")]
	public double buildPrice;
	public int buildPower;
	public float benchScore;
	public int place;

	[Header("Benchmark Things")]
	public int PC_gpuCount;
	[Header("Benchmark Things")]
	public int PC_dataCount;
	[Header("Benchmark Things")]
	public int PC_ramCount;

	/// <summary>
	/// Fixed 28-slot build. Each index stands for one part position, as the list below shows.
	/// </summary>
	public Item[] PC = new Item[28];
	//Slots Preset
	// 0 psu
	// 1 mobo
	// 2 cpu
	// 3 ram
	// 4 ram
	// 5 ram
	// 6 ram
	// 7 Internal Data
	// 8 Internal Data
	// 9 Internal Data
	// 10 Internal Data
	// 11 GPU
	// 12 GPU
	// 13 GPU
	// 14 GPU
	// 15 USBPort1
	// 16 USBPort2
	// 17 USBPort3
	// 18 USBPort4
	// 19 USBPort5
	// 20 USBPort6
	// 21 USBPort7
	// 22 USBPort8
	// 23 Case
	// 24 Cooler
	// 25 Case Coolers
	// 26 Case Coolers2
	// 27 Case Coolers3

	public Opponent()
	{
		// Replaces PC with a fresh array of 28 empty slots, whatever the field initializer set.
		PC = new Item[28];
	}

	/// <summary>
	/// Limits come from bench.difficulty, not from this opponent's difficulty field. They start at
	/// the minimum (1 GPU, 1 RAM, 1 drive, no case coolers, no GPU cooler), and a difficulty
	/// outside 1 to 10 keeps that minimum.
	/// </summary>
	public void SetDifficulty(BenchmarkInfo bench)
    {
		MaxSLI = 1;
		MaxRAM = 1;
		MaxDATA = 1;
		MaxCaseCoolers = 0;
		GPUCooler = false;

		switch (bench.difficulty)
		{
			case 1:
				MaxSLI = 1;
				MaxRAM = 2;
				MaxDATA = 1;
				MaxCaseCoolers = 0;
				GPUCooler = false;

				break;

			case 2:
				MaxSLI = 1;
				MaxRAM = 2;
				MaxDATA = 1;
				MaxCaseCoolers = 0;
				GPUCooler = false;

				break;
			case 3:
				MaxSLI = 2;
				MaxRAM = 3;
				MaxDATA = 1;
				MaxCaseCoolers = 0;
				GPUCooler = false;

				break;

			case 4:
				MaxSLI = 2;
				MaxRAM = 3;
				MaxDATA = 1;
				MaxCaseCoolers = 0;
				GPUCooler = false;
				break;

			case 5:
				MaxSLI = 3;
				MaxRAM = 4;
				MaxDATA = 2;
				MaxCaseCoolers = 1;
				GPUCooler = false;
				break;

			case 6:
				MaxSLI = 3;
				MaxRAM = 4;
				MaxDATA = 2;
				MaxCaseCoolers = 1;
				GPUCooler = false;
				break;

			case 7:
				MaxSLI = 4;
				MaxRAM = 6;
				MaxDATA = 2;
				MaxCaseCoolers = 2;
				GPUCooler = true;
				break;

			case 8:
				MaxSLI = 4;
				MaxRAM = 6;
				MaxDATA = 4;
				MaxCaseCoolers = 3;
				GPUCooler = true;
				break;

			case 9:
				MaxSLI = 4;
				MaxRAM = 6;
				MaxDATA = 5;
				MaxCaseCoolers = 3;
				GPUCooler = true;
				break;
			case 10:
				MaxSLI = 4;
				MaxRAM = 6;
				MaxDATA = 6;
				MaxCaseCoolers = 3;
				GPUCooler = true;
				break;
		}

		// For these four event types the limits are forced back to the minimum after the table,
		// whatever difficulty chose.
		if (bench.type == EventInfo.EVENT_TYPE.B_POTATO || bench.type == EventInfo.EVENT_TYPE.B_ECO || bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
		{
			MaxSLI = 1;
			MaxRAM = 1;
			MaxDATA = 1;
			MaxCaseCoolers = 0;
			GPUCooler = false;
		}
	}

	/// <summary>
	/// benchDifficulty is 1-based and must be between 1 and the length of oppDiff_Scaler; any other
	/// value throws an index exception.
	/// </summary>
	public void ScaleDifficulty (int benchDifficulty)
    {
		if (oppDiff_Scaler_RandomiserRange.Length > 0)
		{
			// Random.Range with ints leaves out the upper bound, and the + 1 makes it inclusive.
			// With scaler 4 and range 6 at the chosen level, the result is 4, 5 or 6.
			difficulty = Random.Range(oppDiff_Scaler[benchDifficulty - 1], (oppDiff_Scaler_RandomiserRange[benchDifficulty - 1] + 1));
		}
		else
		{
			// With no randomiser table, the scaler value is used as is.
			difficulty = oppDiff_Scaler[benchDifficulty - 1];
		}
	}
}
