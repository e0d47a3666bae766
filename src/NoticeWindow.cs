using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The in-game message panel: who speaks and what is said. A page that arrives while another is
/// shown waits its turn, and the close button shows the next one.
/// </summary>
public class NoticeWindow : MonoBehaviour
{
	public GameObject NoticeWindowObject;
	public Text EmitterText;
	public Text ContentText;
	private Queue<string[]> Pages = new Queue<string[]>();

	public void OpenNoticeWindow (string Emitter, string Content)
	{
		Pages.Enqueue(new string[] {Emitter, Content});
		if (!NoticeWindowObject.activeSelf)
		{
			CloseNoticeWindow();
		}
	}

	/// <summary>
	/// On the panel's close button: shows the next queued page, or hides the panel when none is left.
	/// </summary>
	public void CloseNoticeWindow ()
	{
		if (Pages.Count > 0)
		{
			string[] Page = Pages.Dequeue();
			EmitterText.text = Page[0];
			ContentText.text = Page[1];
			NoticeWindowObject.SetActive(true);
		}
		else
		{
			NoticeWindowObject.SetActive(false);
		}
	}
}
