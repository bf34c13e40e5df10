/*
 * Holds four shared static byte offsets, all 0 until setFM_11_0_0 gives each its value.
 */
using System;

namespace FMRTE_Framework.Offsets {
	public class PlayerUnhappinessOffsets {

		public static void setFM_11_0_0() {

			InitDate = 4;
			EndDate = 12;
			Reason = 16;
			Type = 25;
		}

		public static byte InitDate = 0;
		public static byte EndDate = 0;
		public static byte Reason = 0;
		public static byte Type = 0;
	}
}
