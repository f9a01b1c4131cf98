/*
 * Names every window of the game; each value is that window's index in WindowManager's list.
 * DisplayText is the message window (DisplayWindow).
 */
public enum Windows {
	Splash,
	Start,
	NewGame,
	Continue,
	Credits,
	Instructions,
	Castle,
	Skill,
	Upgrade,
	Quest,
	Campaign,
	Field,
	Battle,
	DisplayText
}
