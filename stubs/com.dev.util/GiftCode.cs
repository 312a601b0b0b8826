// Replacement for the maker's gift-code library (com.dev.util.giftcode): a code field and a button
// drawn with the engine's GUI calls; the button asks the gift-code server and shows the message that
// the game's callback returns.
using UnityEngine;

namespace com.dev.util.giftcode
{
	public class GiftCodeData
	{
		public enum SCREEN_ORIENTATION
		{
			LANDSCAPE, PORTRAIT
		}

		public enum ERROR_CODE
		{
			INVALID_CODE = 1
		}

		public static void logDebug(string message)
		{
			Debug.Log("GiftCode: " + message);
		}
	}

	public class ErrorCode
	{
		public static string getError(int code)
		{
			if (code == (int)GiftCodeData.ERROR_CODE.INVALID_CODE)
				return "Error " + code + ": invalid or already used gift code";
			return "Error " + code;
		}
	}

	public class GiftCodeResult
	{
		public string code;
		public int opCode;

		public GiftCodeResult(string code, int opCode)
		{
			this.code = code;
			this.opCode = opCode;
		}

		public override string ToString()
		{
			return "code " + code + ", opCode " + opCode;
		}
	}

	// Holds the gift-code screen's art in the scene; the replacement draws with the plain GUI.
	public class GiftCodeResourcesManager : MonoBehaviour
	{
	}

	public class GiftCodeManager
	{
		public delegate string GIFT_CODE_CALLBACK(GiftCodeResult result);

		public static bool IsVisible;
		private static GiftCodeData.SCREEN_ORIENTATION orientation;
		private static GIFT_CODE_CALLBACK callback;
		private static string code = "";
		private static string message = "";

		// The number is the game's id at the maker's server, which the stand-in server does not need.
		public static void initParams(GiftCodeData.SCREEN_ORIENTATION screenOrientation, int gameId)
		{
			orientation = screenOrientation;
		}

		public static void initGUI(GiftCodeResourcesManager resources)
		{
			code = "";
			message = "";
		}

		public static void bindCallback(GIFT_CODE_CALLBACK giftCodeCallback)
		{
			callback = giftCodeCallback;
		}

		public static void drawGiftCodeGUI()
		{
			if (!IsVisible)
				return;
			float width = orientation == GiftCodeData.SCREEN_ORIENTATION.LANDSCAPE ? 800 : 480;
			code = GUI.TextField(new Rect(width / 2 - 150, 160, 300, 40), code);
			if (GUI.Button(new Rect(width / 2 - 60, 220, 120, 40), "Submit"))
			{
				message = callback(GiftCodeServer.redeem(code.Trim()));
				code = "";
			}
			GUI.Label(new Rect(width / 2 - 200, 280, 400, 40), message);
		}
	}
}
