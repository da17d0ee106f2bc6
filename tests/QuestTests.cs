/*
 * Exercises quest givers that are talked to by hitting them with the player's weapon collider. The
 * constructor builds a hidden dialogue box, a message panel and a player with a 2 by 2 bag. Each
 * hit opens a dialog, so Swing clears dialogActive before every hit to let the next one through.
 * Ownership is switched to a second PhotonPlayer to check that another client's swing neither pays
 * nor takes items.
 */
using System.Collections.Generic;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests
{
    readonly Text message;
    readonly DialogueManager dialog;
    readonly Inventory bag;
    readonly statsPlayer stats;
    readonly Collider2D weapon;

    public QuestTests()
    {
        Engine.Reset();
        message = Scene.TextPanel();
        dialog = new GameObject("Dialogue").AddComponent<DialogueManager>();
        dialog.dBox = new GameObject("Box");
        dialog.dBox.SetActive(false);
        bag = InventoryTests.Inventory("Bag", 2, 2);
        stats = InventoryTests.Player(bag, InventoryTests.Inventory("Equip", 3, 1));
        weapon = stats.transform.Find("swing big").GetComponent<Collider2D>();
    }

    // Swings at the NPC as many times, each after the last dialog was closed.
    void Swing(Collider2D ear, int times)
    {
        for (int i = 0; i < times; i++)
        {
            // Clearing the flag stands for the player closing the last dialog before the next hit.
            dialog.dialogActive = false;
            Engine.TriggerEnter(weapon, ear);
        }
    }

    [Fact]
    public void KillQuestPaysAndItsLastStageOpensItsMap()
    {
        var mob = new GameObject("Mob");
        var villager = new GameObject("Villager");
        var quest = villager.AddComponent<QuestKillMobNoResurection>();
        quest.Monsters = new[] { new QuestKillMobNoResurection.MonstersQ { DialogiQ = "Kill the boar", DialogWin = "Thanks" } };
        quest.Monsters[0].MonsterCount = new List<GameObject> { mob };
        quest.itogQuest = 1;
        quest.intReward = 30;
        quest.OpenMapWorld = 1;
        quest.OpenMapNumber = 4;
        var ear = villager.AddComponent<BoxCollider2D>();
        Engine.Frame();

        Engine.TriggerEnter(weapon, ear);
        // dialogLines[1] holds the text shown for the quest's current stage.
        Assert.Equal("Kill the boar", dialog.dialogLines[1]);
        dialog.dialogActive = false;
        Engine.TriggerEnter(weapon, ear);
        // While the mob still lives, a second talk pays nothing.
        Assert.Equal(0, stats.Gold);

        Object.Destroy(mob);
        // The frame completes the Destroy, so the quest sees its only mob gone.
        Engine.Frame();
        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        Swing(ear, 1);
        stats.photonView.TransferOwnership(PhotonNetwork.player);
        dialog.dialogActive = false;
        Engine.TriggerEnter(weapon, ear);

        Assert.Equal("Thanks", dialog.dialogLines[1]);
        Assert.Equal(30, stats.Gold);
        // OpenMapWorld 1 and OpenMapNumber 4 give the key Word14, which is set to 1 to open that
        // map.
        Assert.Equal(1, PlayerPrefs.GetInt("Word14"));
        Assert.Equal("New location is open", message.text);
    }

    [Theory]
    [InlineData(typeof(QuestOne))]
    [InlineData(typeof(QuestShip))]
    public void AFetchQuestTakesOnlyItsOwnPlayersItemsAndOnlyOnce(System.Type type)
    {
        var villager = new GameObject("Villager");
        var quest = villager.AddComponent(type);
        Scene.Set(quest, "IDLootQuest", 40);
        Scene.Set(quest, "CountLootQuest", 2);
        Scene.Set(quest, "RevardMonney", true);
        Scene.Set(quest, "intReward", 30);
        var ear = villager.AddComponent<BoxCollider2D>();
        Engine.Frame();
        // The RPC adds 4 of item 40, twice the 2 the quest asks for.
        stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 4);

        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        Swing(ear, 2);
        // Two swings from a copy owned by player 2 leave all 4 in the bag.
        Assert.Equal(4, bag.ItemInfo(40));

        stats.photonView.TransferOwnership(PhotonNetwork.player);
        // Three swings by the owner: the quest takes 2 and pays 30 only once, leaving 2 rather
        // than 0.
        Swing(ear, 3);
        Assert.Equal(30, stats.Gold);
        Assert.Equal(2, bag.ItemInfo(40));
    }

    [Fact]
    public void TheCarrotQuestTakesNothingForAnotherPlayersSwing()
    {
        var villager = new GameObject("Villager");
        villager.AddComponent<QuestStart>();
        var ear = villager.AddComponent<BoxCollider2D>();
        Engine.Frame();
        stats.photonView.RPC("AddItem", PhotonTargets.All, 39, 5);

        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        Swing(ear, 2);

        // All 5 of item 39 remain after another player's two swings.
        Assert.Equal(5, bag.ItemInfo(39));
    }
}
