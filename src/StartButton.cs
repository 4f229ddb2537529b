using UnityEngine;
using UnityEngine.UI;

public class StartButton : MonoBehaviour
{
    public GameObject[] objectsToActivate; // Список объектов, которые нужно активировать
    private Button button;

    private void Start()
    {
        button = GetComponent<Button>();

        //загрузка метода
        button.onClick.AddListener(StartGame);

        // Останавливаем время при запуске игры
        Time.timeScale = 0f;
    }

    private void StartGame()
    {
        // Возобновляем время при запуске игры
        Time.timeScale = 1f;
        foreach (GameObject obj in objectsToActivate)
        {
            obj.SetActive(true);
        }

        // После нажатия на кнопку ее нельзя больше нажимать
        button.interactable = false; 

        // В конечном итоге кнопка пропадает
        gameObject.SetActive(false); 
    }
}
