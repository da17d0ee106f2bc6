/*
 * Checks the dialogue box and the click-through tutorial hints. The first test wires a
 * DialogueManager, its panel and its show script through private field names, sends the Dialog RPC
 * with two lines, and expects each line typed out gradually, the HUD hidden while the box is open,
 * and everything reset after the last click. The second expects each mouse release to close one
 * hint and open the next, with a click sound that later disappears.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogueTests
{
    public DialogueTests()
    {
        Engine.Reset();
    }

    static GameObject Closed(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void LinesPrintAndAdvanceOnClickWhileTheHudHides()
    {
        // Inventory and equipment panels start closed, as in the chat tests.
        var all = new GameObject("All").AddComponent<FindAllObjects>();
        all.InventoryItems = Closed("Inventory").AddComponent<Inventory>();
        all.CharacterEquip = Closed("Equip").AddComponent<Inventory>();
        var player = new GameObject("Player");
        player.AddComponent<PhotonView>();
        player.AddComponent<statsPlayer>();
        var hud = new GameObject("Menu");
        var dialog = new GameObject("Dialogue").AddComponent<DialogueManager>();
        dialog.dBox = Closed("Box");
        var panel = dialog.dBox.AddComponent<DialogueManagerPanel>();
        panel.dBox = dialog.dBox;
        panel.dText = dialog.dBox.AddComponent<Text>();
        Scene.Set(panel, "_dialogueManager", dialog);
        var show = dialog.dBox.AddComponent<DialogueManagerShow>();
        // Fields of DialogueManagerShow set by name: _menu gets the HUD the test watches, and the
        // other three get fresh objects named after the field.
        foreach (var field in new[] { "_menu", "_hp", "_panelText", "_panelText2" })
            Scene.Set(show, field, field == "_menu" ? hud : new GameObject(field));
        Engine.Frame();

        player.GetComponent<PhotonView>().RPC("Dialog", PhotonTargets.All, new[] { "Hello there", "Bye" }, 0);
        Engine.Run(0.2f);
        Assert.True(dialog.dBox.activeSelf);
        Assert.False(hud.activeSelf);
        // After 0.2 s the first line is expected only partly shown, starting "Hel", and complete
        // by 1.2 s.
        Assert.StartsWith("Hel", panel.dText.text);
        Assert.NotEqual("Hello there", panel.dText.text);
        Engine.Run(1f);
        Assert.Equal("Hello there", panel.dText.text);

        // A released left mouse button advances one line; the release after the last line closes
        // the box, resets currentLine to 0 and brings the HUD back.
        Input.Release(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Assert.Equal("Bye", panel.dText.text);
        Input.Release(KeyCode.Mouse0);
        Engine.Frame();

        Assert.False(dialog.dBox.activeSelf);
        Assert.False(dialog.dialogActive);
        Assert.Equal(0, dialog.currentLine);
        Assert.True(hud.activeSelf);
    }

    [Fact]
    public void TutorialPanelsOpenTheNextAndCloseOnClick()
    {
        var backdrop = new GameObject("Backdrop");
        var second = Closed("Hint2");
        second.AddComponent<MessageClose>().Panel1 = backdrop;
        var first = new GameObject("Hint1");
        first.AddComponent<MessagePanelOpenTwo>().Panel1 = second;
        var pointer = new GameObject("Pointer");
        var hint = new GameObject("Hint").AddComponent<MessageOne>();
        hint.UkazatelPanel = pointer;
        hint.Sound = Engine.Prefab("Click");
        Engine.Frame();

        // The first release is expected to hide Hint1, open Hint2, hide the pointer and spawn a
        // Click clone; the second closes Hint2 and its backdrop, and by 1.1 s the clone is gone.
        Input.Release(KeyCode.Mouse0);
        Engine.Frame();
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        Assert.False(pointer.activeSelf);
        Assert.NotNull(GameObject.Find("Click(Clone)"));

        Input.Release(KeyCode.Mouse0);
        Engine.Run(1.1f);
        Assert.False(second.activeSelf);
        Assert.False(backdrop.activeSelf);
        Assert.Null(GameObject.Find("Click(Clone)"));
    }
}
