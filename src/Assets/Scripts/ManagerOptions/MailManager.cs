using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
#if UNITY_IOS
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.iOS;
#endif

public class MailAction
{
	public string _name;
	public System.Action _action;
}

public static class MailManager
{

	private static List<Mail> _mailBox = new List<Mail>();
	public static List<Mail> _pendingMail = new List<Mail>();
	public static int _unreadMail
	{
		get;
		private set;
	}

	public static System.Action MailBoxUpdated;

	public static void HardReset()
	{
		if (_mailBox != null)
		{
			_mailBox.Clear();
		}
		_unreadMail = 0;
		if (MailBoxUpdated != null)
		{
			MailBoxUpdated = null;
		}
		if (_pendingMail != null)
		{
			_pendingMail.Clear();
		}
	}

	public static void AddMail(Mail.MailType type, string sender, int mailExpiry = 30, int mailDelay = 0, int requiresAction = -2, Player player = null, Staff staff = null, Club club = null, int value1 = 0, string fixedString = null, int value2 = 0, int value3 = 0, int value4 = 0, int value5 = 0)
	{
		Mail mail = new Mail(type, sender, mailExpiry, requiresAction, mailDelay, player, staff, club, value1, fixedString, value2, value3, value4, value5);
		if (mailDelay <= 0)
		{
			_mailBox.Add(mail);
			_unreadMail++;
		}
		else
		{
			_pendingMail.Add(mail);
		}
		Updated();
		if (requiresAction == -1 || requiresAction == 0)
		{
			GameManager.Instance.HaltAdvance();
		}
	}

	public static void Save()
	{
		List<Mail> mailToSave = new List<Mail>();
		mailToSave.AddRange(_mailBox);
		mailToSave.AddRange(_pendingMail);
		JsonSerializerSettings settings = new JsonSerializerSettings();
		settings.TypeNameHandling = TypeNameHandling.All;
		settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
		settings.DefaultValueHandling = DefaultValueHandling.Ignore;
		settings.NullValueHandling = NullValueHandling.Ignore;
		string text = JsonConvert.SerializeObject(mailToSave, Formatting.None, settings);
		DataManager.Instance.WriteDataFile("Mailbox.txt", text, delegate (bool success)
		{
		});
	}

	public static void Load()
	{
		DataManager.Instance.FileExists("Mailbox.txt", delegate (bool exists)
		{
			if (exists)
			{
				string data = DataManager.Instance.ReadTextFile("Mailbox.txt");
				List<Mail> mail = JsonConvert.DeserializeObject<List<Mail>>(data);
				_mailBox = mail.FindAll((Mail m) => m._appearDate.Date <= DateManager.GetDate().Date);
				_pendingMail = mail.FindAll((Mail m) => m._appearDate.Date > DateManager.GetDate().Date);
			}
		});
	}

	public static void DestroyMail(Mail destroyMail)
	{
		if (destroyMail.IsUnread())
		{
			_unreadMail--;
		}
		_mailBox.Remove(destroyMail);
	}

	public static void DestroyPendingMail(Mail destroyMail)
	{
		if (destroyMail.IsUnread())
		{
			_unreadMail--;
		}
		_pendingMail.Remove(destroyMail);
	}

	public static void ReadMail()
	{
		_unreadMail--;
		Updated();
	}

	private static void Updated()
	{
		if (MailBoxUpdated != null)
		{
			MailBoxUpdated();
		}
	}

	public static List<Mail> GetMail(bool unreadOnly)
	{
		if (unreadOnly)
		{
			return _mailBox.FindAll(m => m.IsUnread() && m._appearDate <= DateManager.GetDate());
		}
		return _mailBox;
	}

	public static void ClearMail()
	{
		_mailBox.Clear();
		_pendingMail.Clear();
		_unreadMail = 0;

		Updated();
	}

