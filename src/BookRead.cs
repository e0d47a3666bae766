/*
 * Shows a run of notice-window pages: ReadBook opens entry 0 at once, then a coroutine opens each
 * later Emitter/Content pair 0.05 seconds apart.
 */
using UnityEngine;
using System.Collections;

public class BookRead : MonoBehaviour
{
	public string[] Emitter;
	public string[] Content;
	public bool PlaySoundCase;
	public int Page;

	public void ReadBook ()
	{
		// Content is read with the same index as Emitter, so it must have at least as many
		// entries.
		GameObject.Find ("[NoticeWindow]").GetComponent<NoticeWindow>().OpenNoticeWindow(Emitter[0], Content[0]);
		StartCoroutine("NextPage");
	}
	
	private IEnumerator NextPage()
	{
		yield return new WaitForSeconds(0.05f);
		for (int x = 1; x < Emitter.Length; x++)
		{
			GameObject.Find ("[NoticeWindow]").GetComponent<NoticeWindow>().OpenNoticeWindow(Emitter[x], Content[x]);
			yield return new WaitForSeconds(0.05f);	
		}
	}
}
