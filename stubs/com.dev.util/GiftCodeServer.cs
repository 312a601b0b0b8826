// Stand-in for the maker's gift-code server, which is not rebuilt: it accepts the codes listed in the
// text file that the host names, one "CODE OPCODE" a line, each once while the program runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace com.dev.util.giftcode
{
	public class GiftCodeServer
	{
		public static string codesFile;
		private static HashSet<string> spent = new HashSet<string>();

		// Null for an unknown or spent code.
		public static GiftCodeResult redeem(string code)
		{
			if (codesFile == null || !File.Exists(codesFile) || spent.Contains(code))
				return null;
			foreach (string line in File.ReadAllLines(codesFile))
			{
				string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int opCode;
				if (parts.Length == 2 && parts[0] == code && int.TryParse(parts[1], out opCode))
				{
					spent.Add(code);
					return new GiftCodeResult(code, opCode);
				}
			}
			return null;
		}
	}
}
