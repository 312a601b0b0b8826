// Replacement for the maker's utility library (com.dev.util): the encoding of stored profile values.
// Off by default. On, each character is shifted by the key and by the password's character at that
// place, written as a number, and the numbers are separated by the delimiters in turn.
using System;

namespace com.dev.util.SecurityHelper
{
	public class DataEncryption
	{
		private static string password = "";
		private static int secretKey;
		private static char[] delimiters = { '|' };
		private static bool encrypting;

		public static void changeSecretKey(string password, int key)
		{
			DataEncryption.password = password;
			secretKey = key;
		}

		public static void changeDelimiters(char[] separators)
		{
			delimiters = separators;
		}

		public static void toggleEncryption(bool on)
		{
			encrypting = on;
		}

		public static string encrypt(string value)
		{
			if (!encrypting)
				return value;
			string text = "";
			for (int i = 0; i < value.Length; i++)
			{
				if (i > 0)
					text += delimiters[(i - 1) % delimiters.Length];
				text += (value[i] + shift(i)).ToString();
			}
			return text;
		}

		public static string decrypt(string text)
		{
			if (!encrypting)
				return text;
			string[] parts = text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
			char[] value = new char[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				value[i] = (char)(int.Parse(parts[i]) - shift(i));
			return new string(value);
		}

		private static int shift(int i)
		{
			return secretKey + (password.Length > 0 ? password[i % password.Length] : 0);
		}
	}
}
