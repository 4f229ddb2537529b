using UnityEngine;
using UnityEngine.UI;

//счетчик очков
public class ScoreCounter : MonoBehaviour
{
    public float scorePerSecond = 10f;
    private float currentScore;
    private Text scoreText;

    private void Start()
    {
        //взятие значения с текстбокса счета
        scoreText = GetComponent<Text>();
    }

    /// <summary>
    /// Uses scaled deltaTime, so the score stays at 0 while time is paused before start.
    /// </summary>
    private void Update()
    {
        //начисление очков к текущим
        currentScore += scorePerSecond * Time.deltaTime;
        //изменение текстбокса
        scoreText.text = currentScore.ToString("0");
    }
}
