/*
 * Static accessors over CPlayerPrefs for the current page and, per level, progress and diamond
 * count; each level gets its own key by appending its number, e.g. level 3 uses
 * "progress_level_3".
 */
using UnityEngine;
using ZKWCryptoPlayerPrefs;

public class Utils {

	public static int GetCurrentPage()
	{
		return CPlayerPrefs.GetInt ("current_page");
	}
	public static void SetCurrentPage(int page)
	{
		CPlayerPrefs.SetInt ("current_page", page);
	}

	public static int GetProgress(int level)
	{
		return CPlayerPrefs.GetInt ("progress_level_" + level);
	}
	public static void SetProgress(int level, int progress)
	{
		CPlayerPrefs.SetInt ("progress_level_" + level, progress);
	}

	public static int GetNumDiamond(int level)
	{
		return CPlayerPrefs.GetInt ("diamond_level_" + level);
	}
	public static void SetNumDiamond(int level, int numDiamond)
	{
		CPlayerPrefs.SetInt ("diamond_level_" + level, numDiamond);
	}
}
