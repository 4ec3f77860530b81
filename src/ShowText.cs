/*
 * Subscribes to the ShowText message at Start. Each broadcast sets the label's text and flips its
 * GameObject between active and inactive, so two broadcasts return it to its starting state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowText : MonoBehaviour
{
    public Text content;
    private void Start()
    {
        MessaggeCenter.AddListener(MessageType.ShowText, Show);
    }

    private void Update()
    {
    }

    private void Show()
    {
        ShowText2();
    }

    public void ShowText2()
    {
        content.text = "我不好";
        if (content.gameObject.activeSelf)
        {
            content.gameObject.SetActive(false);
        }
        else
        {
            content.gameObject.SetActive(true);
        }
    }
}
