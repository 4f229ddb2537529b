using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Takes one health point per black cloud hit, then ignores further hits until
/// invincibilityDuration seconds have passed.
/// </summary>
public class CrashAir : MonoBehaviour
{
    // отключение касания
    private float invincibilityTime;
    public float invincibilityDuration = 2f;
    private bool isInvincible;

    private void OnTriggerEnter2D(Collider2D other)
    {
        //при касании облака
        if (other.gameObject.tag == "CloudBlack")
        {
            if (!isInvincible)
            {
                Data.HP -= 1;
                //двухсекундное отключение касания
                invincibilityTime = Time.time + invincibilityDuration;
                isInvincible = true;
            }
            // HP is static, so the new game gets its 3 points back here.
            if (Data.HP == 0)
            {
                Data.HP = 3;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }

            // The plane is turned to twice the angle pointing at the cloud, e.g. a cloud straight
            // above (90°) gives 180°.
            Vector2 force = (other.transform.position - transform.position).normalized;
            float flipAngle = Mathf.Atan2(force.y, force.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, flipAngle * 2));
        }
    }

    private void Update()
    {
        // если время закончилось, отключение прекращается
        if (isInvincible && Time.time > invincibilityTime)
        {
            isInvincible = false;
        }
    }
}
