using UnityEngine;

public class FacesPlayer : MonoBehaviour
{
    Transform player;
    public float rotSpeed = 90f;
    public int distanceNatsaloAtack = 5;    // растoяние на котором начинается атака     
    public int distanceExitAtack = 20;  // растoяние отмены атаки

    void Update()
    {        // найдем нашего игрока
        // Locks on within distanceNatsaloAtack (5) and keeps the target until it passes
        // distanceExitAtack (20); the gap stops flicker at the edge.
        if (player == null)
        {

            GameObject search_player = GameObject.FindWithTag("Player");
            if (search_player != null)
            { // игрок нашелся, вот его позиция 
                float distance = Vector3.Distance(gameObject.transform.position, search_player.transform.position);
                if (distance <= distanceNatsaloAtack)
                {                // а надо ли ему двигаться за нами?
                    player = search_player.transform;
                }
            }
        }

        // раз игрок за нами не следует, то и за нами не двигается
        if (player == null) return;

        // вычислим вектор в направлении на нашего игрока
        Vector3 direction = player.position - transform.position;
        direction.Normalize();  // дошлифуем его 

        // вычислим угол поворота, чтобы смотреть в сторону нашего игрока
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90;
        // развернем нашего врага лицом к игроку
        Quaternion rotation = Quaternion.Euler(0, 0, angle);
        // Turning is capped at rotSpeed degrees per second; the angle subtracts 90 so the sprite's
        // up axis faces the player, e.g. a player straight above gives 0.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, rotSpeed * Time.deltaTime);        //  а теперь проверяем ушел ли наш игрок слишком далеко, чтобы продолжать его преследовать
        float distance2 = Vector3.Distance(transform.position, player.position);
        // Checked after turning, so the enemy still turns on the frame the player leaves range.
        if (distance2 > distanceExitAtack)
        {
            // если да, то игнорируем
            player = null;
        }
    }
}
