/*
 * Mirrors the static hit points into the attached Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

//счетчик хп
public class HPCount : MonoBehaviour
{
    Text HpText;

    private void Start()
    {
        HpText = GetComponent<Text>();
    }

    private void Update()
    {
        HpText.text = Data.HP.ToString();
    }
}
