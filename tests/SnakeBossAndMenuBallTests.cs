/*
 * Checks two bodies that move by their Rigidbody2D velocity: the boss snake with its tail, and the
 * menu ball. Body gives each object a box collider and a Rigidbody2D, and Wall places a sized
 * collider to strike. Near compares vectors to three decimals because the expected directions are
 * normalised.
 */
using UnityEngine;
using Xunit;

public class SnakeBossAndMenuBallTests
{
    public SnakeBossAndMenuBallTests()
    {
        Engine.Reset();
    }

    static Rigidbody2D Body(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<BoxCollider2D>();
        return go.AddComponent<Rigidbody2D>();
    }

    static BoxCollider2D Wall(string name, Vector3 at, Vector2 size)
    {
        var wall = new GameObject(name).AddComponent<BoxCollider2D>();
        wall.transform.position = at;
        wall.size = size;
        return wall;
    }

    static void Near(Vector2 expected, Vector2 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
    }

    [Fact]
    public void SnakeRunsStraightDraggingItsTailPausesThenTurnsOffAWall()
    {
        var head = Body("BossSnake");
        var snake = head.gameObject.AddComponent<BossSnake>();
        snake.speed = 2f;
        snake.SnakeTail = new[] { Body("Tail1"), Body("Tail2"), Body("Tail3"), Body("Tail4") };

        Engine.Run(1f);
        // speed 2 for 1 s puts the head 2 units from the origin, along a single axis.
        Assert.Equal(2f, head.position.magnitude, 1);
        Assert.True(head.position.x == 0f || head.position.y == 0f);
        float gap = (head.position - snake.SnakeTail[0].position).magnitude;
        Assert.InRange(gap, 0.1f, 1f);
        // The last tail piece has moved off the origin but lags behind the first.
        Assert.InRange(snake.SnakeTail[3].position.magnitude, 0.01f, snake.SnakeTail[0].position.magnitude);

        // At 5.2 s the snake is in a pause: head and tail hold still for the next 2.5 s, and a
        // second later the head moves at speed 2 again.
        Engine.Run(4.2f);
        var stop = head.position;
        var tail = snake.SnakeTail[3].position;
        Engine.Run(2.5f);
        Assert.Equal(stop, head.position);
        Assert.Equal(tail, snake.SnakeTail[3].position);
        Engine.Run(1f);
        Assert.Equal(2f, head.velocity.magnitude, 3);

        // The wall is 1 by 4, centred one unit left of and below the head; the head leaves along
        // (1, 0.25) at speed 2, the 0.25 matching its offset of 1 over the wall's height of 4.
        var left = Wall("Left", (Vector3)head.position + new Vector3(-1f, -1f, 0f), new Vector2(1f, 4f));
        Engine.TriggerEnter(left, head.GetComponent<BoxCollider2D>());
        Near(new Vector2(1f, 0.25f).normalized * 2f, head.velocity);
    }

    [Fact]
    public void MenuBallSetsOffAlongAnAxisAndLeavesAWallByWhereItStruck()
    {
        var ball = Body("Ball");
        // The ball is inactive while MenuBall is added and speed is set, so the launch on
        // activation already uses speed 3.
        ball.gameObject.SetActive(false);
        ball.gameObject.AddComponent<MenuBall>().speed = 3f;
        ball.gameObject.SetActive(true);
        Assert.Equal(3f, ball.velocity.magnitude, 3);
        Assert.True(ball.velocity.x == 0f || ball.velocity.y == 0f);

        // The ball at (1, 4) strikes a 4 by 1 wall centred at (0, 5) and leaves along (0.25, -1)
        // at speed 3, the 0.25 matching its offset of 1 over the wall's width of 4.
        ball.position = new Vector2(1f, 4f);
        Engine.CollisionEnter(Wall("Up", new Vector3(0f, 5f, 0f), new Vector2(4f, 1f)), ball.GetComponent<BoxCollider2D>());
        Near(new Vector2(0.25f, -1f).normalized * 3f, ball.velocity);
    }
}
