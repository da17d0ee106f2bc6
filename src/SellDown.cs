using UnityEngine;

/// <summary>
/// Сбор коллайдера об игроке
/// </summary>
public class SellDown : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The object name must match exactly. isMine limits this to the local player's swing.
        if (collision.gameObject.name == "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine) //Если удар наенес игрок
        {
            FindObjectOfType<SellAll>().SellStart(); //То наень заспус скрипта
            FindObjectOfType<SellItem>().StatsPlayer =
                collision.gameObject.GetComponentInParent<Assets.Scripts.UI.statsPlayer>(); //Получение данных об игроке
        }
    }
}
