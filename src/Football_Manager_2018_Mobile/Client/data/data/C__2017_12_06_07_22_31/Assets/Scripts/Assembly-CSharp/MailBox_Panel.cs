/*
 * Lists the newest mail, sorted by appear date and then by ID, newest first, skipping mail dated
 * after today. The MaxMailDisplay cap counts the last entries of the sorted list, including
 * future-dated ones. The list is cleared when the panel finishes dismissing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class MailBox_Panel : BasePanel
{

	public ScrollList _mailList;

	public EmailEntry _mailEntry;

	public int MaxMailDisplay = 50;

	public MailBox_Panel()
	{
	}

	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		if (calledByManager)
		{
			this.PopulateList();
		}
	}

	public void PopulateList()
	{
		List<Mail> mail = MailManager.GetMail(false);
		mail = (from m in mail
		orderby m._appearDate, m._mailID
		select m).ToList<Mail>();
		this._mailList.ClearList(true);
		DateTime date = DateManager.GetDate();
		// Walking backwards from the end puts the newest mail at the top of the list.
		for (int i = mail.Count - 1; i >= 0; i--)
		{
			if (i >= mail.Count - this.MaxMailDisplay)
			{
				if (mail[i]._appearDate <= date)
				{
					EmailEntry emailEntry = UnityEngine.Object.Instantiate<EmailEntry>(this._mailEntry);
					emailEntry.SetMail(mail[i]);
					this._mailList.AddItem(emailEntry.gameObject);
				}
			}
		}
	}

	public override void DismissCompleteEvent()
	{
		base.DismissCompleteEvent();
		this._mailList.ClearList(true);
	}
}
