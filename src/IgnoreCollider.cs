using UnityEngine;

public class IgnoreCollider : MonoBehaviour
{
    private BoxCollider2D collider1;
    private BoxCollider2D collider2;

    /// <summary>
    /// Needs an object tagged Airplane in the scene with a BoxCollider2D, or Start fails. Only the
    /// first box collider on each side is ignored.
    /// </summary>
    private void Start()
    {
        // Получение ссылки на коллайдер объекта1
        collider1 = GetComponent<BoxCollider2D>();

        // Получение ссылки на коллайдер самолетика
        GameObject plane = GameObject.FindWithTag("Airplane");
        collider2 = plane.GetComponent<BoxCollider2D>();

        //отключение столкновения с самолетиком
        Physics2D.IgnoreCollision(collider1, collider2);
    }
}