	public static void AdvanceDate(int numDays)
	{
		DateTime today = DateManager.GetDate();
		for (int i = _mailBox.Count - 1; i >= 0; i--)
		{
			if (_mailBox[i]._requiresAction > 0)
			{
				_mailBox[i]._requiresAction --;
			}
			if (_mailBox[i]._requiresAction == 0)
			{
				GameManager.Instance.HaltAdvance();
			}

			_mailBox[i]._mailExpiry --;
			if (_mailBox[i]._mailExpiry == 0)
			{
				_mailBox[i].OnDestroy();
				DestroyMail(_mailBox[i]);
			}
		}
		for (int i = _pendingMail.Count - 1; i >= 0; i--)
		{
			// If it's time for this email to show up
			if (_pendingMail[i]._appearDate > today.AddDays(-numDays) && _pendingMail[i]._appearDate <= today)
			{
				_mailBox.Add(_pendingMail[i]);
				_unreadMail ++;
				if (_pendingMail[i]._requiresAction == 0 || _pendingMail[i]._requiresAction == 1)
				{
					GameManager.Instance.HaltAdvance();
				}
				_pendingMail.RemoveAt(i);
				Updated();
				Debug.Log("Email becoming visible");
			}
		}
	}

	public static void ClearMailForPlayer(Mail.MailType mailType, Player player)
	{
		for (int i = _mailBox.Count - 1; i >= 0; i--)
		{
			if (_mailBox[i]._mailType == mailType)
			{
				if (_mailBox[i].GetPlayer() == player)
				{
					_mailBox[i].OnDestroy();
					DestroyMail(_mailBox[i]);
				}
			}
		}
		for (int i = _pendingMail.Count - 1; i >= 0; i--)
		{
			if (_pendingMail[i]._mailType == mailType)
			{
				if (_pendingMail[i].GetPlayer() == player)
				{
					_pendingMail[i].OnDestroy();
					DestroyPendingMail(_pendingMail[i]);
				}
			}
		}
	}

	public static bool DoesMailForPlayerExist(Mail.MailType mailType, Player player)
	{
		for (int i = _mailBox.Count - 1; i >= 0; i--)
		{
			if (_mailBox[i]._mailType == mailType)
			{
				if (_mailBox[i].GetPlayer() == player)
				{
					return true;
				}
			}
		}
		for (int i = _pendingMail.Count - 1; i >= 0; i--)
		{
			if (_pendingMail[i]._mailType == mailType)
			{
				if (_pendingMail[i].GetPlayer() == player)
				{
					return true;
				}
			}
		}
		return false;
	}

	public static void ClearMailForStaff(Mail.MailType mailType, Staff staff)
	{
		for (int i = _mailBox.Count - 1; i >= 0; i--)
		{
			if (_mailBox[i]._mailType == mailType)
			{
				if (_mailBox[i].GetStaff() == staff)
				{
					_mailBox[i].OnDestroy();
					DestroyMail(_mailBox[i]);
				}
			}
		}
		for (int i = _pendingMail.Count - 1; i >= 0; i--)
		{
			if (_pendingMail[i]._mailType == mailType)
			{
				if (_pendingMail[i].GetStaff() == staff)
				{
					_pendingMail[i].OnDestroy();
					DestroyPendingMail(_pendingMail[i]);
				}
			}
		}
	}

	public static void ClearMailForRole(Mail.MailType mailType, StaffType staffRole)
	{
		for (int i = _mailBox.Count - 1; i >= 0; i--)
		{
			if (_mailBox[i]._mailType == mailType)
			{
				Staff staff = _mailBox[i].GetStaff();
				if (staff != null && staff.Position == staffRole)
				{
					_mailBox[i].OnDestroy();
					DestroyMail(_mailBox[i]);
				}
			}
		}
		for (int i = _pendingMail.Count - 1; i >= 0; i--)
		{
			if (_pendingMail[i]._mailType == mailType)
			{
				Staff staff = _pendingMail[i].GetStaff();
				if (staff != null && staff.Position == staffRole)
				{
					_pendingMail[i].OnDestroy();
					DestroyPendingMail(_pendingMail[i]);
				}
			}
		}
	}
}
