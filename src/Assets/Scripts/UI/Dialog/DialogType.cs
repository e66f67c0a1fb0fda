/*
 * Lists the kinds of dialog the UI can open.
 */
using UnityEngine;

public enum DialogType {
	QuitGame,
	Pause,
	Settings,
	YesNo,
	Ok,
	Shop,
	InviteFriends,
	PromoteQuit
}
