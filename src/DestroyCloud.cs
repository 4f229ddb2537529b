using UnityEngine;

public class DestroyCloud : MonoBehaviour
{
    //при касании объекта с тегом Dstr уничтожается
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Clouds only disappear on touching a Dstr-tagged object, so without one they accumulate.
        if (collision.CompareTag("Dstr"))
        {
            Destroy(gameObject);
        }
    }
}
