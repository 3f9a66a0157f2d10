// Mail, clan members, the tower, item popups, the share panel, private chat and avatars: each screen
// opened as the game opens it, logged in to the server stand-in, the answers fed as packets.
using System.Linq;
using UnityEngine;
using Xunit;
using A;

public class SocialTests : Online
{
    public SocialTests() { Connect(); }

    [Fact]
    public void MailsAreAskedForOnOpenDeletedWhenMarkedAndConfirmedAndAnsweredFromTheOpenedMail()
    {
        MailScreen screen = EngineLoop.Spawn<MailScreen>(m =>
        {
            m.mailRow.SetActive(false);
            MailItemScripts row = m.mailRow.AddComponent<MailItemScripts>();
            EngineLoop.FillFields(row, m.mailRow.transform);
            row.iconDelete.transform.parent = Child<BoxCollider>(m.mailRow, "toggle").transform;
        });
        Run(0.04f);
        Next(780);
        Send(780, 0, new[] { new dv { title = "Hi", content = "one", senderAvatar = -1 }, new dv { title = "Yo", content = "two", senderAvatar = -1 } });
        MailItemScripts[] rows = screen.mailList.GetComponentsInChildren<MailItemScripts>();

        screen.deleteMail();
        screen.deleteMail();
        Assert.False(ThongBao.Instance.gameObject.activeSelf);
        rows[1].selectDelete();
        screen.deleteMail();
        Run(0.04f);
        ThongBao.Instance.button1.SimulateClick();
        Assert.Equal(new[] { 1 }, eh.izf(Next(782)));
        Assert.False(ThongBao.Instance.gameObject.activeSelf);
        Send(782);
        Next(780);

        rows[0].showContent();
        screen.acceptFriend();
        System.IO.BinaryReader accept = Next(781);
        Assert.Equal(new[] { 3, 0 }, new[] { accept.ReadInt32(), accept.ReadInt32() });
        Send(781, 3, "Bob");
        Assert.Equal("Bob", screen.friendName);
        Next(780);
        Assert.Empty(EngineLoop.Errors);
    }
}
