/*
 * Scrolls the background by adding speed per second to its texture's vertical offset.
 */
using UnityEngine;

//фон
public class ScrollingBackground : MonoBehaviour
{
    public float speed;
    [SerializeField]
    private Renderer bgRenderer;
    void Update()
    {
        bgRenderer.material.mainTextureOffset += new Vector2(0f, speed * Time.deltaTime);
    }
}
