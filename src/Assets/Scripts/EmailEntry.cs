/*
 * Fills one mail list row from a Mail: the sender, the header, the send date and a read or unread
 * icon. When pressed, it hands that same Mail to the mail display panel and brings the panel in.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class EmailEntry : MonoBehaviour
{
    public Text _senderText;
    public Text _headerText;
    public Text _dateText;
    public Image _displayIcon;

    [SerializeField]
    private Sprite _readIcon;
    [SerializeField]
    private Sprite _unreadIcon;

    private Mail _mail;

    public void SetMail(Mail mail)
    {
        _mail = mail;
        _senderText.text = _mail._sender;
        _headerText.text = _mail.GetHeader();
        _dateText.text = _mail._sendDate;
        // Unread mails get the unread sprite, and all others get the read one.
        if (_mail.IsUnread())
        {
            _displayIcon.sprite = _unreadIcon;
        }
        else
        {
            _displayIcon.sprite = _readIcon;
        }
    }

    public void Pressed()
    {
        // The panel is found by fixed indexes (group 0, panel 7) and cast to MailDisplay_Panel.
        MailDisplay_Panel p = PanelManager.Instance.m_panelGroups[0].m_panels[7] as MailDisplay_Panel;
        var mail = MailManager.GetMail(false);
        p.SetMail(_mail);
        p.BringIn();
    }
}
