/*
 * Checks that the copies another client holds of networked objects follow their owner. Copies
 * makes an owner and a copy from one prefab, both with a PhotonView and an Animator, and hands the
 * copy to player 2. The owner is then changed, PhotonNetwork.SendSerialize carries its state into
 * the copy once, and Engine.Run lets the copy move toward it over later frames. The NPC test also
 * checks wandering inside a zone and the skin taken from Resources.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CopiesTests
{
    public CopiesTests()
    {
        Engine.Reset();
    }

    // The owner's object and the copy that another player's client holds of it.
    static GameObject[] Copies(GameObject prefab)
    {
        // Both halves need a PhotonView for SendSerialize and an Animator for the parameters the
        // tests compare.
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<Animator>();
        var owner = PhotonNetwork.InstantiateSceneObject(prefab.name, Vector3.zero, Quaternion.identity, 0, null);
        var copy = PhotonNetwork.InstantiateSceneObject(prefab.name, Vector3.zero, Quaternion.identity, 0, null);
        // Only the second instance changes owner, so pair[0] stays the local one that sends and
        // pair[1] the one that receives.
        copy.GetComponent<PhotonView>().TransferOwnership(new PhotonPlayer(2, false));
        return new[] { owner, copy };
    }

    static GameObject[] Copies<T>(string name) where T : Component
    {
        var prefab = Engine.Prefab(name);
        prefab.AddComponent<T>();
        prefab.AddComponent<Text>();
        var pair = Copies(prefab);
        // Only the owner moves; the copy stays at the origin until serialized state reaches it.
        pair[0].transform.position = new Vector3(3f, 4f, 0f);
        return pair;
    }

    [Fact]
    public void CopiesOfPlayersShipsMobsAndDamageNumbersGlideToWhatTheOwnerSends()
    {
        var player = Copies<NetworkPlayer>("Player");
        var ship = Copies<NetworkPlayerSpace>("Ship");
        var mob = Copies<Network>("Mob");
        var hit = Copies<FloatingNumbers>("Number");
        // Both number instances show through their own Text; only the copy floats (moveSpeed 1),
        // and only the owner holds the 12 that the copy is expected to display as "12".
        foreach (var n in hit)
            n.GetComponent<FloatingNumbers>().displayNumber = n.GetComponent<Text>();
        hit[1].GetComponent<FloatingNumbers>().moveSpeed = 1f;
        hit[0].GetComponent<FloatingNumbers>().damageNumber = 12;
        player[0].GetComponent<Animator>().SetFloat("LastMoveX", -1f);
        ship[0].transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        mob[0].GetComponent<Animator>().SetBool("Walk", true);
        foreach (var pair in new[] { player, ship, mob, hit })
            PhotonNetwork.SendSerialize(pair[0].GetComponent<PhotonView>(), pair[1].GetComponent<PhotonView>());
        // After one frame the player's copy is expected partway from x 0 toward 3, strictly
        // between 0.1 and 2.9, so it glides rather than jumps.
        Engine.Frame();
        Assert.InRange(player[1].transform.position.x, 0.1f, 2.9f);

        // By 0.2 s later every copy is expected at the owner's (3, 4, 0) with the owners unmoved;
        // the ship's rotation must match within 0.01 degree.
        Engine.Run(0.2f);
        foreach (var pair in new[] { player, ship, mob })
        {
            Assert.Equal(new Vector3(3f, 4f, 0f), pair[0].transform.position);
            Assert.Equal(new Vector3(3f, 4f, 0f), pair[1].transform.position);
        }
        Assert.Equal(-1f, player[1].GetComponent<Animator>().GetFloat("LastMoveX"));
        Assert.True(Quaternion.Angle(ship[0].transform.rotation, ship[1].transform.rotation) < 0.01f);
        Assert.True(mob[1].GetComponent<Animator>().GetBool("Walk"));
        Assert.Equal("12", hit[1].GetComponent<Text>().text);
        // The number's copy does not take the owner's y of 4; it is expected only 0.2 to 0.25 up,
        // about what moveSpeed 1 covers in the frame plus 0.2 s.
        Assert.InRange(hit[1].transform.position.y, 0.2f, 0.25f);
    }

    [Fact]
    public void NpcWandersToItsZoneEdgeWearsItsSkinAndItsCopyFollows()
    {
        var zone = new GameObject("Zone").AddComponent<BoxCollider2D>();
        // A 2 by 2 zone at the origin puts its edges 1 unit out; at moveSpeed 2 the NPC could
        // cover that twice in the 1 s run, yet the test expects it stopped 1 to 1.1 units away and
        // no longer PlayerMoving.
        zone.size = new Vector2(2f, 2f);
        var skin = new Sprite { name = "walk_0" };
        // The path holds the NPC's Name "Smith", Skin "2" and the prefab sprite's name walk_0; the
        // test expects the owner to wear this very Sprite, not the same-named one on the prefab.
        Resources.Register("Npc/Smith2/walk_0", skin);
        var prefab = Engine.Prefab("Smith");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "walk_0" };
        var move = prefab.AddComponent<AiNPCMove>();
        move.walkZone = zone;
        move.canMove = true;
        move.moveSpeed = 2f;
        // Walk and wait times of 10 s outlast the 1 s run, so a single walk is all that is
        // observed.
        move.walkTime = move.waitTime = 10f;
        prefab.AddComponent<NetworkNPC>();
        var npc = prefab.AddComponent<Npc>();
        npc.Name = "Smith";
        npc.Skin = "2";
        var pair = Copies(prefab);
        GameObject owner = pair[0], copy = pair[1];

        Engine.Run(1f);
        var at = owner.transform.position;
        var anim = owner.GetComponent<Animator>();
        Assert.InRange(at.magnitude, 1f, 1.1f);
        // The facing parameters must point the way the NPC walked: the unit vector of its position
        // from the origin, within 0.001.
        Assert.True(Vector3.Distance(at.normalized, new Vector3(anim.GetFloat("LastMoveX"), anim.GetFloat("LastMoveY"), 0f)) < 0.001f);
        Assert.False(anim.GetBool("PlayerMoving"));
        Assert.Same(skin, owner.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(Vector3.zero, copy.transform.position);

        PhotonNetwork.SendSerialize(owner.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
        Engine.Run(0.2f);
        Assert.Equal(at, owner.transform.position);
        Assert.Equal(at, copy.transform.position);
        Assert.Equal(anim.GetFloat("LastMoveY"), copy.GetComponent<Animator>().GetFloat("LastMoveY"));
    }
}
