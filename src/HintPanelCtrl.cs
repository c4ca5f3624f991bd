/*
 * Keeps a hint panel's text and back button: Hin replaces the shown text, and Back hides the
 * panel, which stays hidden until something activates it again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示面板: a text until it is closed.
/// </summary>
public class HintPanelCtrl : MonoBehaviour
{
    public HintPanelManager HintPanelmanager;
    public Text Text;//提示文字

    public void Init()
    {
        HintPanelmanager = gameObject.GetComponent<HintPanelManager>();
        Text = transform.Find("Bg/Text").GetComponent<Text>();
        transform.Find("Bg/BackBtn").GetComponent<Button>().onClick.AddListener(Back);
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Hin(string text)
    {
        Text.text = text;
    }
}
