/*
 * Keeps hit points in one static field, readable without any instance.
 */
using UnityEngine;

public class Data : MonoBehaviour
{
    //хп
    public static int HP = 3;
}
