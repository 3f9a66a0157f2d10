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

    /// <summary>Four member slots, as the clan scene holds them.</summary>
    static void Slots(GroupThanhVien group)
    {
        group.listThanhVien = Enumerable.Range(0, 4).Select(i =>
        {
            ThanhVienGame slot = Child<ThanhVienGame>(group.gameObject, "slot" + i);
            EngineLoop.FillFields(slot, slot.transform);
            return slot;
        }).ToArray();
    }

    [Fact]
    public void TheClanScreenAsksForItsListsOnOpenShowsTheMembersAndAsksAgainWhenOneIsPromoted()
    {
        ClanScreen clan = EngineLoop.Spawn<ClanScreen>(c => { Slots(c.groupThanhVien); Slots(c.groupRequest); });
        Run(0.04f);
        Assert.Equal(new[] { 315, 317, 318, 329 }, new[] { Request().type, Request().type, Request().type, Request().type });
        Send(317, (object)new[] { new co { name = "Ann", level = 9, post = 1 }, new co { name = "Bob", level = 3, post = 4 } });
        ThanhVienGame[] slots = clan.groupThanhVien.listThanhVien;
        Assert.Equal(new[] { "Ann", "Bob" }, slots.Take(2).Select(s => s.nameLabel.text));
        Assert.Equal(Color.red, slots[0].nameLabel.color);
        Assert.Equal(new[] { true, true, false, false }, slots.Select(s => s.gameObject.activeSelf));
        Send(318, (object)new[] { new cs { name = "Cid", level = 2 } });
        Assert.Equal("Cid", clan.groupRequest.listThanhVien[0].nameLabel.text);
        Send(326, 1);
        Next(317);
        Assert.Empty(EngineLoop.Errors);
    }
}
