// Stand-in for ZKWCryptoPlayerPrefs (an outside library): CPlayerPrefs hands its ints on to PlayerPrefs, without encryption.
namespace ZKWCryptoPlayerPrefs
{
	public static class CPlayerPrefs
	{
		public static int GetInt(string key) => UnityEngine.PlayerPrefs.GetInt(key);
		public static void SetInt(string key, int value) => UnityEngine.PlayerPrefs.SetInt(key, value);
	}
}
