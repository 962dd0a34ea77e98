using UnityEngine;

/// <summary>
/// True while the main menu shows; GUIController sets it when the scene starts and clears it when
/// play begins.
/// </summary>
public class MenuScreen {
	[System.NonSerialized]
	public static bool isMenu;
}
