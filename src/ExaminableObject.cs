/*
 * Plain data for an examinable object: emitter, text and a sound flag.
 */
using UnityEngine;

public class ExaminableObject : MonoBehaviour
{
	public string Emitter;
	public string Content;
	public bool PlaySound;
}
