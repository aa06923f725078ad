/*
 * Shows a message window with a title, body text and confirm and cancel buttons. The Titel and
 * Message properties read and write the two Text components. Awake hooks each assigned button to
 * raise its own UnityEvent and then clear both events. MenuManager.MessageBox opens the window,
 * sets the texts and adds the caller's callbacks to those events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using WelbeVel.UI;
public class MessageMenu : MonoBehaviour
{
	public Text TitelText;
	public Text Text;
	public Button ConfirmButton;
	public Button CancelButton;
	public MessageType MessageType;
	[HideInInspector]
	public UnityEvent onConformClick;
	[HideInInspector]
	public UnityEvent onCancelClick;

	public string Titel
	{
		get
		{
			// When their Text is unassigned, both properties read as empty and ignore writes, so
			// MessageBox can fill a window that has no title field.
			if (TitelText == null)
			{
				return string.Empty;
			}
			return TitelText.text;
		}
		set
		{
			if (TitelText == null)
			{
				return;
			}
			TitelText.text = value;
		}
	}

	public string Message
	{
		get
		{
			if (Text == null)
			{
				return string.Empty;
			}
			return Text.text;
		}

		set
		{
			if (Text == null)
			{
				return;
			}
			this.Text.text = value;
		}
	}

	private void Awake()
	{
		if (ConfirmButton != null)
		{
			// Awake runs once, so each button gets exactly one wrapper listener; the per-message
			// callbacks go on the UnityEvents instead.
			ConfirmButton.onClick.AddListener(() =>
			{
				if (onConformClick != null)
				{
					onConformClick.Invoke();
					// Clearing both right after invoking makes each MessageBox callback fire once, and
					// drops the other button's so none carries over to a later box.
					onConformClick.RemoveAllListeners();
					onCancelClick.RemoveAllListeners();
				}
			});
		}

		if (CancelButton != null)
		{
			CancelButton.onClick.AddListener(() =>
			{
				if (onCancelClick != null)
				{
					onCancelClick.Invoke();
					onCancelClick.RemoveAllListeners();
					onConformClick.RemoveAllListeners();
				}
			});
		}
	}
}
