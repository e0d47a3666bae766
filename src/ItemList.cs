/*
 * Item catalogue indexed by item ID: the static arrays give each ID's name, description and
 * maximum stack (ammo 50, each health kit 3), and ItemIcons, read from the player object's copy,
 * gives its sprite.
 */
using UnityEngine;

public class ItemList : MonoBehaviour {

	public Sprite[] ItemIcons = new Sprite[10];
	public static string[] ItemNames = {"Empty",
		"9mm Ammo",
		"Small Health Kit",
		"Medium Health Kit",
		"Big Health Kit",
		"Handgun",
		"Knife",
		"Library Key"};

	public static string[] ItemDescriptions = {"Empty.",
		"A 9mm ammo box for the handgun.",
		"It regenerates a small portion of health.",
		"It regenerates a medium portion of health.",
		"It regenerates a big portion of health.",
		"A handgun. It uses 9mm bullets.",
		"A knife. It's useful for close combat.",
		"A key. It opens the library."};

	public static int[] MaxStack = {1,
		50,
		3,
		3,
		3,
		1,
		1,
		1};
}
