/*
 * Simulates overclocking a GPU, RAM or CPU in a build and recomputes the build's temperatures.
 * Overclock stores the part and the build's slot array, fills in a missing clock ceiling, takes a
 * fresh catalog copy as the stock baseline and predicts power and heat for the offset set through
 * SetOCValue. CheckIfOverclockPossible and ConfirmOverclock test that prediction against the
 * ceiling, the power left in slot 4 and the part's maxTemp. On success the new clock is written
 * and RefreshTemperatureOfPC rebuilds the slotted parts, sums a case temperature and applies fan
 * effects. Slot indices keep fixed roles throughout, and slot arrays need at least 28 entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotOC : MonoBehaviour
{
	protected int OCSliderValue;

	/// <summary>
	/// Stock speed taken from the catalog copy: the part's own units for GPU and RAM, the CPU clock
	/// times 1000. OC is added to it to get the target speed.
	/// </summary>
	protected int infoBeforeOC;

	private int maxTemp;

	public Item[] Current_PC;

	/// <summary>
	/// Must include the overclocked part's own draw, because the power check subtracts Power from
	/// it to get the draw of everything else.
	/// </summary>
	public int Current_buildPower;

	/// <summary>
	/// Offset above the stock speed, in the same units as infoBeforeOC.
	/// </summary>
	private int OC;

	private int chance;

	/// <summary>
	/// The part's power when Overclock ran; it is taken out of Current_buildPower to find the
	/// headroom, and it is written back on success.
	/// </summary>
	private int Power;

	/// <summary>
	/// Predicted temperature; together with OCTDP it is filled by CountOverclockChance and read by
	/// both checks.
	/// </summary>
	protected int temp;

	protected int OCTDP;

	/// <summary>
	/// Fresh instance of the catalog entry, so stock clock, power and temp stay fixed while part
	/// itself is edited.
	/// </summary>
	private Item PartReference;

	protected Item part;

	public bool OCFinished;

	/// <summary>
	/// CPU heat growth per overclock step, in percent. Overclock sets it afresh only on the CPU
	/// path: 15 when no CPU cooler is fitted, else from the cooler, then lowered by airflow.
	/// </summary>
	private double increaseBy = 15.0;

	public void SetOCValue(int oc)
	{
		OC = oc;
	}

	public int GetOCValue()
	{
		return OC;
	}

	/// <summary>
	/// Must run before CountOverclockChance, the checks or ConfirmOverclock, since it sets part,
	/// Current_PC, PartReference, Power and, for CPUs, increaseBy. A ceiling already on the part is
	/// kept; only 0 counts as unset.
	/// </summary>
	public void Overclock(Item Part, Item[] PC_t)
	{
		part = Part;
		Current_PC = PC_t;
		switch (Part.type)
		{
		case (int)ItemType.gpu:
			// GPU and RAM ceilings default to the current speed plus 300 and plus 500.
			if (((GPU)Part).MaxClockSpeed == 0)
			{
				((GPU)Part).MaxClockSpeed = ((GPU)Part).ClockSpeed + 300;
			}
			break;
		case (int)ItemType.ram:
			if (((RAM)Part).MaxFrequency == 0)
			{
				((RAM)Part).MaxFrequency = ((RAM)Part).Frequency + 500;
			}
			break;
		case (int)ItemType.cpu:
			increaseBy = 15.0;
			// With a cooler in slot 19 of TempReduce 0.1, increaseBy = (100 - 40) * 20 / 100 = 12;
			// a TempReduce of 0.25 or more gives 0 or less.
			if (Current_PC[19] != null && Current_PC[19].type != -1)
			{
				COOLER cooler = (COOLER)Current_PC[19];
				increaseBy = (100.0 - cooler.TempReduce * 100.0 * 4.0) * 20.0 / 100.0;
			}
			// Airflow from the case (slot 6) and fans (21 to 23) is capped at 1 and divided by
			// 3.33, so at most about 30% of the heat slope is removed; a total of 0.5 turns 12
			// into about 10.2.
			double totalAirFlow = 0.0;
			if (Current_PC[6] != null && Current_PC[6].type != -1)
			{
				totalAirFlow += ((PCCASE)Current_PC[6]).airFlow;
			}
			if (Current_PC[21] != null && Current_PC[21].type != -1)
			{
				totalAirFlow += ((COOLER)Current_PC[21]).airFlow;
			}
			if (Current_PC[22] != null && Current_PC[22].type != -1)
			{
				totalAirFlow += ((COOLER)Current_PC[22]).airFlow;
			}
			if (Current_PC[23] != null && Current_PC[23].type != -1)
			{
				totalAirFlow += ((COOLER)Current_PC[23]).airFlow;
			}
			if (totalAirFlow > 1.0)
			{
				totalAirFlow = 1.0;
			}
			totalAirFlow /= 3.33;
			increaseBy *= 1.0 - totalAirFlow;
			// The CPU ceiling is picked by release-price tier; at 100 or below no tier applies and
			// it stays 0.
			if (((CPU)Part).MaxClockSpeed == 0.0)
			{
				if (Part.releasePrice > 1200.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 1.3f;
				}
				else if (Part.releasePrice > 1000.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 1f;
				}
				else if (Part.releasePrice > 700.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 0.85f;
				}
				else if (Part.releasePrice > 500.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 0.75f;
				}
				else if (Part.releasePrice > 300.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 0.6f;
				}
				else if (Part.releasePrice > 200.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 0.5f;
				}
				else if (Part.releasePrice > 100.0)
				{
					((CPU)Part).MaxClockSpeed = (float)((CPU)Part).ClockSpeed + 0.3f;
				}
			}
			break;
		}
		// part.index counts from 1, the catalog list from 0.
		PartReference = Object.Instantiate(AllItems.instance.allItems[part.type][part.index - 1]);
		switch (Part.type)
		{
		case (int)ItemType.gpu:
			infoBeforeOC = ((GPU)PartReference).ClockSpeed;
			Power = ((GPU)Part).power;
			OCSliderValue = ((GPU)Part).ClockSpeed;
			break;
		case (int)ItemType.ram:
			infoBeforeOC = ((RAM)PartReference).Frequency;
			Power = ((RAM)Part).power;
			OCSliderValue = ((RAM)Part).Frequency;
			break;
		case (int)ItemType.cpu:
			// CPU clocks are scaled by 1000 and truncated so all three types use integer speeds,
			// e.g. 3.6 becomes 3600.
			infoBeforeOC = (int)(((CPU)PartReference).ClockSpeed * 1000.0);
			Power = ((CPU)Part).power;
			OCSliderValue = (int)(((CPU)Part).ClockSpeed * 1000.0);
			break;
		}
		CountOverclockChance();
	}

	/// <summary>
	/// Power grows quadratically with the offset: a GPU with stock power 200 and OC 100 gives (200
	/// + 17)^2 / 200 = 235 in integer math, and stock temp 70 gives 70 + 20 * 90 / 70 = 95. It
	/// reads OC as it is now, so it must run again after SetOCValue changes it.
	/// </summary>
	public void CountOverclockChance()
	{
		switch (part.type)
		{
		case (int)ItemType.gpu:
			// Enhanced parts get a free margin (GPU 200, RAM 300, CPU 250) subtracted first, so an
			// offset below it predicts less than stock.
			if (((GPU)part).Enhanced)
			{
				// Catalog power and temp must be nonzero, or these integer divisions throw.
				OCTDP = (PartReference.power + ((OC - 200) * 17 / 100)) * (PartReference.power + ((OC - 200) * 17 / 100)) / PartReference.power;
				temp = PartReference.temp + ((OC - 200) * 20 / 100 * (PartReference.temp + ((OC - 200) * 20 / 100)) / PartReference.temp);
			}
			else
			{
				OCTDP = (PartReference.power + (OC * 17 / 100)) * (PartReference.power + (OC * 17 / 100)) / PartReference.power;
				temp = PartReference.temp + (OC * 20 / 100 * (PartReference.temp + (OC * 20 / 100)) / PartReference.temp);
			}
			// A GPU cooler in slot 20 scales temp by 1 - TempReduce, with a floor: a result under
			// 30 becomes 30, or 90% of the raw temp when that was already under 30.
			if (Current_PC[20] != null && Current_PC[20].type != -1)
			{
				COOLER gpuCooler = (COOLER)Current_PC[20];
				int gpuTemp = (int)((double)temp * (1.0 - gpuCooler.TempReduce));
				if (gpuTemp < 30)
				{
					gpuTemp = ((temp >= 30) ? 30 : ((int)((float)temp * 0.9f)));
				}
				temp = gpuTemp;
			}
			break;
		case (int)ItemType.ram:
			if (((RAM)part).Enhanced)
			{
				OCTDP = (int)(((float)PartReference.power + (float)(OC - 300) * 1.7f / 100f) * ((float)PartReference.power + (float)(OC - 300) * 1.7f / 100f) / (float)PartReference.power);
				temp = PartReference.temp + ((OC - 300) * 10 / 100 * (PartReference.temp + ((OC - 300) * 10 / 100)) / PartReference.temp);
			}
			else
			{
				// RAM power uses float math, so small offsets still count: power 10 and OC 100
				// give (10 + 1.7)^2 / 10 = 13.
				OCTDP = (int)(((float)PartReference.power + (float)OC * 1.7f / 100f) * ((float)PartReference.power + (float)OC * 1.7f / 100f) / (float)PartReference.power);
				temp = PartReference.temp + (OC * 10 / 100 * (PartReference.temp + (OC * 10 / 100)) / PartReference.temp);
			}
			break;
		case (int)ItemType.cpu:
			if (((CPU)part).Enhanced)
			{
				OCTDP = (PartReference.power + ((OC - 250) * 15 / 100)) * (PartReference.power + ((OC - 250) * 15 / 100)) / PartReference.power;
				// increaseBy from Overclock sets the CPU heat slope: stock temp 60, OC 200 and
				// increaseBy 10 give 60 + 20 * 80 / 60, about 86.
				temp = (int)((double)PartReference.temp + (double)(OC - 250) * increaseBy / 100.0 * ((double)PartReference.temp + (double)(OC - 250) * increaseBy / 100.0) / (double)PartReference.temp);
			}
			else
			{
				OCTDP = (PartReference.power + (OC * 15 / 100)) * (PartReference.power + (OC * 15 / 100)) / PartReference.power;
				temp = (int)((double)PartReference.temp + (double)OC * increaseBy / 100.0 * ((double)PartReference.temp + (double)OC * increaseBy / 100.0) / (double)PartReference.temp);
			}
			if (Current_PC[19] == null || (Current_PC[19] != null && Current_PC[19].type == -1))
			{
				temp *= 3;
				break;
			}
			COOLER cpuCooler = (COOLER)Current_PC[19];
			int cpuTemp = (int)((double)temp * (1.0 - cpuCooler.TempReduce));
			if (cpuTemp < 40)
			{
				cpuTemp = ((temp >= 40) ? 40 : ((int)((float)temp * 0.85f)));
			}
			// With a cooler of TempReduce 0.3 and a thermal part of 0.1, a temp of 86 becomes 60
			// and then 54.
			if (Current_PC[24] != null && Current_PC[24].type != -1)
			{
				THERMAL thermal = (THERMAL)Current_PC[24];
				// The thermal part works on the cooled temp, as RefreshTemperatureOfPart applies it,
				// so both reductions stack.
				temp = cpuTemp;
				cpuTemp = (int)((float)temp * (1f - thermal.TempReduce));
				if (cpuTemp < 40)
				{
					cpuTemp = ((temp >= 40) ? 40 : ((int)((float)temp * 0.85f)));
				}
			}
			temp = cpuTemp;
			break;
		}
	}

	/// <summary>
	/// Runs the three tests of ConfirmOverclock without changing anything: target speed within the
	/// ceiling, predicted power strictly below the headroom, and predicted temp at most
	/// part.maxTemp.
	/// </summary>
	public bool CheckIfOverclockPossible()
	{
		double maxSpeed = 0.0;
		int targetSpeed = OC + infoBeforeOC;
		switch (part.type)
		{
		case (int)ItemType.gpu:
			maxSpeed = ((GPU)part).MaxClockSpeed;
			break;
		case (int)ItemType.ram:
			maxSpeed = ((RAM)part).MaxFrequency;
			break;
		case (int)ItemType.cpu:
			maxSpeed = ((CPU)part).MaxClockSpeed * 1000.0;
			break;
		}
		if ((double)targetSpeed > maxSpeed)
		{
			return false;
		}
		// Slot 4's power minus the draw of everything else: capacity 650, a build of 500 and a
		// part of 150 leave 300, so OCTDP must be 299 or less.
		int availablePower = Current_PC[4].power - (Current_buildPower - Power);
		if (OCTDP >= availablePower)
		{
			return false;
		}
		if (temp > part.maxTemp)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Applies the overclock only when every test passes; any failure only logs.
	/// </summary>
	public void ConfirmOverclock()
	{
		double maxSpeed = 0.0;
		int targetSpeed = OC + infoBeforeOC;
		switch (part.type)
		{
		case (int)ItemType.gpu:
			maxSpeed = ((GPU)part).MaxClockSpeed;
			break;
		case (int)ItemType.ram:
			maxSpeed = ((RAM)part).MaxFrequency;
			break;
		case (int)ItemType.cpu:
			maxSpeed = ((CPU)part).MaxClockSpeed * 1000.0;
			break;
		}
		if ((double)targetSpeed <= maxSpeed)
		{
			int availablePower = Current_PC[4].power - (Current_buildPower - Power);
			if (OCTDP < availablePower)
			{
				if (temp <= part.maxTemp)
				{
					OverclockSuccessful();
				}
				else
				{
					OverclockUnsuccssesful();
				}
			}
			else
			{
				OverclockUnsuccssesful();
			}
		}
		else
		{
			OverclockUnsuccssesful();
		}
	}

	/// <summary>
	/// Writes the target speed into the live part (the CPU value divided back by 1000), restores
	/// Power and stores the predicted temp. It then refreshes the build, which rebuilds each
	/// slotted part's temp and power from its new clock.
	/// </summary>
	private void OverclockSuccessful()
	{
		int newSpeed = OC + infoBeforeOC;
		Debug.Log("SUCCSESSFUL");
		switch (part.type)
		{
		case (int)ItemType.gpu:
		{
			GPU gpu = (GPU)part;
			gpu.ClockSpeed = newSpeed;
			gpu.power = Power;
			gpu.temp = temp;
			break;
		}
		case (int)ItemType.ram:
		{
			RAM ram = (RAM)part;
			ram.Frequency = newSpeed;
			ram.power = Power;
			ram.temp = temp;
			break;
		}
		case (int)ItemType.cpu:
		{
			CPU cpu = (CPU)part;
			cpu.ClockSpeed = (double)newSpeed / 1000.0;
			cpu.power = Power;
			cpu.temp = temp;
			break;
		}
		}
		RefreshTemperatureOfPC(Current_PC);
	}

	private void OverclockUnsuccssesful()
	{
		Debug.Log("UNSUCCSESSFUL");
	}

	/// <summary>
	/// Everything is skipped unless slot 6 holds a case. Every part the fan step touches is rebuilt
	/// from its catalog entry first, so repeated calls do not compound the fan cuts. An air-cooled
	/// CPU at 80 adds 16 to the starting 20, and a GPU at 70 with a GPU cooler adds about 6.
	/// </summary>
	public void RefreshTemperatureOfPC(Item[] PC)
	{
		float caseTemp = 20f;
		if (PartInSlotNotNull(PC, 6))
		{
			for (int i = 0; i < PC.Length; i++)
			{
				if (!(PC[i] == null) && PC[i].type != -1)
				{
					Item item = PC[i];
					// Slots 6, 12 and 18 to 24 add nothing to the case.
					switch (i)
					{
					case 0:
					case 25:
					case 26:
					case 27:
						// GPU slots add less heat to the case when a GPU cooler sits in slot 20.
						RefreshTemperatureOfPart(PC, i);
						if (PartInSlotNotNull(PC, 20))
						{
							caseTemp += (float)item.temp * 0.085f;
						}
						else
						{
							caseTemp += (float)item.temp * 0.165f;
						}
						break;
					case 1:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
						RefreshTemperatureOfPart(PC, i);
						caseTemp += (float)item.temp * 0.018f;
						break;
					case 2:
						// The board is built from the CPU and RAM temps, so those are refreshed
						// first; refreshing a part again gives the same values.
						for (int s = 5; s <= 11; s++)
						{
							if (s != 6 && PartInSlotNotNull(PC, s))
							{
								RefreshTemperatureOfPart(PC, s);
							}
						}
						RefreshTemperatureOfPart(PC, i);
						caseTemp += (float)item.temp * 0.03f;
						break;
					// RefreshTemperatureOfPart has no formula for these slots, so they are only
					// reset to catalog values.
					case 3:
					case 13:
					case 14:
					case 15:
					case 16:
					case 17:
						RefreshTemperatureOfPart(PC, i);
						caseTemp += (float)item.temp * 0.03f;
						break;
					// Slot 4 is not refreshed, so its stored temp is used as it is.
					case 4:
						caseTemp += (float)item.temp * 0.13f;
						break;
					// A water cooler keeps most CPU heat out of the case (0.085); an air cooler
					// adds more (0.2) than no cooler at all (0.1).
					case 5:
						RefreshTemperatureOfPart(PC, i);
						if (PartInSlotNotNull(PC, 19))
						{
							if (((COOLER)PC[19]).WaterCooler)
							{
								caseTemp += (float)item.temp * 0.085f;
							}
							else
							{
								caseTemp += (float)item.temp * 0.2f;
							}
						}
						else
						{
							caseTemp += (float)item.temp * 0.1f;
						}
						break;
					}
				}
			}
		}
		if (PartInSlotNotNull(PC, 6))
		{
			PC[6].temp = (int)caseTemp;
			Temperature_AirFlow(PC);
		}
	}

	/// <summary>
	/// Rebuilds one slot from its catalog entry, so earlier edits never pile up: temp and power are
	/// reset, then recomputed from the gap between the current and stock speed. Slots with no case
	/// below keep plain catalog values.
	/// </summary>
	public void RefreshTemperatureOfPart(Item[] PC, int itemSlotID)
	{
		Item item = PC[itemSlotID];
		Item original = AllItems.instance.allItems[item.type][item.index - 1];
		item.temp = original.temp;
		item.power = original.power;
		switch (itemSlotID)
		{
		case 0:
		case 25:
		case 26:
		case 27:
		{
			int clockDelta = ((GPU)item).ClockSpeed - ((GPU)original).ClockSpeed;
			// Enhanced GPUs get 200 free, matching CountOverclockChance.
			if (item.Enhanced)
			{
				clockDelta -= 200;
			}
			item.temp = original.temp + (clockDelta * 20 / 100 * (original.temp + (clockDelta * 20 / 100))) / original.temp;
			item.power = (original.power + (clockDelta * 17 / 100)) * (original.power + (clockDelta * 17 / 100)) / original.power;
			if (PC[20] != null && PC[20].type != -1)
			{
				COOLER cooler = (COOLER)PC[20];
				int cooledTemp = (int)((double)item.temp * (1.0 - cooler.TempReduce));
				if (cooledTemp < 30)
				{
					cooledTemp = ((item.temp >= 30) ? 30 : ((int)((float)item.temp * 0.9f)));
				}
				item.temp = cooledTemp;
			}
			break;
		}
		case 1:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		{
			int frequencyDelta = ((RAM)item).Frequency - ((RAM)original).Frequency;
			if (item.Enhanced)
			{
				frequencyDelta -= 300;
			}
			item.power = (int)(((double)original.power + (double)frequencyDelta * 1.7 / 100.0) * ((double)original.power + (double)frequencyDelta * 1.7 / 100.0) / (double)original.power);
			item.temp = original.temp + (frequencyDelta * 10 / 100 * (original.temp + (frequencyDelta * 10 / 100)) / original.temp);
			break;
		}
		case 5:
		{
			// The same heat slope that Overclock stores in increaseBy, derived here from the given
			// array.
			double increase = 15.0;
			if (PC[19] != null && PC[19].type != -1)
			{
				COOLER cooler = (COOLER)PC[19];
				increase = (100.0 - cooler.TempReduce * 100.0 * 4.0) * 20.0 / 100.0;
			}
			double totalAirFlow = 0.0;
			if (PC[6] != null && PC[6].type != -1)
			{
				totalAirFlow += ((PCCASE)PC[6]).airFlow;
			}
			if (PC[21] != null && PC[21].type != -1)
			{
				totalAirFlow += ((COOLER)PC[21]).airFlow;
			}
			if (PC[22] != null && PC[22].type != -1)
			{
				totalAirFlow += ((COOLER)PC[22]).airFlow;
			}
			if (PC[23] != null && PC[23].type != -1)
			{
				totalAirFlow += ((COOLER)PC[23]).airFlow;
			}
			if (totalAirFlow > 1.0)
			{
				totalAirFlow = 1.0;
			}
			totalAirFlow /= 3.33;
			increase *= 1.0 - totalAirFlow;
			int clockDelta = (int)(((CPU)item).ClockSpeed * 1000.0 - ((CPU)original).ClockSpeed * 1000.0);
			if (item.Enhanced)
			{
				clockDelta -= 250;
			}
			item.temp = (int)((double)original.temp + (double)clockDelta * increase / 100.0 * ((double)original.temp + (double)clockDelta * increase / 100.0) / (double)original.temp);
			item.power = (original.power + (clockDelta * 15 / 100)) * (original.power + (clockDelta * 15 / 100)) / original.power;
			// Cooler and thermal part stack, each with a floor of 40. A cooler without a thermal
			// part multiplies by 2.7 and no cooler by 3, so 60 becomes 162 or 180. The result is
			// capped at 180.
			if (PC[19] != null && PC[19].type != -1)
			{
				COOLER cpuCooler = (COOLER)PC[19];
				int cooledTemp = (int)((double)item.temp * (1.0 - cpuCooler.TempReduce));
				if (cooledTemp < 40)
				{
					cooledTemp = ((item.temp >= 40) ? 40 : ((int)((float)item.temp * 0.85f)));
				}
				item.temp = cooledTemp;
				if (PC[24] != null && PC[24].type != -1)
				{
					THERMAL thermal = (THERMAL)PC[24];
					cooledTemp = (int)((float)item.temp * (1f - thermal.TempReduce));
					if (cooledTemp < 40)
					{
						cooledTemp = ((item.temp >= 40) ? 40 : ((int)((float)item.temp * 0.85f)));
					}
					item.temp = cooledTemp;
				}
				else
				{
					item.temp = (int)((float)item.temp * 2.7f);
				}
			}
			else
			{
				item.temp = (int)((float)item.temp * 3f);
			}
			if (item.temp > 180)
			{
				item.temp = 180;
			}
			break;
		}
		// A weighted sum of the CPU, slot-0 GPU and RAM temps, each term truncated: CPU 80 adds
		// 22, GPU 70 adds 5, RAM 40 adds 0. Those slots are read as they stand, so they need
		// refreshing first.
		case 2:
			item.temp = 0;
			if (PC[5] != null && PC[5].type != -1)
			{
				item.temp += (int)((float)PC[5].temp * 0.28f);
			}
			if (PC[0] != null && PC[0].type != -1)
			{
				item.temp += (int)((float)PC[0].temp * 0.075f);
			}
			if (PC[1] != null && PC[1].type != -1)
			{
				item.temp += (int)((float)PC[1].temp * 0.01f);
			}
			if (PC[7] != null && PC[7].type != -1)
			{
				item.temp += (int)((float)PC[7].temp * 0.01f);
			}
			if (PC[8] != null && PC[8].type != -1)
			{
				item.temp += (int)((float)PC[8].temp * 0.01f);
			}
			if (PC[9] != null && PC[9].type != -1)
			{
				item.temp += (int)((float)PC[9].temp * 0.01f);
			}
			if (PC[10] != null && PC[10].type != -1)
			{
				item.temp += (int)((float)PC[10].temp * 0.01f);
			}
			if (PC[11] != null && PC[11].type != -1)
			{
				item.temp += (int)((float)PC[11].temp * 0.01f);
			}
			break;
		}
	}

	/// <summary>
	/// Each fan in slots 21 to 23 trims fixed percentages off nearby parts and adds its airflow.
	/// The total is scaled down by fan count and cools the case, then GPUs share leftover heat and
	/// slot 27 trades heat with the CPU. Its cuts compound, so it should run once per refresh.
	/// </summary>
	public void Temperature_AirFlow(Item[] PC)
	{
		double airFlow = 0.0;
		int fanCount = 0;
		if (PC[6] != null && PC[6].type != -1)
		{
			airFlow = ((PCCASE)PC[6]).airFlow;
		}
		if (PC[21] != null && PC[21].type != -1)
		{
			fanCount++;
			airFlow += ((COOLER)PC[21]).airFlow;
			if (PC[5] != null && PC[5].type != -1)
			{
				PC[5].temp -= (int)((float)PC[5].temp * 0.015f);
			}
			if (PC[0] != null && PC[0].type != -1)
			{
				PC[0].temp -= (int)((float)PC[0].temp * 0.03f);
			}
			if (PC[25] != null && PC[25].type != -1)
			{
				PC[25].temp -= (int)((float)PC[25].temp * 0.025f);
			}
			if (PC[26] != null && PC[26].type != -1)
			{
				PC[26].temp -= (int)((float)PC[26].temp * 0.02f);
			}
			if (PC[27] != null && PC[27].type != -1)
			{
				PC[27].temp -= (int)((float)PC[27].temp * 0.013f);
			}
		}
		if (PC[22] != null && PC[22].type != -1)
		{
			fanCount++;
			airFlow += ((COOLER)PC[22]).airFlow;
			if (PC[5] != null && PC[5].type != -1)
			{
				PC[5].temp -= (int)((float)PC[5].temp * 0.02f);
			}
			if (PC[0] != null && PC[0].type != -1)
			{
				PC[0].temp -= (int)((float)PC[0].temp * 0.02f);
			}
			if (PC[25] != null && PC[25].type != -1)
			{
				PC[25].temp -= (int)((float)PC[25].temp * 0.018f);
			}
			if (PC[26] != null && PC[26].type != -1)
			{
				PC[26].temp -= (int)((float)PC[26].temp * 0.014f);
			}
			if (PC[27] != null && PC[27].type != -1)
			{
				PC[27].temp -= (int)((float)PC[27].temp * 0.01f);
			}
			if (PC[3] != null && PC[3].type != -1)
			{
				PC[3].temp -= (int)((float)PC[3].temp * 0.024f);
			}
			if (PC[13] != null && PC[13].type != -1)
			{
				PC[13].temp -= (int)((float)PC[13].temp * 0.05f);
			}
			if (PC[14] != null && PC[14].type != -1)
			{
				PC[14].temp -= (int)((float)PC[14].temp * 0.05f);
			}
			if (PC[15] != null && PC[15].type != -1)
			{
				PC[15].temp -= (int)((float)PC[15].temp * 0.05f);
			}
			if (PC[16] != null && PC[16].type != -1)
			{
				PC[16].temp -= (int)((float)PC[16].temp * 0.05f);
			}
			if (PC[17] != null && PC[17].type != -1)
			{
				PC[17].temp -= (int)((float)PC[17].temp * 0.05f);
			}
		}
		if (PC[23] != null && PC[23].type != -1)
		{
			fanCount++;
			airFlow += ((COOLER)PC[23]).airFlow;
			if (PC[5] != null && PC[5].type != -1)
			{
				PC[5].temp -= (int)((float)PC[5].temp * 0.03f);
			}
			if (PC[0] != null && PC[0].type != -1)
			{
				PC[0].temp -= (int)((float)PC[0].temp * 0.015f);
			}
			if (PC[25] != null && PC[25].type != -1)
			{
				PC[25].temp -= (int)((float)PC[25].temp * 0.01f);
			}
			if (PC[26] != null && PC[26].type != -1)
			{
				PC[26].temp -= (int)((float)PC[26].temp * 0.007f);
			}
			if (PC[27] != null && PC[27].type != -1)
			{
				PC[27].temp -= (int)((float)PC[27].temp * 0.004f);
			}
		}
		switch (fanCount)
		{
		case 1:
			// More fans give less airflow each: a case at 0.2 plus two fans at 0.1 gives 0.4 * 0.8
			// = 0.32, and a case at 40 drops to 40 - 12 = 28, never below 20.
			airFlow *= 0.95f;
			break;
		case 2:
			airFlow *= 0.8f;
			break;
		case 3:
			airFlow *= 0.7f;
			break;
		}
		if (PC[6] != null && PC[6].type != -1)
		{
			PC[6].temp -= (int)((double)PC[6].temp * airFlow);
			if (PC[6].temp < 20)
			{
				PC[6].temp = 20;
			}
		}
		int gpuTempSum = 0;
		int gpuCount = 0;
		if (PC[0] != null && PC[0].type != -1)
		{
			gpuTempSum += PC[0].temp;
			gpuCount++;
		}
		if (PC[25] != null && PC[25].type != -1)
		{
			gpuTempSum += PC[25].temp;
			gpuCount++;
		}
		if (PC[26] != null && PC[26].type != -1)
		{
			gpuTempSum += PC[26].temp;
			gpuCount++;
		}
		if (PC[27] != null && PC[27].type != -1)
		{
			gpuTempSum += PC[27].temp;
			gpuCount++;
		}
		// The leftover share of combined GPU heat goes back only when there are two or more GPUs:
		// 70 and 60 with airflow 0.32 leave 130 - 113 = 17, so each gains 8. With one GPU it is
		// dropped.
		double reduction = airFlow + 0.55f;
		if (reduction > 1.0)
		{
			reduction = 1.0;
		}
		gpuTempSum -= (int)((double)gpuTempSum * reduction);
		if (gpuCount > 1)
		{
			gpuTempSum /= gpuCount;
			if (PC[0] != null && PC[0].type != -1)
			{
				PC[0].temp += gpuTempSum;
			}
			if (PC[25] != null && PC[25].type != -1)
			{
				PC[25].temp += gpuTempSum;
			}
			if (PC[26] != null && PC[26].type != -1)
			{
				PC[26].temp += gpuTempSum;
			}
			if (PC[27] != null && PC[27].type != -1)
			{
				PC[27].temp += gpuTempSum;
			}
		}
		// Slot 27 takes 6.5% of the CPU's heat when it is cooler, then the CPU gains 10% of slot
		// 27's already raised temp, so the order matters.
		if (PC[5] != null && PC[5].type != -1 && PC[27] != null && PC[27].type != -1)
		{
			if (PC[27].temp < PC[5].temp)
			{
				PC[27].temp += (int)((float)PC[5].temp * 0.065f);
			}
			PC[5].temp += (int)((float)PC[27].temp * 0.1f);
		}
	}

	/// <summary>
	/// Type -1 marks an empty placeholder and is treated like null.
	/// </summary>
	public bool PartInSlotNotNull(Item[] PC, int slotID)
	{
		if (PC[slotID] != null && !(PC[slotID].type == -1))
		{
			return true;
		}
		return false;
	}
}
