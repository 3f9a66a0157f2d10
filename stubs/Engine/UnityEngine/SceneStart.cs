// Stand-in for what the game's scenes and prefabs held at the start (scenes are not written): the starting
// states that the game's scripts rely on, one line a part, "Script.field state". A state is "hidden" (the part
// starts hidden until the code shows it), "text VALUE" (a label's starting text), "slots N" (how many
// placeholders a list of slots holds, or how many a copy of the part answers GetComponentsInChildren with) or
// "beside" (the part is a root object beside the script's own, kept across levels as that one is).
// A line "Script holds Other" names a script that the scene carried on the level's object and no field names:
// the level holds it on an object of its own under a holder of its own.
// The level build and a prefab's fill (EngineLoop.FillFields) read it; a part named popup... starts hidden too.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    static class SceneStart
    {
        static readonly string[] Lines =
        {
            "WarScreen.turnLabel text 0",
            "WarScreen.groupEnding hidden",
            "FbShareCard.stars hidden",
            "HonGame.stars hidden",
            "HonGame.choice hidden",
            "DragAvatar.khungChoice hidden",
            "InfoCardScript.star hidden",
            "InfoCardScript.hstar hidden",
            "InfoCardScript.thelenh hidden",
            "InfoCardScript.hthelenh hidden",
            "InfoCardScript.mau hidden",
            "InfoCardScript.hmau hidden",
            "InfoCardScript.satthuong hidden",
            "InfoCardScript.hsatthuong hidden",
            "ItemFreeArenaRaceScript.bgSelected hidden",
            "WarClanScreen.startShowOject hidden",
            "WarClanScreen.listRank hidden",
            "WarClanScreen.chienBaoLabel hidden",
            "WarClanScreen.endGroup hidden",
            "FreeArenaChampionScript.txtDatcuoc hidden",
            "BoxLuckyScript.reward hidden",
            "EventGroup.eventGiftExchangeItem hidden",
            "EventGroup.eventCheckinGiftItem hidden",
            "EventGroup.eventThongBao hidden",
            "MailScreen.contentPopup hidden",
            "MainMenuScreen.chatFriend hidden",
            "EditDeckScreen.editDeckPart2 hidden",
            "EventDauGiaScreen.listCardGame slots 3",
            "GroupThanhVien.listThanhVien slots 4",
            "GroupCreatorShop.vipItemRow slots 2",
            "CardGame.stars hidden",
            "GodGame.stars hidden",
            "UpgradeItemScreen.amuontBua text 1",
            "LockScene.popupBuyTicketSuccess beside",
            "CampaignScreen holds DragMap",
            "ClanScreenNew holds DragItemClan",
        };

        static readonly Dictionary<string, string> states = Lines.Select(l => l.Split(new[] { ' ' }, 2)).ToDictionary(p => p[0], p => p[1]);

        /// <summary>The starting state of the script's field, or empty.</summary>
        internal static string Of(Type script, string field)
        {
            return states.TryGetValue(script.Name + "." + field, out string state) ? state : string.Empty;
        }

        /// <summary>The scripts that the level of the screen holds.</summary>
        internal static IEnumerable<Type> Held(Type screen)
        {
            string state = states.GetValueOrDefault(screen.Name, string.Empty);
            return state.StartsWith("holds ") ? new[] { EngineLoop.FindType(state.Substring(6)) } : Type.EmptyTypes;
        }

        internal static bool Hidden(string state) { return state == "hidden"; }

        internal static bool Beside(string state) { return state == "beside"; }

        internal static string Text(string state) { return state.StartsWith("text ") ? state.Substring(5) : null; }

        internal static int Slots(string state) { return state.StartsWith("slots ") ? int.Parse(state.Substring(6)) : EngineLoop.ArrayPlaceholders; }
    }
}
