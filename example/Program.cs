/*
 * Runs the game from standard input: it opens the main menu, then reads one line at a time and
 * either calls a component method on a live object, sets a cross-platform input axis, advances
 * frames through Scenes, or prints every object's state. The loop ends when input runs out or the
 * game stops playing. A failing line prints its message, and the loop goes on to the next line.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The host: opens the main menu and runs the loop, with typed lines standing in for the touch screen.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Open("MainMenu");
		string Line;
		// isPlaying is tested before the read, so once the game quits, no further line is awaited.
		while (Application.isPlaying && (Line = Console.ReadLine()) != null)
		{
			// Dropping empty entries makes a blank line an empty array, so FirstOrDefault gives
			// null and the line is skipped below.
			string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (Words.FirstOrDefault())
				{
				case "press":
					// The rest of the line after the command word goes to Press, for example "
					// InitMenu.Arcade BigZombie". One frame then runs so that the call's effects,
					// such as a scene load, land before the next line.
					Press(Line.Substring(Line.IndexOf("press") + 5));
					Loop.Frame(Scenes.FrameLength);
					break;
				case "axis":
					// An axis keeps its value until it is set again, and no frame runs here. The
					// invariant culture reads "0.5" the same in every locale.
					CrossPlatformInputManager.SetAxis(Words[1], float.Parse(Words[2], CultureInfo.InvariantCulture));
					break;
				case "wait":
					Scenes.Run(float.Parse(Words[1], CultureInfo.InvariantCulture));
					break;
				case "show":
					Show();
					break;
				case null:
					break;
				default:
					Console.WriteLine("Lines: press Component.Method [ARG] [@OBJECT], axis NAME VALUE, wait SECONDS, show");
					break;
				}
			}
			catch (Exception Error)
			{
				// This also catches a missing word, a bad number, an unknown object or method, and
				// the pressed method's own exception.
				Console.WriteLine(Error.Message);
			}
		}
	}

	/// <summary>
	/// Calls a public method, as the scene's button would, on the active object carrying the component.
	/// </summary>
	private static void Press (string Words)
	{
		// The part after '@' is the object name. Without '@', any object with the component
		// matches.
		string[] Parts = Words.Split('@');
		string[] Call = Parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string[] Names = Call[0].Split('.');
		// The match is on the exact runtime type name, and the first object found wins.
		Component Carrier = UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(Each => Each.GetType().Name == Names[0] && (Parts.Length == 1 || Each.name == Parts[1].Trim()));
		if (Carrier == null)
		{
			throw new ArgumentException("No active object carries " + Parts[0].Trim());
		}
		MethodInfo Method = Carrier.GetType().GetMethod(Names[1]);
		// Every parameter gets the same single word, converted to its type. A method with no
		// parameters ignores any argument, and a method with a parameter but no word given throws.
		object[] Arguments = Method.GetParameters().Select(Parameter => Convert.ChangeType(Call[1], Parameter.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		// DoNotWrapExceptions lets the method's own exception reach Main's catch, so its message
		// is printed rather than a TargetInvocationException.
		Method.Invoke(Carrier, BindingFlags.DoNotWrapExceptions, null, Arguments, null);
	}

	/// <summary>
	/// A line for every active object: its name and position, and what it shows.
	/// </summary>
	private static void Show ()
	{
		foreach (Transform Each in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string Line = Each.name + " " + Each.position;
			Text Words = Each.GetComponent<Text>();
			TextMesh Mesh = Each.GetComponent<TextMesh>();
			Button Press = Each.GetComponent<Button>();
			Image Picture = Each.GetComponent<Image>();
			if (Words != null || Mesh != null)
			{
				// Text wins over TextMesh. Newlines are escaped so each object stays on one line,
				// and null text prints as empty quotes.
				Line += " text=\"" + (Words != null ? Words.text : Mesh.text)?.Replace("\n", "\\n") + "\"";
			}
			if (Press != null)
			{
				Line += " interactable=" + Press.interactable;
			}
			if (Picture != null)
			{
				// A sprite with no name prints its size, such as 2x1.
				Line += " sprite=" + (Picture.sprite == null ? "none" : Picture.sprite.name ?? Picture.sprite.rect.width + "x" + Picture.sprite.rect.height) + (Picture.enabled ? "" : " hidden");
			}
			Console.WriteLine(Line);
		}
	}
}
