using UnityEngine;

/// <summary>
/// Moves the plane horizontally and wraps it across x = ±10, banking toward the move direction and
/// back to level when idle.
/// </summary>
public class PlaneController : MonoBehaviour
{
    //скорость движения
    public float speed = 5f;
    //угол поворота
    public float rotationAngle = 45f;

    private Quaternion initialRotation;

    private void Start()
    {
        //начальное положение
        initialRotation = transform.rotation; 
    }

    private void Update()
    {
        //телепортация по сторонам
        if (transform.position.x <= -10)
        {
            // Lands at 9.9 rather than 10 so the next frame's right-edge check does not send it
            // straight back.
            transform.position = new Vector3(9.9f, transform.position.y, transform.position.z);
        }
        if (transform.position.x >= 10)
        {
            // Lands at -9.9 rather than -10 so the next frame's left-edge check does not send it
            // straight back.
            transform.position = new Vector3(-9.9f, transform.position.y, transform.position.z);
        }

        // GetAxis is smoothed, so movement continues briefly after a key is released; only exactly
        // zero triggers levelling.
        float moveInput = Input.GetAxis("Horizontal");

        // Если ничего не нажато (A, D, left, right), остается на месте
        if (moveInput == 0f)
        {
            // Поворот к начальному положению
            transform.rotation = Quaternion.Slerp(transform.rotation, initialRotation, speed * Time.deltaTime);
        }
        // A, left
        else if (moveInput < 0)  
        {
            // перемещение
            transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
            // поворот
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, rotationAngle), speed * Time.deltaTime);
        }
        // D, right
        else if (moveInput > 0)
        {
            // перемещение
            transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
            // поворот
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -rotationAngle), speed * Time.deltaTime);
        }
    }
}
