/*
 * Stand-in for the capture card's driver API (MVAPI), which can't be had here. It keeps each
 * parameter per device and id; one never set reads 0. MV_SetDeviceParameter stores the value, read
 * back as int (so 4294967295 reads -1), and prints one line on standard output, so a run shows what
 * reached the card.
 */
using System;
using System.Collections.Generic;

namespace simple
{
	public class MVAPI
	{
		private static Dictionary<(int, int), int> parameters = new Dictionary<(int, int), int>();

		public static int MV_GetDeviceParameter(int device, int id)
		{
			int value;
			parameters.TryGetValue((device, id), out value);
			return value;
		}

		public static void MV_SetDeviceParameter(int device, int id, uint value)
		{
			parameters[(device, id)] = (int)value;
			Console.WriteLine("MV_SetDeviceParameter({0}, {1}, {2})", device, id, value);
		}
	}
}
