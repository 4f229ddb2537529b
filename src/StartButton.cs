using UnityEngine;
using UnityEngine.UI;

public class StartButton : MonoBehaviour
{
    public GameObject[] objectsToActivate; // Список объектов, которые нужно активировать
    private Button button;

    /// <summary>
    /// Time is frozen only if objectsToActivate has at least one entry; the loop just runs the
    /// assignment per element.
    /// </summary>
    private void Start()
    {
        button = GetComponent<Button>();

        //загрузка метода
        button.onClick.AddListener(StartGame);

        // Останавливаем время при запуске игры
        foreach (GameObject obj in objectsToActivate)
        {
            Time.timeScale = 0f;
        }
    }

    private void StartGame()
    {
        // Возобновляем время при запуске игры
        foreach (GameObject obj in objectsToActivate)
        {
            // Likewise time resumes only when the array is non-empty; each listed object is activated.
            Time.timeScale = 1f;
            obj.SetActive(true);
        }

        // После нажатия на кнопку ее нельзя больше нажимать
        button.interactable = false; 

        // В конечном итоге кнопка пропадает
        gameObject.SetActive(false); 
    }
}
