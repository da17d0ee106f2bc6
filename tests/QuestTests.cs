using System.Collections.Generic;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests
{
    [Fact]
    public void KillQuestPaysAndItsLastStageOpensItsMap()
    {
        Engine.Reset();
        var message = Scene.TextPanel();
        var dialog = new GameObject("Dialogue").AddComponent<DialogueManager>();
        dialog.dBox = new GameObject("Box");
        dialog.dBox.SetActive(false);
        var stats = InventoryTests.Player(InventoryTests.Inventory("Bag", 2, 2), InventoryTests.Inventory("Equip", 3, 1));
        var weapon = stats.transform.Find("swing big").GetComponent<Collider2D>();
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
        Assert.Equal("Kill the boar", dialog.dialogLines[1]);
        dialog.dialogActive = false;
        Engine.TriggerEnter(weapon, ear);
        Assert.Equal(0, stats.Gold);

        Object.Destroy(mob);
        Engine.Frame();
        dialog.dialogActive = false;
        Engine.TriggerEnter(weapon, ear);

        Assert.Equal("Thanks", dialog.dialogLines[1]);
        Assert.Equal(30, stats.Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("Word14"));
        Assert.Equal("New location is open", message.text);
    }
}
