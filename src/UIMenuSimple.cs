using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A simple dialog: a title and a message on a panel that is hidden until shown.
/// </summary>
public class UIMenuSimple : MonoBehaviour
{
    public GameObject panel;
    public Text titleText;
    public Text messageText;

    public void Show(bool showCancel, string title, string message, Action callback)
    {
        titleText.text = title;
        messageText.text = message;
        panel.SetActive(true);
    }
}
