using UnityEngine;

public class StartOptions : MonoBehaviour {

	// The game opens in its main menu.
	public bool inMainMenu = true;
}
